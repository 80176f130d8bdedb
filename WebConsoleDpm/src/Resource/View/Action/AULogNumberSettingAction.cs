using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 自动更新日志数量设置Action
    /// </summary>
    public class AULogNumberSettingAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/AULogNumberSetting.aspx";

        /// <summary>
        /// 自动更新日志数量设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/AULogNumberSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
