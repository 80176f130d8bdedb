/*
 * Holds the page and action page addresses for the package web server detail view.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class PackageWebServerDetailAction : BaseAction
    {
        public const string WEBURL = "Resource/Manager/PackageWebServerDetail.aspx";
        public const string ACTIONURL = "Resource/Manager/Action/PackageWebServerDetailAction.aspx";
    }
}
