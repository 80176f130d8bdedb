/*
 * Gives the scenario execution result list its action page and the command names it posts: log
 * deletion, three export-related steps, and computer detail lookup.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ScenarioExecuteResultListAction : BaseAction
    {
        public const string DELETELOG = "deleteLog";
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        public const string EXPORT = "export";
        public const string GETCOMPUTERDETAIL = "GetComputerDetail";
        public const string ACTIONURL = "Resource/View/Action/ScenarioExecuteResultListAction.aspx";
    }
}
