using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Management.User.Action
{
    /// <summary>
    /// User设置Action
    /// </summary>
    public class UserSettingAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 添加
        /// </summary>
        public const string SUBMIT_ADD = "submit_add";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string SUBMIT_EDIT = "submit_edit";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Management/User/UserSetting.aspx";
        /// <summary>
        /// 用户设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Management/User/Action/UserSettingAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
