using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 新增计算机审核详情页面的常量定义
    /// </summary>
    public class NewComputerDetailAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/NewComputerDetail.aspx";
        /// <summary>
        /// ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/NewComputerDetailAction.aspx";
        #endregion
    }
}
