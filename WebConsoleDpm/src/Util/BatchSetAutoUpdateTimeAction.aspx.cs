/*
 * URLs for the batch auto-update time page, with VIRTUAL_ACTIONURL as the ~/ form that
 * VirtualPathUtility.ToAbsolute accepts.
 */
namespace WebConsole.Dpm.Util
{
    public class BatchSetAutoUpdateTimeAction : BaseAction
    {
        public const string WEBURL = "Resource/Group/BatchSetAutoUpdateTime.aspx";
        public const string ACTIONURL = "Resource/Group/Action/BatchSetAutoUpdateTimeAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Group/Action/BatchSetAutoUpdateTimeAction.aspx";
    }
}
