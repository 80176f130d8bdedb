using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 计算机-安装包执行情况-重新执行Action，常量、URL、方法映射等
    /// </summary>
    public class ExecutePkgListAction : BaseAction
    {
        #region URL常量定义

        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/ExecutePkgList.aspx";

        /// <summary>
        /// 监控ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/ExecutePkgListAction.aspx";

        #endregion
    }
}
