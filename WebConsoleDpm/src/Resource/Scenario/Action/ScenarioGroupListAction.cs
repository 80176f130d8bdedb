using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Scenario.Action
{
    /// <summary>
    /// 脚本组列表Action，常量、URL、方法映射等
    /// </summary>
    public class ScenarioGroupListAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 删除
        /// </summary>
        public const string DELETEGROUP = "deleteScenarioGroup";
        #endregion

        #region URL常量定义
        /// <summary>
        /// 脚本组列表ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioGroupListAction.aspx";
        #endregion
    }
}
