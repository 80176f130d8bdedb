/*
 * Lists the method-map keys and page paths for the single-computer detail page. All eight key
 * values match the same-named constants in ComputerGroupAction, which adds five more.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 计算机详情页面的常量定义
    /// </summary>
    public class ComputerDetailAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        public const string POWERON = "poweron";
        public const string SHUTDOWN = "shutdown";
        public const string DISPATCHSNR = "dispatchsnr";
        public const string STOPSNR = "stopsnr";
        public const string REMOVEERROR = "removeerror";
        public const string REMOVEINTERRUPT = "removeinterrupt";
        /// <summary>
        /// The value is "movecomputer", not the constant's shortened name. SUBMIT_MOVECMP is this
        /// value with "submit_" in front.
        /// </summary>
        public const string MOVECMP = "movecomputer";
        public const string SUBMIT_MOVECMP = "submit_movecomputer";
        #endregion

        #region URL常量定义
        public const string WEBURL = "Resource/Computer/ComputerDetail.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerDetailAction.aspx";
        #endregion
    }
}
