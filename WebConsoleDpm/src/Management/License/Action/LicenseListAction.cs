using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Management.License.Action
{
    /// <summary>
    /// 授权码列表Action
    /// </summary>
    public class LicenseListAction : BaseAction
    {
        #region URL常量定义
        /// <summary>
        /// ActionURL
        /// </summary>
        public const string ACTIONURL = "Management/License/Action/LicenseListAction.aspx";
        #endregion
    }
}
