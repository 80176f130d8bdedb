/*
 * Holds the page and action addresses of the application hotfix execution list and its
 * auto-refresh command name.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ApplicationHotFixExeListAction : BaseAction
    {
        public const string AUTOREFRESH = "autorefresh";
        public const string WEBURL = @"Resource/View/ApplicationHotFixExeList.aspx";
        public const string ACTIONURL = @"Resource/View/Action/ApplicationHotFixExeListAction.aspx";
    }
}
