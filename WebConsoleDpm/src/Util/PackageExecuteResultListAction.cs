/*
 * Holds the package execution result list action address, relative and app-rooted, plus three
 * export-related commands and the RefreshList command.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class PackageExecuteResultListAction : BaseAction
    {
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        public const string EXPORT = "export";
        public const string REFRESHLIST = "RefreshList";
        public const string ACTIONURL = "Resource/View/Action/PackageExecuteResultListAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/View/Action/PackageExecuteResultListAction.aspx";
    }
}
