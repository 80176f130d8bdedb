/*
 * Holds the add-licence page address and its action page address, relative and as an app-rooted
 * virtual path.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AddLicenseAction : BaseAction
    {
        public const string WEBURL = "Management/License/AddLicense.aspx";
        public const string ACTIONURL = "Management/License/Action/AddLicenseAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Management/License/Action/AddLicenseAction.aspx";
    }
}
