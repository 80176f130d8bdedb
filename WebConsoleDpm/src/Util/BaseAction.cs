/*
 * Base class of the action types, whose string constants are the generic method-map keys they
 * inherit; it holds no state or methods.
 */
using System.Web;
using System.Web.UI.WebControls;
using DpmWeb.Common;
using DpmWeb.Base;

namespace WebConsole.Dpm.Util
{
    /// <summary> 
    /// Action基类，主要用于常量定义 
    /// </summary> 

    public class BaseAction
    {
        #region 常量定义
        public const string SHOW = "show";
        public const string EDIT = "edit";
        public const string ADD = "add";
        public const string DELETE = "delete";
        public const string SUBMIT = "submit";
        public const string REFRESH = "refresh";
        /// <summary>
        /// The value is "delayLoad", which differs from the constant's name.
        /// </summary>
        public const string LOADTREENODE = "delayLoad";
        #endregion
    }
}
