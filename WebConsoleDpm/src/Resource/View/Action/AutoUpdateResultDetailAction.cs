/*
 * Supplies the view path and the action path for the auto-update result detail page. It adds no
 * method-map keys beyond those in BaseAction.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
	public class AutoUpdateResultDetailAction:BaseAction
	{
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/AutoUpdateResultDetail.aspx";

        /// <summary>
        /// 监控ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/AutoUpdateResultDetailAction.aspx";
        #endregion
	}
}
