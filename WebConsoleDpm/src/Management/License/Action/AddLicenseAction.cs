using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Management.License.Action
{
    /// <summary>
    /// 增加授权码Action 
    /// </summary>
    public class AddLicenseAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Management/License/AddLicense.aspx";
        /// <summary>
        /// 增加授权码ActionURL
        /// </summary>
        public const string ACTIONURL = "Management/License/Action/AddLicenseAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
