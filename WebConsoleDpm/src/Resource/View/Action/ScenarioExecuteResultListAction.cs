/*
 * Declares the method-map keys for the scenario execution result list: log deletion, three export
 * keys and a computer detail lookup, along with its action path. PREPAREEXPORTDATA,
 * QUERYISEXPORTREADY and EXPORT have the same values as the like-named constants in
 * AutoUpdateResultViewAction. PREPAREEXPORTDATA and QUERYISEXPORTREADY also match
 * ManagerSummaryAction's PREPAREEXPORT and QUERYISEXPORT.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
	public class ScenarioExecuteResultListAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 删除日志
        /// </summary>
        public const string DELETELOG = "deleteLog";
        /// <summary>
        /// 准备导出计算机运行信息
        /// </summary>
        public const string PREPAREEXPORTDATA = "PrepareExportData";
        /// <summary>
        /// 查询是否已导出
        /// </summary>
        public const string QUERYISEXPORTREADY = "QueryIsExportReady";
        /// <summary>
        /// 导出计算机运行信息
        /// </summary>
        public const string EXPORT = "export";
        /// <summary>
        /// 获取计算机详细信息
        /// </summary>
        public const string GETCOMPUTERDETAIL = "GetComputerDetail";
        #endregion

		/// <summary>
		/// 脚本执行结果监控的action
		/// </summary>
        public const string ACTIONURL = "Resource/View/Action/ScenarioExecuteResultListAction.aspx";
    }
}
