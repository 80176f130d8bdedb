using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 映像备份/还原计算机执行情况监控Action类型
    /// </summary>
    public class BackupRestoreExeListAction : BaseAction
    {
        /// <summary>
        /// 启动脚本
        /// </summary>
        public const string STARTSCENARIO = "StartScenario";

        /// <summary>
        /// 停止脚本
        /// </summary>
        public const string STOPSCENARIO = "StopScenario";

        /// <summary>
        /// 自动刷新列表页面
        /// </summary>
        public const string AUTOREFRESH = "autorefresh";

        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/BackupRestoreExeList.aspx";

        /// <summary>
        /// 映像备份/还原执行情况监控的action
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/BackupRestoreExeListAction.aspx";
    }
}
