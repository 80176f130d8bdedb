/*
 * Holds the auto-update log number setting page address and its action page address, relative and
 * app-rooted.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AULogNumberSettingAction : BaseAction
    {
        public const string WEBURL = "Resource/View/AULogNumberSetting.aspx";
        public const string ACTIONURL = "Resource/View/Action/AULogNumberSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/View/Action/AULogNumberSettingAction.aspx";
    }
}
