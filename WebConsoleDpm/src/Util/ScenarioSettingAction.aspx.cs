/*
 * Action codes and URLs for the scenario setting page. Edit, copy and add each pair with a submit_
 * code, and the other codes fetch tables, data and image checks for the form.
 */
namespace WebConsole.Dpm.Util
{
    public class ScenarioSettingAction : BaseAction
    {
        public const string EDITSCENARIO = "editscenario";
        public const string COPYSCENARIO = "copyscenario";
        public const string ADDSCENARIO = "addscenario";
        public const string CREATEFOLDER = "createfolder";
        public const string CHANGEOS = "ChangeOS";
        public const string CHECKIMAGE = "checkimage";
        public const string GETRETABLE = "getretable";
        public const string GETBKTABLE = "getbktable";
        /// <summary>
        /// Unlike the other values, this one is upper case: "GETBKDATA", not "getbkdata". Use it
        /// exactly as written.
        /// </summary>
        public const string GETBKDATA = "GETBKDATA";
        public const string GETIMAGEDATA = "getimagedata";
        public const string SUBMIT_EDITSCENARIO = "submit_editscenario";
        public const string SUBMIT_COPYSCENARIO = "submit_copyscenario";
        public const string SUBMIT_ADDSCENARIO = "submit_addscenario";
        public const string WEBURL = "Resource/Scenario/ScenarioSetting.aspx";
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Scenario/Action/ScenarioSettingAction.aspx";
    }
}
