using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 计算机开关机时间、电源管理设置的常量定义
    /// </summary>
    public class PowerScheduleAction:BaseAction
    {
        #region 方法映射表使用的常量定义

        /// <summary>
        /// 保存设置
        /// </summary>
        public const string SUBMIT_POWERSCHEDULE = "submit_powerschedule";

        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/ComputerPowerSchedule.aspx";
        /// <summary>
        /// 开关机时间设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/ComputerPowerScheduleAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
