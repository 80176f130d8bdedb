using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Common.MainPage.Action
{
    /// <summary>
    /// 系统登录Action，常量、URL、方法映射等
    /// </summary>
    public class LoginAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// 系统登录ActionURL
        /// </summary>
        public const string ACTIONURL = "Common/MainPage/Action/LoginAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
