/*
 * Holds only the action page address for the manager server detail view.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ManagerServerDetailAction : BaseAction
    {
        public const string ACTIONURL = "Management/ManagerServer/Action/ManagerServerDetailAction.aspx";
    }
}
