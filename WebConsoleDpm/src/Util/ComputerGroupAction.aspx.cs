/*
 * Action codes and URLs for the computer group page, the largest set here. It covers power,
 * scenario dispatch and execution, error clearing, moving, deletion, file operations, auto-update
 * notification and export.
 */
namespace WebConsole.Dpm.Util
{
    public class ComputerGroupAction : BaseAction
    {
        public const string POWERON = "poweron";
        public const string SHUTDOWN = "shutdown";
        public const string DISPATCHSNR = "dispatchsnr";
        public const string STOPSNR = "stopsnr";
        public const string REMOVEERROR = "removeerror";
        public const string REMOVEINTERRUPT = "removeinterrupt";
        public const string EXECUTESNR = "executesnr";
        public const string DELCOMPUTERS = "deletecomputer";
        public const string DELDIRECTGROUP = "deletedirectgroup";
        public const string MOVECMP = "movecomputer";
        /// <summary>
        /// This value is "editmachine", while ComputerDetailAction uses "EditComputer", so code
        /// matching one page's value will not match the other.
        /// </summary>
        public const string EDITCMP = "editmachine";
        public const string SUBMIT_MOVECMP = "submit_movecomputer";
        public const string FILESYSTEM = "filesystem";
        public const string FILEOPERATIONS = "fileoperations";
        public const string AUTOUPATENOTIFY = "autoupdatenotify";
        public const string CHECKHWCENARIO = "checkshwSenario";
        public const string ASSIGNSNR = "applysnr";
        public const string GETDELETEERRORMACHINES = "getdeleteerrormachines";
        public const string GETDELERRORGROUPS = "getdelerrorgroups";
        public const string EXPORTREPORT = "exportreport";
        /// <summary>
        /// PrepareExportData and QueryIsExportReady have the same values as in
        /// PackageInstallStatusAction and ManagerSummaryAction; export and exportreport are
        /// separate codes.
        /// </summary>
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        public const string EXPORT = "export";
        public const string WEBURL = "Resource/Computer/ComputerGroup.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerGroupAction.aspx";
    }
}
