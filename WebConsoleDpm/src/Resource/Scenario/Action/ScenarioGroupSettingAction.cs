using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Scenario.Action
{
    /// <summary>
    /// 脚本组设置Action，常量、URL、方法映射等
    /// </summary>
    public class ScenarioGroupSettingAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 添加
        /// </summary>
        public const string ADDGROUP = "addScenarioGroup";

        /// <summary>
        /// 直接组添加
        /// </summary>
        public const string ADDSUBGROUP = "addDirectScenarioGroup";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string EDITGROUP = "editScenarioGroup";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string SUBMIT_EDITGROUP = "submit_editScenarioGroup";

        /// <summary>
        /// 添加
        /// </summary>
        public const string SUBMIT_ADDGROUP = "submit_addScenarioGroup";

        /// <summary>
        /// 直接组添加
        /// </summary>
        public const string SUBMIT_ADDSUBGROUP = "submit_addDirectScenarioGroup";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Scenario/ScenarioGroupSetting.aspx";

        /// <summary>
        /// 脚本组设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioGroupSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
