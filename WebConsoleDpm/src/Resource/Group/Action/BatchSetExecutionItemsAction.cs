using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Group.Action
{
    /// <summary>
    /// 批量设置执行项Action，常量、URL、方法映射等
    /// </summary>
    public class BatchSetExecutionItemsAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 批量分配脚本
        /// </summary>
        public const string DISPATCHSNR = "dispatchsnr";
        /// <summary>
        /// 批量设置开机
        /// </summary>
        public const string POWERON = "poweron";
        /// <summary>
        /// 批量设置关机
        /// </summary>
        public const string SHUTDOWN = "shutdown";
        /// <summary>
        /// 批量执行脚本
        /// </summary>
        public const string EXECUTESNR = "executesnr";
        /// <summary>
        /// 批量停止脚本
        /// </summary>
        public const string STOPSNR = "stopsnr";

        /// <summary>
        /// 批量分配脚本
        /// </summary>
        public const string SUBMIT_DISPATCHSNR = "submit_dispatchsnr";
        /// <summary>
        /// 批量设置开机
        /// </summary>
        public const string SUBMIT_POWERON = "submit_poweron";
        /// <summary>
        /// 批量设置关机
        /// </summary>
        public const string SUBMIT_SHUTDOWN = "submit_shutdown";
        /// <summary>
        /// 批量设置执行脚本
        /// </summary>
        public const string SUBMIT_EXECUTESNR = "submit_executesnr";
        /// <summary>
        /// 批量停止脚本
        /// </summary>
        public const string SUBMIT_STOPSNR = "submit_stopsnr";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Group/BatchSetExecutionItems.aspx";
        /// <summary>
        /// 批量设置执行项ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Group/Action/BatchSetExecutionItemsAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
