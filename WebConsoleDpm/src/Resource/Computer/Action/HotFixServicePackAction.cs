using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 计算机-补丁安装列表页面
    /// </summary>
    public class HotFixServicePackAction : BaseAction
    {
        #region URL常量定义

        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/HotFixServicePack.aspx";

        /// <summary>
        /// 补丁列表ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/HotFixServicePackAction.aspx";

        #endregion
    }
}
