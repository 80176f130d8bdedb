using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 自动更新设置Action，常量、URL、方法映射等
    /// </summary>
    public class AutoUpdateAction : BaseAction
    {

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/AutoUpdate.aspx";
        /// <summary>
        /// 自动更新设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/AutoUpdateAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
