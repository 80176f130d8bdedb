/*
 * Holds the computer file copy page and action addresses, relative and app-rooted, and its submit,
 * init and upload command names.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class FileCopyAction : BaseAction
    {
        public const string SUBMIT_FILECOPY = "submit_FILECOPY";
        public const string INIT = "init";
        public const string UPLOAD = "upload";
        public const string WEBURL = "Resource/Computer/ComputerFileCopy.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerFileCopyAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ComputerFileCopyAction.aspx";
    }
}
