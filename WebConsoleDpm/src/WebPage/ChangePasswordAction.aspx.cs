/*
 * Serves a per-user preferences endpoint chosen by the "action" request field. "show" returns the
 * notice-dialog flag and the stored display counts as JSON. "submit" may change the password, then
 * saves the notice flag and display counts. "changeNoticeState" only flips the notice flag. Every
 * stored preference goes through Profile, and each change is followed by Profile.Save. In submit,
 * a password check that fails throws before any preference is saved.
 */
using System;
using System.Collections;
using System.Text;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using log4net;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_User_Action_ChangePasswordAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Management_User_Action_ChangePasswordAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);
            // An unknown or missing action only logs a warning, and nothing is written to the
            // response.
            switch (Request["action"])
            {
                case "show":
                    Initialize();
                    break;
                case "submit":
                    Execute();
                    break;
                case "changeNoticeState":
                    // The stored value is the inverse of the posted state: "true" stores false,
                    // and any other value, including a missing one, stores true.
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
            // The flag is persisted by the Save call that follows. Both the changeNoticeState
            // action and Execute reach this method.
            Profile.NoticeDialog = isShow;
            Profile.Save();
            logger.DebugFormat("Exit : {0} :: ChangeNoticeState", pageName);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0} :: Initialize", pageName);
            Hashtable dataSerializer = new Hashtable();
            // The JSON object has two keys, showNoticeDialog and displaycounts. displaycounts is
            // the profile string as stored, in the ", "-joined form that Execute writes.
            dataSerializer.Add("showNoticeDialog", ShowNoticeDialog());
            dataSerializer.Add("displaycounts", Profile.DisplayCounts);
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
            logger.DebugFormat("Exit : {0} :: Initialize", pageName);
        }

        private bool ShowNoticeDialog()
        {
            logger.DebugFormat("Enter : {0} :: ShowNoticeDialog", pageName);
            bool value = Profile.NoticeDialog;
            logger.DebugFormat("Exit : {0} :: ShowNoticeDialog", pageName);
            return value;
        }

        private void Execute()
        {
            logger.DebugFormat("Enter : {0} :: Execute", pageName);
            // The password is touched only when the checkbox posts exactly "change". Otherwise the
            // method goes straight to saving preferences.
            if ("change".Equals(Request["changepasswordcheckbox"]))
            {
                string oldpasswd = Request["oldpassword"];
                string newpasswd = Request["newpassword"];
                // The account is fetched with the logged-on user's own credentials, and its
                // Password is what the posted old password is compared against.
                IAccountInfo info = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(LogOnManager.UserName, LogOnManager.UserCredential.Password, Session.SessionID);
                // LDAP accounts are rejected before any comparison. The throw also skips the
                // preference saving below.
                if (info.IsLdap)
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_ACCOUNT_LDAP);
                }
                if (info.Password == oldpasswd)
                {
                    // A new AccountInfo is filled with the existing account's fields, with only
                    // the password replaced, and is then passed to UpdatePassword.
                    IAccountInfo newInfo = new AccountInfo();
                    newInfo.Authority = info.Authority;
                    newInfo.Description = info.Description;
                    newInfo.ID = info.ID;
                    newInfo.IsBuiltinUser = info.IsBuiltinUser;
                    newInfo.Password = newpasswd;
                    newInfo.UserName = info.UserName;
                    DpmAPIManager.GetAPI(Session.SessionID).Auth.UpdatePassword(newInfo);
                }
                else
                {
                    logger.WarnFormat("{0} :: Execute fail to change password, old password is wrong.", pageName);
                    throw new InternalOperationException(Resources.Messages.Msg_Error_InvalidOldPassword);
                }
            }
            // Any value other than "show", including an unchecked box that posts nothing, turns
            // the notice dialog off.
            ChangeNoticeState("show".Equals(Request["shownoticecheckbox"]) ? true : false);
            if (!string.IsNullOrEmpty(Request["displaycounts"]))
            {
                // The parsed counts are joined with ", " for the profile, so [10, 20, 50] becomes
                // "10, 20, 50". The int array itself goes into Session["TableDisplayCounts"]. An
                // empty field leaves both unchanged.
                int[] counts = DPMUtility.ConvertDisplayCountsStrToIntArray(Request["displaycounts"]);
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < counts.Length; i++)
                {
                    builder.Append(counts[i]);
                    if (i != counts.Length - 1)
                    {
                        builder.Append(", ");
                    }
                }
                Profile.DisplayCounts = builder.ToString();
                Profile.Save();
                Session["TableDisplayCounts"] = counts;
            }
            logger.DebugFormat("Exit : {0} :: Execute", pageName);
        }
    }
}
