using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Manager.Action
{
    /// <summary>
    /// 下载服务器参数设置Action
    /// </summary>
    public class DownloadSettingAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Manager/DownloadSetting.aspx";
        /// <summary>
        /// 下载服务器参数设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Manager/Action/DownloadSettingAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
