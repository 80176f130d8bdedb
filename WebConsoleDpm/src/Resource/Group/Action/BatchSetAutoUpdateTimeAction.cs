using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Group.Action
{
    /// <summary>
    /// 批量设置自动更新的Action，常量、URL、方法映射等
    /// </summary>
    public class BatchSetAutoUpdateTimeAction : BaseAction
    {

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Group/BatchSetAutoUpdateTime.aspx";
        /// <summary>
        /// 批量设置自动更新ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Group/Action/BatchSetAutoUpdateTimeAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
