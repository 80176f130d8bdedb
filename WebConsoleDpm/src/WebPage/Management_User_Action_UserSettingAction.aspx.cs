/*
 * Serves the add-user and edit-user dialogs. The actions "add" and "edit" return the dialog's
 * starting data as JSON. "submit_add" and "submit_edit" write an account through the session's DPM
 * Auth API. CreateAuthorityComboBox builds the permission menu for both forms and limits a
 * built-in account to one preselected PowerUser entry. Both submit paths parse userpermission the
 * same way: an empty value becomes 0 cast to Authoritykind, and a non-integer raises
 * InvalidOperationError. Any other action value is only logged.
 */
using System;
using System.Collections;
using System.Web.SessionState;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    public class Management_User_Action_UserSettingAction : SSCPage, IRequiresSessionState
    {
        private static log4net.ILog logger;
        private static readonly string pageName;

        static Management_User_Action_UserSettingAction()
        {
            logger = DpmLog.WebConsole;
            pageName = typeof(Management_User_Action_UserSettingAction).Name;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            string action = Request["action"];

            switch (action)
            {
                // Both display actions share Initialize, which branches again on the same string.
                case "add":
                case "edit":
                    Initialize(action);
                    break;

                case "submit_add":
                    AddUser();
                    break;

                case "submit_edit":
                    EditUser();
                    break;

                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// action is non-null here because Page_Load passes only "add" or "edit".
        /// </summary>
        private void Initialize(string action)
        {
            logger.InfoFormat("Enter : {0} :: Initialize", pageName);

            Hashtable table = new Hashtable();
            string Title_UserSetting = string.Empty;

            if (action.Equals("add"))
            {
                Title_UserSetting = Resources.Message.DPM.Global.Title_AddUser;
                // For adding, the node path ends with the localized add-user title; for editing,
                // it ends with the posted username.
                table.Add("nodepath", DPMUtility.GetNodepath(Request["id"], Title_UserSetting, "javascript:return void(0);"));
                table.Add("userpermission", CreateAuthorityComboBox(null));
            }
            else if (action.Equals("edit"))
            {
                // The account is looked up by the posted username, and its fields fill the edit
                // form.
                IAccountInfo userinfo = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(Request["username"]);
                table.Add("userpermission", CreateAuthorityComboBox(userinfo));
                table.Add("username", userinfo.UserName);
                table.Add("description", userinfo.Description);
                table.Add("isbuiltinuser", userinfo.IsBuiltinUser);
                // The form gets a mask text from resources instead of the stored password.
                table.Add("password", Resources.Messages.Text_PWD_Mask);
                table.Add("nodepath", DPMUtility.GetNodepath(Request["id"], Request["username"], "javascript:return void(0);"));
            }

            Response.Write(JsonSerializer.Instance.ToJson(table));
            logger.InfoFormat("Exit : {0} :: Initialize", pageName);
        }

        private SSCMenu CreateAuthorityComboBox(IAccountInfo user)
        {
            logger.DebugFormat("Enter : {0} :: CreateAuthorityComboBox", pageName);

            SSCMenu menu = new SSCMenu();
            menu.id = "userpermission";

            // A built-in account gets a single PowerUser item with the built-in label. This
            // matches EditUser, which forces PowerUser for built-in accounts whatever is posted.
            if (user != null && user.IsBuiltinUser)
            {
                SSCMenuItem item = new SSCMenuItem();
                item.name = Resources.Messages.Text_User_Builtin;
                item.action = ((int)Authoritykind.PowerUser).ToString();
                item.selected = true;
                menu.Add(item);
            }
            else
            {
                SSCMenuItem item = new SSCMenuItem();
                item.name = Resources.Messages.Text_User_Administrator;
                item.action = ((int)Authoritykind.Administrator).ToString();
                // A null user, as on the add form, preselects Administrator. For an existing user,
                // only the entry matching its Authority is selected, or none if Authority is
                // another value.
                item.selected = user == null || user.Authority == Authoritykind.Administrator ? true : false;
                menu.Add(item);

                item = new SSCMenuItem();
                item.name = Resources.Messages.Text_User_PowerUser;
                item.action = ((int)Authoritykind.PowerUser).ToString();
                item.selected = user != null && user.Authority == Authoritykind.PowerUser ? true : false;
                menu.Add(item);

                item = new SSCMenuItem();
                item.name = Resources.Messages.Text_User_User;
                item.action = ((int)Authoritykind.User).ToString();
                item.selected = user != null && user.Authority == Authoritykind.User ? true : false;
                menu.Add(item);
            }

            logger.DebugFormat("Exit : {0} :: CreateAuthorityComboBox", pageName);
            return menu;
        }

        private void EditUser()
        {
            logger.InfoFormat("Enter : {0} :: editUser", pageName);
            IAccountInfo user = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(Request["username"]);
            // An empty or missing userpassword keeps the account's current password.
            if (!String.IsNullOrEmpty(Request["userpassword"]))
            {
                user.Password = Request["userpassword"];
            }
            // Description is always overwritten, so a missing userdescription sets it to null.
            user.Description = Request["userdescription"];

            if (user.IsBuiltinUser)
            {
                user.Authority = Authoritykind.PowerUser;
            }
            else
            {
                // 0 is the fallback when userpermission is empty and is cast to Authoritykind
                // below whether or not 0 is a defined member.
                int authority = 0;
                if (!String.IsNullOrEmpty(Request["userpermission"]))
                {
                    try
                    {
                        // Convert.ToInt32 throws FormatException for text such as "abc" and
                        // OverflowException beyond the Int32 range. Both are logged and replaced
                        // by InvalidOperationError. An in-range number such as "7" is cast without
                        // checking that it names a member.
                        authority = Convert.ToInt32(Request["userpermission"]);
                    }
                    catch (Exception ex)
                    {
                        DpmLog.WebConsole.Error(ex.Message);
                        throw InternalOperationException.InvalidOperationError;
                    }
                }
                user.Authority = (Authoritykind)authority;
            }

            DpmAPIManager.GetAPI(Session.SessionID).Auth.UpdateAccount(user);
            logger.InfoFormat("Exit : {0} :: editUser", pageName);
        }

        /// <summary>
        /// Builds a new account only from posted fields; a missing field leaves the matching
        /// property null.
        /// </summary>
        private void AddUser()
        {
            logger.InfoFormat("Enter : {0} :: AddUser", pageName);
            IAccountInfo user = new AccountInfo();
            user.UserName = Request["username"];
            user.Password = Request["userpassword"];
            user.Description = Request["userdescription"];
            int authority = 0;
            if (!String.IsNullOrEmpty(Request["userpermission"]))
            {
                try
                {
                    authority = Convert.ToInt32(Request["userpermission"]);
                }
                catch (Exception ex)
                {
                    DpmLog.WebConsole.Error(ex.Message);
                    throw InternalOperationException.InvalidOperationError;
                }
            }
            user.Authority = (Authoritykind)authority;
            // Each added account gets a fresh GUID string as its ID; the username is not checked
            // for duplicates here.
            user.ID = Guid.NewGuid().ToString();
            DpmAPIManager.GetAPI(Session.SessionID).Auth.AddAccount(user);
            logger.InfoFormat("Exit : {0} :: AddUser", pageName);
        }

        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
    }
}
