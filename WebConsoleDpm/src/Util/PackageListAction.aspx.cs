/*
 * Constants for the package list page: a RefreshList code plus relative and ~/ action URLs.
 */
namespace WebConsole.Dpm.Util
{
    public class PackageListAction : BaseAction
    {
        public const string REFRESHLIST = "RefreshList";
        public const string WEBURL = "Resource/View/PackageList.aspx";
        public const string ACTIONURL = "Resource/View/Action/PackageListAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/View/Action/PackageListAction.aspx";
    }
}
