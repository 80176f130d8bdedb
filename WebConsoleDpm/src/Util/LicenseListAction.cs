/*
 * Holds only the action page address for the licence list.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class LicenseListAction : BaseAction
    {
        public const string ACTIONURL = "Management/License/Action/LicenseListAction.aspx";
    }
}
