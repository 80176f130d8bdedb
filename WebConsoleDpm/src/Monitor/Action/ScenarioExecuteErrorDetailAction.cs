/*
 * Supplies the view path and the action path for the scenario execution error detail page. It adds
 * no method-map keys beyond those in BaseAction.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Monitor.Action
{
	public class ScenarioExecuteErrorDetailAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Monitor/ScenarioExecuteErrorDetail.aspx";

        /// <summary>
        /// server ActionURL
        /// </summary>
        public const string ACTIONURL = "Monitor/Action/ScenarioExecuteErrorDetailAction.aspx";
        #endregion
    }
}
