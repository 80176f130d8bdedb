/*
 * Action codes and URLs for the group list page; GETDELERRORGROUPS shares its value with the
 * scenario group action classes.
 */
namespace WebConsole.Dpm.Util
{
    public class GroupListAction : BaseAction
    {
        public const string DELETEGROUP = "deletegroup";
        public const string GETDELERRORGROUPS = "getdelerrorgroups";
        public const string WEBURL = "Resource/Group/GroupList.aspx";
        public const string ACTIONURL = "Resource/Group/Action/GroupListAction.aspx";
    }
}
