using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Manager.Action
{
    /// <summary>
    /// 容灾参数设置Action
    /// </summary>
    public class GuardParameterSettingAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Manager/GuardParameterSetting.aspx";
        /// <summary>
        /// 容灾参数设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Manager/Action/GuardParameterSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
    /// <summary>
    /// 容灾参数检查Action
    /// </summary>
    public class CheckGuardParameterAction:BaseAction
    {
         #region URL常量定义
        /// <summary>
        /// ActionURL
        /// </summary>
        public const string ACTIONURL = "Common/GuardParameterAction/CheckGuardParameterAction.aspx";
        #endregion
    }

}
