/*
 * Collects the method-map keys and page paths for the computer group page, covering power,
 * scenario dispatch and execution, error and interrupt clearing, deletion, moving and assignment.
 */
using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Resource.Computer.Action
{
    public class ComputerGroupAction: BaseAction
    {
        #region 常量定义
        public const string POWERON = "poweron";
        public const string SHUTDOWN = "shutdown";
        public const string DISPATCHSNR = "dispatchsnr";
        public const string STOPSNR = "stopsnr";
        public const string REMOVEERROR = "removeerror";
        public const string REMOVEINTERRUPT = "removeinterrupt";
        public const string EXECUTESNR = "executesnr";
        public const string DELCOMPUTERS = "deletecomputer";
        public const string DELDIRECTGROUP = "deletedirectgroup";
        public const string MOVECMP = "movecomputer";
        public const string SUBMIT_MOVECMP = "submit_movecomputer";
        /// <summary>
        /// ASSIGNSNR holds the value "applysnr". The two spellings differ, so search by the value
        /// when tracing where it is handled.
        /// </summary>
        public const string ASSIGNSNR = "applysnr";
        /// <summary>
        /// Has the same value as NewComputerListAction.GETDELETEERRORMACHINES.
        /// </summary>
        public const string GETDELETEERRORMACHINES = "getdeleteerrormachines";
        #endregion

        #region URL常量定义
        public const string WEBURL = "Resource/Computer/ComputerGroup.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerGroupAction.aspx";
        #endregion
    }
}
