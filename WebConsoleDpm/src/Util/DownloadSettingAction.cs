/*
 * Holds the download setting page address and its action page address, relative and as an
 * app-rooted virtual path.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class DownloadSettingAction : BaseAction
    {
        public const string WEBURL = "Resource/Manager/DownloadSetting.aspx";
        public const string ACTIONURL = "Resource/Manager/Action/DownloadSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Manager/Action/DownloadSettingAction.aspx";
    }
}
