using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 备份映像执行情况详情页面Action
    /// </summary>
    public class BackupImageDetailAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/BackupImageDetail.aspx";

        /// <summary>
        /// 监控ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/BackupImageDetailAction.aspx";
        #endregion
    }
}
