/*
 * Handles the user's own settings dialog by dispatching on the action request parameter. "show"
 * returns the notice-dialog flag and display counts as JSON. "submit" may change the password,
 * then saves the notice flag and display counts. "changeNoticeState" updates only the flag.
 * Settings live in the ASP.NET profile and each write is followed by Profile.Save. Password work
 * goes through the DPM API fetched for the session ID, using LogOnManager's user name.
 */
using System;
using System.Collections;
using System.Text;
using System.Web.SessionState;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    public class Management_User_Action_ChangePasswordAction : SSCPage, IRequiresSessionState
    {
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

        /// <summary>
        /// Static, so one logger and one page name are shared by every request to this page.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Management_User_Action_ChangePasswordAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // A missing action gives null, which falls to the default branch and only logs a
            // warning, leaving the response empty.
            switch (Request["action"])
            {
                case "show":
                    Initialize();
                    break;

                case "submit":
                    Execute();
                    break;

                case "changeNoticeState":
                    // The stored flag is the inverse of the posted state: "true" saves false, and
                    // any other value, including a missing one, saves true.
                    ChangeNoticeState("true".Equals(Request["state"]) ? false : true);
                    break;

                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void ChangeNoticeState(bool isShow)
        {
            logger.DebugFormat("Enter : {0} :: ChangeNoticeState", pageName);
            Profile.NoticeDialog = isShow;
            Profile.Save();
            logger.DebugFormat("Exit : {0} :: ChangeNoticeState", pageName);
        }

        /// <summary>
        /// Writes the current settings as JSON with showNoticeDialog and displaycounts;
        /// displaycounts is the profile's stored string, not a parsed array.
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0} :: Initialize", pageName);

            Hashtable table = new Hashtable();
            table.Add("showNoticeDialog", ShowNoticeDialog());
            table.Add("displaycounts", Profile.DisplayCounts);

            Response.Write(JsonSerializer.Instance.ToJson(table));

            logger.DebugFormat("Exit : {0} :: Initialize", pageName);
        }

        private bool ShowNoticeDialog()
        {
            logger.DebugFormat("Enter : {0} :: ShowNoticeDialog", pageName);
            bool notice = this.Profile.NoticeDialog;
            logger.DebugFormat("Exit : {0} :: ShowNoticeDialog", pageName);
            return notice;
        }

        private void Execute()
        {
            logger.DebugFormat("Enter : {0} :: Execute", pageName);

            // The password fields are read only when the checkbox posts exactly "change";
            // otherwise submit updates just the notice and display settings below.
            if ("change".Equals(Request["changepasswordcheckbox"]))
            {
                string oldpassword = Request["oldpassword"];
                string newpassword = Request["newpassword"];

                IAccountInfo user = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(LogOnManager.UserName);

                // The old password is matched by plain string equality against the stored
                // account's Password. A mismatch logs and throws, so the notice and display-count
                // settings below are not saved either.
                if (user.Password == oldpassword)
                {
                    // A new AccountInfo copies the stored account's authority, description, ID,
                    // built-in flag and name, and replaces only Password before being passed to
                    // UpdatePassword.
                    IAccountInfo newuser = new AccountInfo();
                    newuser.Authority = user.Authority;
                    newuser.Description = user.Description;
                    newuser.ID = user.ID;
                    newuser.IsBuiltinUser = user.IsBuiltinUser;
                    newuser.Password = newpassword;
                    newuser.UserName = user.UserName;

                    DpmAPIManager.GetAPI(Session.SessionID).Auth.UpdatePassword(newuser);
                }
                else
                {
                    logger.WarnFormat("{0} :: Execute fail to change password, old password is wrong.", pageName);
                    throw new InternalOperationException(Resources.Messages.Msg_Error_InvalidOldPassword);
                }
            }

            // Only the exact value "show" keeps the dialog enabled; an unchecked box posts nothing
            // and saves false.
            ChangeNoticeState("show".Equals(Request["shownoticecheckbox"]) ? true : false);

            // Skipped when displaycounts is missing or empty, so the profile and session keep
            // their previous counts.
            if (!String.IsNullOrEmpty(Request["displaycounts"]))
            {
                int[] intArray = DPMUtility.ConvertDisplayCountsStrToIntArray(Request["displaycounts"]);

                // Joins the parsed numbers with ", ": a converted array of 10, 20 and 50 is stored
                // as "10, 20, 50".
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < intArray.Length; i++)
                {
                    builder.Append(intArray[i]);
                    if (i != intArray.Length - 1)
                    {
                        builder.Append(", ");
                    }
                }

                Profile.DisplayCounts = builder.ToString();
                Profile.Save();
                // The parsed array is also stored in session under TableDisplayCounts, next to the
                // string form saved in the profile.
                Session["TableDisplayCounts"] = intArray;
            }

            logger.DebugFormat("Exit : {0} :: Execute", pageName);
        }
    }
}
