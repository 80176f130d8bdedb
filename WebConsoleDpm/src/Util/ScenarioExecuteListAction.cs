/*
 * Names the action page and the two commands, gettablebystatus and autorefresh, posted by the
 * scenario execution list.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ScenarioExecuteListAction : BaseAction
    {
        public const string GETTABLEBYSTATUS = "gettablebystatus";
        public const string AUTOREFRESH = "autorefresh";
        public const string ACTIONURL = "Resource/View/Action/ScenarioExecuteListAction.aspx";
    }
}
