/*
 * Constants for the batch scenario assignment page. INITSNRTREE has the same value as in
 * ComputerSettingAction, and VIRTUAL_ACTIONURL is the ~/ form of ACTIONURL.
 */
namespace WebConsole.Dpm.Util
{
    public class BatchAssignScenarioAction : BaseAction
    {
        public const string INITSNRTREE = "initSnrTree";
        public const string EXECUTESNR = "executesnr";
        public const string WEBURL = "Resource/Group/BatchAssignScenario.aspx";
        public const string ACTIONURL = "Resource/Group/Action/BatchAssignScenarioAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Group/Action/BatchAssignScenarioAction.aspx";
    }
}
