/*
 * Holds the page and action page addresses for the auto-update result detail view.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AutoUpdateResultDetailAction : BaseAction
    {
        public const string WEBURL = "Resource/View/AutoUpdateResultDetail.aspx";
        public const string ACTIONURL = "Resource/View/Action/AutoUpdateResultDetailAction.aspx";
    }
}
