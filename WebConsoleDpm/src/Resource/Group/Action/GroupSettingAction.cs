using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Group.Action
{
    /// <summary>
    /// 计算机组设置Action，常量、URL、方法映射等
    /// </summary>
    public class GroupSettingAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 添加
        /// </summary>
        public const string ADDGROUP = "addgroup";

        /// <summary>
        /// 直接组添加
        /// </summary>
        public const string ADDDIRECTGROUP = "adddirectgroup";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string EDITGROUP = "editgroup";

        /// <summary>
        /// 添加
        /// </summary>
        public const string SUBMIT_ADDGROUP = "submit_addgroup";

        /// <summary>
        /// 直接组添加
        /// </summary>
        public const string SUBMIT_ADDDIRECTGROUP = "submit_adddirectgroup";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string SUBMIT_EDITGROUP = "submit_editgroup";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Group/GroupSetting.aspx";

        /// <summary>
        /// 计算机组设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Group/Action/GroupSettingAction.aspx";

        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
