/*
 * Holds the disk viewer page and action addresses and the readfile and showorhide command names
 * posted to the action page.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class DiskViewerAction : BaseAction
    {
        public const string READFILE = "readfile";
        public const string SHOWORHIDE = "showorhide";
        public const string WEBURL = @"Resource/Computer/DiskViewer.aspx";
        public const string ACTIONURL = @"Resource/Computer/Action/DiskViewerAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/DiskViewerAction.aspx";
    }
}
