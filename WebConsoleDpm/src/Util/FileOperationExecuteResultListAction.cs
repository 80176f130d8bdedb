/*
 * Holds the file operation result list commands and its action address, which points at
 * FileOperationExecuteResultViewAction.aspx rather than a page named after this class.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class FileOperationExecuteResultListAction : BaseAction
    {
        public const string DELETELOG = "deleteLog";
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        public const string EXPORT = "export";
        public const string GETCOMPUTERDETAIL = "GetComputerDetail";
        public const string ACTIONURL = "Resource/View/Action/FileOperationExecuteResultViewAction.aspx";
    }
}
