/*
 * Gives the auto-update result view its action page and three export-related command names, whose
 * values match those in the other result lists.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AutoUpdateResultViewAction : BaseAction
    {
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        public const string EXPORT = "export";
        public const string ACTIONURL = "Resource/View/Action/AutoUpdateResultViewAction.aspx";
    }
}
