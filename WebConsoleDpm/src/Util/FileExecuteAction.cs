/*
 * Holds the computer file execute page and action addresses, relative and app-rooted, and its init
 * command name.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class FileExecuteAction : BaseAction
    {
        public const string INIT = "init";
        public const string WEBURL = "Resource/Computer/ComputerFileExecute.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerFileExecuteAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ComputerFileExecuteAction.aspx";
    }
}
