using System;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Management.ManagerServer.Action
{
    /// <summary>
    /// ServerDetail Action
    /// </summary>
    public class ManagerServerDetailAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// ActionURL
        /// </summary>
        public const string ACTIONURL = "Management/ManagerServer/Action/ManagerServerDetailAction.aspx";
        #endregion
    }
}
