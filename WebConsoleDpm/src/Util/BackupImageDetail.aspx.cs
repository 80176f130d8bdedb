/*
 * Relative page and action URLs for the backup image detail view.
 */
namespace WebConsole.Dpm.Util
{
    public class BackupImageDetailAction : BaseAction
    {
        public const string WEBURL = "Resource/View/BackupImageDetail.aspx";
        public const string ACTIONURL = "Resource/View/Action/BackupImageDetailAction.aspx";
    }
}
