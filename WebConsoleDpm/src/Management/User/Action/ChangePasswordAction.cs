/*
 * Defines string constants for the change-password page: one method-map key and three paths.
 * VIRTUAL_ACTIONURL is built at compile time by putting the application-root marker "~/" in front
 * of ACTIONURL, giving "~/Management/User/Action/ChangePasswordAction.aspx", so the two paths
 * always stay in step.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Management.User.Action
{
    public class ChangePasswordAction:BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 改变公告状态
        /// </summary>
        public const string CHANGENOTICESTATE = "changeNoticeState";
        #endregion

        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Management/User/ChangePassword.aspx";

        /// <summary>
        /// 修改密码ActionURL
        /// </summary>
        public const string ACTIONURL = "Management/User/Action/ChangePasswordAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
    }
}
