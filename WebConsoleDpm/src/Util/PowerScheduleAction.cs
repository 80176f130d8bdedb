/*
 * Holds the addresses of the computer power schedule page and its action page, relative and
 * app-rooted, plus the single submit command name.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class PowerScheduleAction : BaseAction
    {
        public const string SUBMIT_POWERSCHEDULE = "submit_powerschedule";
        public const string WEBURL = "Resource/Computer/ComputerPowerSchedule.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerPowerScheduleAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ComputerPowerScheduleAction.aspx";
    }
}
