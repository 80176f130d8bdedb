using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Group.Action
{
    /// <summary>
    /// 计算机组列表Action，常量、URL、方法映射等
    /// </summary>
    public class GroupListAction:BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 删除
        /// </summary>
        public const string DELETEGROUP = "deletegroup";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Group/GroupList.aspx";

        /// <summary>
        /// 计算机组列表ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Group/Action/GroupListAction.aspx";

        #endregion
    }
}
