/*
 * Holds the package web server setting page and action addresses and two submit command names,
 * whose values match those in UserSettingAction.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class PackageWebServerSettingAction : BaseAction
    {
        public const string SUBMIT_ADD = "submit_add";
        public const string SUBMIT_EDIT = "submit_edit";
        public const string WEBURL = "Resource/Manager/PackageWebServerSetting.aspx";
        public const string ACTIONURL = "Resource/Manager/Action/PackageWebServerSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Manager/Action/PackageWebServerSettingAction.aspx";
    }
}
