/*
 * Holds the guard parameter setting page address and its action address, relative and app-rooted
 * under Resource/Manager.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class GuardParameterSettingAction : BaseAction
    {
        public const string WEBURL = "Resource/Manager/GuardParameterSetting.aspx";
        public const string ACTIONURL = "Resource/Manager/Action/GuardParameterSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Manager/Action/GuardParameterSettingAction.aspx";
    }
}
