/*
 * Constants naming the package-list page and its action page, in application-relative form.
 */
namespace WebConsole.Dpm.Util
{
    public class ExecutePkgListAction : BaseAction
    {
        public const string WEBURL = "Resource/Computer/ExecutePkgList.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ExecutePkgListAction.aspx";
    }
}
