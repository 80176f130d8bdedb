using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.View.Action
{
    /// <summary>
    /// 计算机信息导入Action，常量、URL、方法映射等
    /// </summary>
    public class ComputerInfoImportAction:BaseAction
    {
        #region 方法映射表使用的常量定义

        /// <summary>
        /// 查询导入文件内容是否符合条件
        /// </summary>
        public const string CHECKIMPORTCONDITION = "checkimportcondition";

        /// <summary>
        ///  执行导入
        /// </summary>
        public const string EXECUTEIMPORT = "ExecuteImport";
        /// <summary>
        /// 查询导入是否已经完成
        /// </summary>
        public const string QUERYISIMPORTREADY = "QueryIsImportReady";
        /// <summary>
        /// 返回导入结果
        /// </summary>
        public const string GETRESULT = "getresult";

        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/View/ComputerInfoImport.aspx";
        /// <summary>
        /// ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/View/Action/ComputerInfoImportAction.aspx";
        /// <summary>
        /// Spring.net虚拟URL
        /// </summary>
        public const string VIRTUAL_ACTIONURL = "~/" + ACTIONURL;
        #endregion
    }
}
