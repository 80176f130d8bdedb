using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Scenario.Action
{
    /// <summary>
    /// 脚本组详情页面，常量、URL、方法映射等
    /// </summary>
    public class ScenarioGroupDetailAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 删除脚本组
        /// </summary>
        public const string DELETEGROUP = "deleteScenarioGroup";

        /// <summary>
        /// 删除直接脚本组
        /// </summary>
        public const string DELETESUBGROUP = "deleteSubScenarioGroup";

        /// <summary>
        /// 删除脚本任务
        /// </summary>
        public const string DELETESCENARIO = "deleteScenario";

        /// <summary>
        /// 显示脚本移动页面
        /// </summary>
        public const string SHOWMOVESCENARIO = "moveScenario";
        /// <summary>
        /// 移动脚本
        /// </summary>
        public const string SUBMIT_MOVESCENARIO = "submit_moveScenario";

        /// <summary>
        /// 返回脚本状态
        /// </summary>
        public const string CHECKSNRSTATUS = "checkScenarioStatus";
        /// <summary>
        /// 获取删除失败的脚本
        /// </summary>
        public const string GETDELETEERRORSCENARIOS = "getdeleteerrorscenarios";
        #endregion

        #region URL常量定义
        /// <summary>
        /// 脚本组详情ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioGroupDetailAction.aspx";
        #endregion
    }
}
