/*
 * Defines the add and edit submit keys and three paths for the package web server settings page.
 * SUBMIT_ADD and SUBMIT_EDIT have the same values as in UserSettingAction. VIRTUAL_ACTIONURL is
 * ACTIONURL with "~/" put in front at compile time, giving
 * "~/Resource/Manager/Action/PackageWebServerSettingAction.aspx".
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Manager.Action
{
	public class PackageWebServerSettingAction:BaseAction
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
        public const string WEBURL = "Resource/Manager/PackageWebServerSetting.aspx";
        /// <summary>
        /// server设置ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Manager/Action/PackageWebServerSettingAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
	}
}
