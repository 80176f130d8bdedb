using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Manager.Action
{
    /// <summary>
    /// 服务器参数设置Action
    /// </summary>
    public class DetailSettingAction : BaseAction
    {
        #region 方法映射表使用的常量定义

        /// <summary>
        /// 验证备份文件夹是否合法
        /// </summary>
        public const string CHECKBACKUPFOLDER = "checkbackupfolder";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Manager/DetailSetting.aspx";
        /// <summary>
        /// 服务器参数设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Manager/Action/DetailSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
