/*
 * Holds the page and action page addresses for the package execution result detail view.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class PackageExecuteResultDetailAction : BaseAction
    {
        public const string WEBURL = "Resource/View/PackageExecuteResultDetail.aspx";
        public const string ACTIONURL = "Resource/View/Action/PackageExecuteResultDetailAction.aspx";
    }
}
