/*
 * Gives the backup/restore execution list its page and action addresses, plus the command names
 * for starting and stopping a scenario and for auto-refreshing.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class BackupRestoreExeListAction : BaseAction
    {
        public const string STARTSCENARIO = "StartScenario";
        public const string STOPSCENARIO = "StopScenario";
        public const string AUTOREFRESH = "autorefresh";
        public const string WEBURL = @"Resource/View/BackupRestoreExeList.aspx";
        public const string ACTIONURL = @"Resource/View/Action/BackupRestoreExeListAction.aspx";
    }
}
