using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 清除脚本状态页面ACTION
    /// </summary>
    public class ClearScenarioStatusAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/ClearScenarioStatus.aspx";

        /// <summary>
        /// 清除脚本状态ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/ClearScenarioStatusAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
