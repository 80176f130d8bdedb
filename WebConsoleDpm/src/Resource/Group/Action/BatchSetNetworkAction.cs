using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Group.Action
{
    /// <summary>
    /// 批量设置网络配置
    /// </summary>
    public class BatchSetNetworkAction : BaseAction
    {

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Group/BatchSetNetwork.aspx";
        /// <summary>
        /// 批量设置网络配置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Group/Action/BatchSetNetworkAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
