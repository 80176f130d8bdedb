/*
 * Holds the detail setting page and action addresses, relative and app-rooted, and the command
 * name for checking the backup folder.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class DetailSettingAction : BaseAction
    {
        public const string CHECKBACKUPFOLDER = "checkbackupfolder";

        public const string WEBURL = "Resource/Manager/DetailSetting.aspx";
        public const string ACTIONURL = "Resource/Manager/Action/DetailSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Manager/Action/DetailSettingAction.aspx";
    }
}
