using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    /// <summary>
    /// 新增计算机列表ACTION
    /// </summary>
    public class NewComputerListAction : BaseAction
    {
        #region 方法映射表使用的常量定义
        /// <summary>
        /// 获取删除失败的计算机
        /// </summary>
        public const string GETDELETEERRORMACHINES = "getdeleteerrormachines";
        #endregion

        #region URL常量定义
        /// <summary>
        /// WebUI的URL
        /// </summary>
        public const string WEBURL = "Resource/Computer/NewComputerList.aspx";

        /// <summary>
        /// 新增计算机列表ActionURL
        /// </summary>
        public const string ACTIONURL = "Resource/Computer/Action/NewComputerListAction.aspx";

        #endregion
    }
}
