using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 批量安装软件执行情况详细页面ACTION
    /// </summary>
    public class PackageImageDetailAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/PackageImageDetail.aspx";

        /// <summary>
        /// 监控ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/PackageImageDetailAction.aspx";
        #endregion
    }
}
