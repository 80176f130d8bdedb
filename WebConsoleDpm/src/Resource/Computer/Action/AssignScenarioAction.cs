using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 分配脚本的设置Action，常量、URL、方法映射等
    /// </summary>
    public class AssignScenarioAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 分配脚本
        /// </summary>
        public const string ASSIGN = "assign";

        /// <summary>
        /// 分配脚本提交
        /// </summary>
        public const string SUBMIT_ASSIGN = "submit_assign";
        /// <summary>
        /// 刷新待分配脚本树
        /// </summary>
        public const string INITSNRTREE = "initSnrTree";

        /// <summary>
        /// 脚本立即执行
        /// </summary>
        public const string EXECUTESNR = "executesnr";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/AssignScenario.aspx";
        /// <summary>
        /// 分配脚本ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/AssignScenarioAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
