/*
 * Delete and error-query codes for the scenario group list; both values are the same as in
 * ScenarioGroupDetailAction.
 */
namespace WebConsole.Dpm.Util
{
    public class ScenarioGroupListAction : BaseAction
    {
        public const string DELETEGROUP = "deleteScenarioGroup";
        public const string GETDELERRORGROUPS = "getdelerrorgroups";
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioGroupListAction.aspx";
    }
}
