/*
 * Holds the export-related method-map keys and the action path for the auto-update result view.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
	public class AutoUpdateResultViewAction : BaseAction
	{
        /// <summary>
        /// These three keys have the same values as the like-named constants in
        /// ScenarioExecuteResultListAction.
        /// </summary>
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        public const string EXPORT = "export";
		/// <summary>
		/// 页面的actionUrl定义
		/// </summary>
		public const string ACTIONURL = "Resource/View/Action/AutoUpdateResultViewAction.aspx";
	}
}
