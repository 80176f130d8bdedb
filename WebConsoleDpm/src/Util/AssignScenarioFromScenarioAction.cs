/*
 * Holds the scenario-side assignment page and action addresses, the assign and submit_assign
 * commands with the same values as in AssignScenarioAction, and the getmachines command.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AssignScenarioFromScenarioAction : BaseAction
    {
        public const string ASSIGN = "assign";
        public const string SUBMIT_ASSIGN = "submit_assign";

        public const string GETMACHINES = "getmachines";

        public const string WEBURL = "Resource/Scenario/AssignScenarioFromScenario.aspx";
        public const string ACTIONURL = "Resource/Scenario/Action/AssignScenarioFromScenarioAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Scenario/Action/AssignScenarioFromScenarioAction.aspx";
    }
}
