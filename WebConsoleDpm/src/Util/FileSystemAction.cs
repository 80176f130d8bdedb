/*
 * Holds the computer file system page and action addresses and the command names posted to the
 * action page: init, download, deletefile, executefile and refreshafterdelete.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class FileSystemAction : BaseAction
    {
        public const string INIT = "init";
        public const string DOWNLOAD = "download";
        public const string DELETEFILE = "deletefile";
        public const string EXECTUEFILE = "executefile";

        public const string REFRESHAFTERDELETEFILE = "refreshafterdelete";

        public const string WEBURL = "Resource/Computer/ComputerFileSystem.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerFileSystemAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ComputerFileSystemAction.aspx";
    }
}
