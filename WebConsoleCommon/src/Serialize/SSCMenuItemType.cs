/*
 * Kinds of menu item: a normal entry or an option group.
 */
using System.Web.Security;
using WebConsole.Common.Util;

namespace WebConsole.Common.Serialize
{
	public enum SSCMenuItemType
	{
		Normal =0,
		OptGroup=1,
		// The console's name for an item holding sub items (an option group)
		Parent = OptGroup
	}
}
