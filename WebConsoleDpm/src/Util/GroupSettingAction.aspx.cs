/*
 * Action codes and URLs for the group setting page. Add, add-direct and edit each have a matching
 * submit_ code, and VIRTUAL_ACTIONURL is the ~/ form of ACTIONURL.
 */
namespace WebConsole.Dpm.Util
{
    public class GroupSettingAction : BaseAction
    {
        public const string ADDGROUP = "addgroup";
        public const string ADDDIRECTGROUP = "adddirectgroup";
        public const string EDITGROUP = "editgroup";
        public const string SUBMIT_ADDGROUP = "submit_addgroup";
        public const string SUBMIT_ADDDIRECTGROUP = "submit_adddirectgroup";
        public const string SUBMIT_EDITGROUP = "submit_editgroup";
        public const string WEBURL = "Resource/Group/GroupSetting.aspx";
        public const string ACTIONURL = "Resource/Group/Action/GroupSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Group/Action/GroupSettingAction.aspx";
    }
}
