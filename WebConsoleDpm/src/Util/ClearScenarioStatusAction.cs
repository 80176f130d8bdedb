/*
 * Holds the clear-scenario-status page address and its action page address, both relative and as
 * an app-rooted "~/" virtual path.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ClearScenarioStatusAction : BaseAction
    {
        public const string WEBURL = "Resource/View/ClearScenarioStatus.aspx";
        public const string ACTIONURL = "Resource/View/Action/ClearScenarioStatusAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/View/Action/ClearScenarioStatusAction.aspx";
    }
}
