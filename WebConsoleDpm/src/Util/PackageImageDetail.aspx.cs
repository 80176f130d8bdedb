/*
 * Relative page and action URLs for the package image detail view.
 */
namespace WebConsole.Dpm.Util
{
    public class PackageImageDetailAction : BaseAction
    {
        public const string WEBURL = "Resource/View/PackageImageDetail.aspx";
        public const string ACTIONURL = "Resource/View/Action/PackageImageDetailAction.aspx";
    }
}
