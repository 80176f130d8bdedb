/*
 * Action codes and URLs for the batch execution-items page. Each operation has a show code and a
 * submit_ code formed by prefixing it, and the page has relative and ~/ URLs.
 */
namespace WebConsole.Dpm.Util
{
    public class BatchSetExecutionItemsAction : BaseAction
    {
        public const string DISPATCHSNR = "dispatchsnr";
        public const string POWERON = "poweron";
        public const string SHUTDOWN = "shutdown";
        public const string EXECUTESNR = "executesnr";
        public const string STOPSNR = "stopsnr";
        /// <summary>
        /// The misspelling is only in the constant name; the value is "autoupdatenotify", equal to
        /// ComputerGroupAction.AUTOUPATENOTIFY.
        /// </summary>
        public const string AUTOUPATENOTIFY = "autoupdatenotify";
        public const string SUBMIT_DISPATCHSNR = "submit_dispatchsnr";
        public const string SUBMIT_POWERON = "submit_poweron";
        public const string SUBMIT_SHUTDOWN = "submit_shutdown";
        public const string SUBMIT_EXECUTESNR = "submit_executesnr";
        public const string SUBMIT_STOPSNR = "submit_stopsnr";
        public const string SUBMIT_AUTOUPATENOTIFY = "submit_autoupdatenotify";
        public const string WEBURL = "Resource/Group/BatchSetExecutionItems.aspx";
        public const string ACTIONURL = "Resource/Group/Action/BatchSetExecutionItemsAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Group/Action/BatchSetExecutionItemsAction.aspx";
    }
}
