using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Scenario.Action
{
    /// <summary>
    /// 从脚本批量分配计算机的设置Action，常量、URL、方法映射等
    /// </summary>
    public class AssignScenarioFromScenarioAction: BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 批量分配计算机
        /// </summary>
        public const string ASSIGN = "assign";

        /// <summary>
        /// 批量分配计算机
        /// </summary>
        public const string SUBMIT_ASSIGN = "submit_assign";

        /// <summary>
        /// 列出脚本对应的计算机
        /// </summary>
        public const string GETMACHINES = "getmachines";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Scenario/AssignScenarioFromScenario.aspx";
        /// <summary>
        /// 批量分配计算机ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Scenario/Action/AssignScenarioFromScenarioAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
