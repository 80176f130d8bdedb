/*
 * Holds the scenario assignment page and action addresses under Resource/Computer, the assign and
 * submit_assign command names, and the initSnrTree and executesnr commands.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AssignScenarioAction : BaseAction
    {
        public const string ASSIGN = "assign";
        public const string SUBMIT_ASSIGN = "submit_assign";

        public const string INITSNRTREE = "initSnrTree";
        public const string EXECUTESNR = "executesnr";

        public const string WEBURL = "Resource/Computer/AssignScenario.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/AssignScenarioAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/AssignScenarioAction.aspx";
    }
}
