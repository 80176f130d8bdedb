/*
 * Holds the change-password page address, its action address as relative and "~/" app-rooted
 * paths, and the notice-state command name.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class ChangePasswordAction : BaseAction
    {
        public const string CHANGENOTICESTATE = "changeNoticeState";
        public const string WEBURL = "Management/User/ChangePassword.aspx";
        public const string ACTIONURL = "Management/User/Action/ChangePasswordAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Management/User/Action/ChangePasswordAction.aspx";
    }
}
