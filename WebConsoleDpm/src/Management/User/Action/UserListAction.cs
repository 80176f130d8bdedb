/*
 * Declares the key and paths for the user list page: WEBURL names the .aspx view and ACTIONURL the
 * action page. No "~/" virtual form is defined here.
 */
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Management.User.Action
{
    /// <summary>
    /// 用户列表批量删除Action
    /// </summary>
    public class UserListAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// Method-map key; being a const, its value is compiled into every caller, so changing it
        /// means rebuilding those callers too.
        /// </summary>
        public const string GETDELETEERRORUSERS = "getdeleteerrorusers";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Management/User/UserList.aspx";
        /// <summary>
        /// 用户列表ActionURL
        /// </summary>
        public const string ACTIONURL = "Management/User/Action/UserListAction.aspx";
        #endregion
    }
}
