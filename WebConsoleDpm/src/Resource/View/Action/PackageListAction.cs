/*
 * Defines one refresh key and the view, action and virtual paths for the package list page.
 * REFRESHLIST ("RefreshList") and the inherited BaseAction.REFRESH ("refresh") are distinct
 * values. VIRTUAL_ACTIONURL resolves to "~/Resource/View/Action/PackageListAction.aspx".
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    public class PackageListAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 列表刷新
        /// </summary>
        public const string REFRESHLIST = "RefreshList";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/PackageList.aspx";
        /// <summary>
        /// 安装包列表ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/PackageListAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
