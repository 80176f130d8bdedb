using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Group.Action
{
    /// <summary>
    /// 批量分配脚本的设置Action，常量、URL、方法映射等
    /// </summary>
    public class BatchAssignScenarioAction : BaseAction
    {
      #region 方法映射表使用的常量定义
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
        public const string WEBURL = "Resource/Group/BatchAssignScenario.aspx";

        /// <summary>
        /// 批量分配脚本ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Group/Action/BatchAssignScenarioAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
