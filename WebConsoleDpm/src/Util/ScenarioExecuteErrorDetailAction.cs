/*
 * Holds the page and action page addresses for the scenario execution error detail view under
 * Monitor.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ScenarioExecuteErrorDetailAction : BaseAction
    {
        public const string WEBURL = "Monitor/ScenarioExecuteErrorDetail.aspx";
        public const string ACTIONURL = "Monitor/Action/ScenarioExecuteErrorDetailAction.aspx";
    }
}
