using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 脚本执行确认Action，常量、URL、方法映射等
    /// </summary>
    public class ScenarioExecuteConfirmAction : BaseAction
    {

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/ScenarioExecuteConfirm.aspx";
        /// <summary>
        /// 脚本执行确认ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/ScenarioExecuteConfirmAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
