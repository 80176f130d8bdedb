/*
 * Provides the WebUI path and the action path for the package web server detail page. Both are
 * relative to the application root and have no "~/" prefix.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Manager.Action
{
	public class PackageWebServerDetailAction:BaseAction
	{
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Manager/PackageWebServerDetail.aspx";
        /// <summary>
        /// ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Manager/Action/PackageWebServerDetailAction.aspx";
        #endregion
	}
}
