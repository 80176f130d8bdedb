using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 计算机-安装包执行情况Action，常量、URL、方法映射等
    /// </summary>
    public class PackageInstallStatusAction : BaseAction
    {
        #region URL常量定义

        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/PackageInstallStatus.aspx";

        /// <summary>
        /// 监控ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/PackageInstallStatusAction.aspx";

        #endregion
    }
}
