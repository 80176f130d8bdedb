/*
 * Holds the user setting page and action addresses, relative and "~/" rooted, and separate submit
 * command names for adding and for editing.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class UserSettingAction : BaseAction
    {
        public const string SUBMIT_ADD = "submit_add";
        public const string SUBMIT_EDIT = "submit_edit";
        public const string WEBURL = "Management/User/UserSetting.aspx";
        public const string ACTIONURL = "Management/User/Action/UserSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Management/User/Action/UserSettingAction.aspx";
    }
}
