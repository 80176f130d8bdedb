using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Scenario.Action
{
    /// <summary>
    /// 脚本详情页面，常量、URL、方法映射等
    /// </summary>
    public class ScenarioDetailAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 删除脚本
        /// </summary>
        public const string DELETESCENARIO = "deletescenario";

        /// <summary>
        /// 返回脚本状态
        /// </summary>
        public const string CHECKSNRSTATUS = "checkScenarioStatus";

        /// <summary>
        /// 显示脚本所在的脚本组
        /// </summary>
        public const string SHOWSCENARIOGROUP = "showscenariogroup";

        /// <summary>
        /// 移动脚本
        /// </summary>
        public const string MOVESCENARIO = "movescenario";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Scenario/ScenarioDetail.aspx";

        /// <summary>
        /// 脚本详情ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioDetailAction.aspx";
        #endregion
    }
}
