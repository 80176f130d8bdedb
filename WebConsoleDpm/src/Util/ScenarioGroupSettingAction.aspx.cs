/*
 * Action codes and URLs for the scenario group setting page. Values are camel case, and the
 * submit_ codes prefix the add, add-subgroup and edit codes; ADDSUBGROUP's value reads
 * addDirectScenarioGroup.
 */
namespace WebConsole.Dpm.Util
{
    public class ScenarioGroupSettingAction : BaseAction
    {
        public const string ADDGROUP = "addScenarioGroup";
        public const string ADDSUBGROUP = "addDirectScenarioGroup";
        public const string EDITGROUP = "editScenarioGroup";
        public const string SUBMIT_EDITGROUP = "submit_editScenarioGroup";
        public const string SUBMIT_ADDGROUP = "submit_addScenarioGroup";
        public const string SUBMIT_ADDSUBGROUP = "submit_addDirectScenarioGroup";
        public const string WEBURL = "Resource/Scenario/ScenarioGroupSetting.aspx";
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioGroupSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Scenario/Action/ScenarioGroupSettingAction.aspx";
    }
}
