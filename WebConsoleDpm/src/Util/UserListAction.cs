/*
 * Holds the user list page and action addresses and the getdeleteerrorusers command posted to that
 * action.
 */
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class UserListAction : BaseAction
    {
         public const string GETDELETEERRORUSERS = "getdeleteerrorusers";
         public const string WEBURL = "Management/User/UserList.aspx";
         public const string ACTIONURL = "Management/User/Action/UserListAction.aspx";
    }
}
