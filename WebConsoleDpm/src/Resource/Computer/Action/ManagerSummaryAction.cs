using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 计算机状态汇总Action
    /// </summary>
    public class ManagerSummaryAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 准备导出计算机信息
        /// </summary>
        public const string PREPAREEXPORT = "PrepareExportData";

        /// <summary>
        /// 查询计算机信息是否已导出
        /// </summary>
        public const string QUERYISEXPORT = "QueryIsExportReady";

        /// <summary>
        /// 返回导出文件的名称
        /// </summary>
        public const string CMPINFOEXPORT = "ComputerInfoExport";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/ManagerSummary.aspx";

        /// <summary>
        /// 计算机状态汇总ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/ManagerSummaryAction.aspx";

        #endregion
    }
}
