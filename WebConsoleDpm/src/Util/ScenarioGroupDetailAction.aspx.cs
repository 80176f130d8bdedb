/*
 * Action codes for the scenario group detail page, which has an action URL but no WEBURL constant.
 * Several values repeat elsewhere: deleteScenarioGroup matches ScenarioGroupListAction, and
 * checkshwSenario matches the computer and scenario classes.
 */
namespace WebConsole.Dpm.Util
{
    public class ScenarioGroupDetailAction : BaseAction
    {
        public const string DELETEGROUP = "deleteScenarioGroup";
        public const string DELETESUBGROUP = "deleteSubScenarioGroup";
        public const string DELETESCENARIO = "deleteScenario";
        public const string SHOWMOVESCENARIO = "moveScenario";
        public const string SUBMIT_MOVESCENARIO = "submit_moveScenario";
        public const string CHECKSNRSTATUS = "checkScenarioStatus";
        public const string GETDELETEERRORSCENARIOS = "getdeleteerrorscenarios";
        public const string GETDELERRORGROUPS = "getdelerrorgroups";
        public const string CHECKHWCENARIO = "checkshwSenario";
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioGroupDetailAction.aspx";
    }
}
