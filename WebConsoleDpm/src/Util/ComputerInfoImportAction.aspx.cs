/*
 * Action codes and URLs for importing computer information: a condition check, ExecuteImport, a
 * readiness query and a result fetch, plus relative and ~/ URLs.
 */
namespace WebConsole.Dpm.Util
{
    public class ComputerInfoImportAction : BaseAction
    {
        public const string CHECKIMPORTCONDITION = "checkimportcondition";
        public const string EXECUTEIMPORT = "ExecuteImport";
        public const string QUERYISIMPORTREADY = "QueryIsImportReady";
        public const string GETRESULT = "getresult";
        public const string WEBURL = "Resource/View/ComputerInfoImport.aspx";
        public const string ACTIONURL = "Resource/View/Action/ComputerInfoImportAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/View/Action/ComputerInfoImportAction.aspx";
    }
}
