/*
 * Holds the computer file upload page and action addresses and its command names; UPLOAD here is
 * "fileupload", not the "upload" that FileCopyAction's UPLOAD carries.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class FileUpLoadAction : BaseAction
    {
        public const string SUBMIT_FILEUPLOAD = "SUBMIT_FILEUPLOAD";
        public const string INIT = "init";
        public const string UPLOAD = "fileupload";
        public const string WEBURL = "Resource/Computer/ComputerFileUpLoad.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerFileUpLoadAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ComputerFileUpLoadAction.aspx";
    }
}
