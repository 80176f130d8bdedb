/*
 * Handles the main page's logon actions, chosen by the action parameter: logging on against the
 * DPM account store with an LDAP fallback, logging off, storing the browser's UTC offset in the
 * session, and logging on again over another session of the same user. Page_Load first maps the
 * LDAP configuration path into xmlpath, which LdapLogin reads on every LDAP attempt. A successful
 * logon stores the posted user name and password in LogOnManager.UserCredential and issues a forms
 * authentication cookie. Rejections raise InternalOperationException with 7878, and a failed trial
 * check with 7908.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Web.SessionState;
    using log4net;
    using Caltetix.Dpm;
    using Caltetix.Dpm.Model;
    using WebConsole.Common.Serialize;
    using WebConsole.Common.Util;
    using WebConsole.Dpm.Business;
    using WebConsole.Dpm.Util;

	public class Common_MainPage_Action_LoginAction : SSCPage, IRequiresSessionState
	{
        private static log4net.ILog logger = DpmLog.WebConsole;

        private static readonly string dateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        private static readonly string pageName = typeof(Common_MainPage_Action_LoginAction).Name;

        private string xmlpath = string.Empty;

        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            // Mapped before dispatch because LdapLogin, reached from both the login and loginagain
            // paths, builds its LdapManager from this file.
            this.xmlpath = Server.MapPath(ConfigurationManager.AppSettings["dpm-ldap-config-file"]);
            switch (Request["action"])
            {
                case "login":
                    this.DPMLogin();
                    break;
                case "logout":
                case "delete":
                case "timeout":
                    this.DPMLogout();
                    break;
                case "inittimezone":
                    this.InitTimeZone();
                    break;
                case "loginagain":
                    this.LogOnAgain();
                    break;
                // Unknown or missing actions only log a warning; no reply is written.
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.",
                        Request["action"] == null ? "null" : Request["action"]);
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void DPMLogin()
        {
            logger.DebugFormat("Enter : {0} :: DPMLogin", pageName);
            string username = Request["username"];
            string password = Request["password"];
            IDpmManagerInfo curServer = DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer;
            string ip = string.Empty;
            string port = string.Empty;
            if (curServer != null)
            {
                ip = curServer.IP;
                port = curServer.Port.ToString();
            }

            IAccountInfo account = new AccountInfo();
            ILogOnUserInfo logOnUserInfo = new LogOnUserInfo();
            bool multilogon = false;
            try
            {
                // A missing setting gives false; a value that is not a boolean throws, is logged,
                // and also leaves multilogon false.
                multilogon = Convert.ToBoolean(ConfigurationManager.AppSettings["EnabledMultiLogOn"]);
            }
            catch (Exception)
            {
                logger.Error("Convert EnabledMultiLogOn to bool failed!");
            }

            LogOnStatus status = DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOn(
                username, password, Request.UserHostAddress, multilogon, ref account, ref logOnUserInfo);
            Authoritykind ak;
            // Only a plain Failed result tries LDAP; LdapLogin throws 7878 when LDAP is disabled
            // or also rejects the user, so when it returns its status is not Failed and the
            // authority it read replaces the Guest default.
            if (status == LogOnStatus.Failed)
            {
                ak = Authoritykind.Guest;
                status = this.LdapLogin(multilogon, ref logOnUserInfo, ref ak, status);
                account.Authority = ak;
            }

            Hashtable resultTable = new Hashtable();
            resultTable.Add("logonstatus", status);
            // The posted credentials are kept for the session; the guard-parameter check page
            // later reads UserCredential.Password back to fetch the account. The cookie is not
            // persistent.
            if (status == LogOnStatus.Success)
            {
                LogOnManager.AccountType = account.Authority;
                LogOnManager.UserCredential = new System.Net.NetworkCredential()
                {
                    UserName = Request["username"],
                    Password = Request["password"],
                };

                System.Web.Security.FormsAuthentication.SetAuthCookie(Request["username"], false);
            }
            else if (status == LogOnStatus.DuplicateLogon)
            {
                // For a duplicate logon the reply also carries where and when the other session
                // logged on, with the time converted for the client.
                resultTable.Add("hostname", logOnUserInfo.LogOnIP);
                resultTable.Add("logontime", CommonUtility.ConverteWebServerToClientDateTimeToString(logOnUserInfo.LogOnTime, dateTimeFormat));
            }

            Response.Write(JsonSerializer.Instance.ToJson(resultTable));
            logger.DebugFormat("Exit : {0} :: DPMLogin", pageName);
        }

        private void DPMLogout()
        {
            logger.DebugFormat("Enter : {0} :: DPMLogout", pageName);
            LogOnManager.DPMLogout();
            logger.DebugFormat("Exit : {0} :: DPMLogout", pageName);
        }

        private void InitTimeZone()
        {
            logger.DebugFormat("Enter : {0} :: InitTimeZone", pageName);
            string offsetvalue = Request["offsetvalue"];
            // int.Parse throws on a missing or non-numeric offset, so nothing is stored in that
            // case.
            int timezoneoffset = int.Parse(offsetvalue);
            System.Web.HttpContext.Current.Session["clientutcoffset"] = timezoneoffset;
            logger.DebugFormat("Exit : {0} :: InitTimeZone", pageName);
        }

        private void LogOnAgain()
        {
            logger.DebugFormat("Enter : {0} :: DuplicateUserLogOut", pageName);
            IAccountInfo account = null;
            ILogOnUserInfo logOnUserInfo = new LogOnUserInfo();
            Authoritykind ak = Authoritykind.Guest;
            bool passwordVerified = false;
            // Fetched before the try block so both the DPM path and the LDAP path in the catch can
            // scan the other sessions.
            IList<ILogOnUserInfo> loggedOnUserInfos = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetLogOnUsers();
            try
            {
                // Any exception here, including from the account lookup or from Equals on a null
                // account or password, sends control to the catch block, which treats the user as
                // an LDAP user.
                account = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(Request["username"]);
                passwordVerified = Request["password"].Equals(account.Password);
                // When the stored password differs, a password matching another live session of
                // the same user still verifies: the first such session is logged off and flagged
                // as a duplicate, and its info is kept.
                if (!passwordVerified && account != null && loggedOnUserInfos != null
                    && loggedOnUserInfos.Count > 0)
                {
                    foreach (ILogOnUserInfo info in loggedOnUserInfos)
                    {
                        if (account.UserName.Equals(info.UserName) && !Session.SessionID.Equals(info.Session.ToString())
                            && Request["password"].Equals(info.UserPwd))
                        {
                            DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOff(info.Session.ToString());
                            DpmAPIManager.DuplicateLogOn(info.Session.ToString());
                            logOnUserInfo = info;
                            passwordVerified = true;
                            break;
                        }
                    }

                    // If that taken-over session was an LDAP logon, LDAP is asked again with
                    // multi-logon on; passing Success skips the enabled check in LdapLogin, and a
                    // Success result finishes here without the trial check or LogOnAgain below.
                    if (logOnUserInfo.IsLdap)
                    {
                        logOnUserInfo = new LogOnUserInfo();
                        LogOnStatus ls = this.LdapLogin(true, ref logOnUserInfo, ref ak, LogOnStatus.Success);
                        passwordVerified = true;
                        LogOnManager.AccountType = ak;
                        if (ls == LogOnStatus.Success)
                        {
                            this.SetLogOnCredential();
                            logger.DebugFormat("Exit : {0} :: DuplicateUserLogOut", pageName);
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The catch path logs off the first other session with this user name and matching
                // stored password that was an LDAP logon, then tries LDAP, which throws 7878 on
                // failure.
                if (loggedOnUserInfos != null && loggedOnUserInfos.Count > 0)
                {
                    foreach (ILogOnUserInfo info in loggedOnUserInfos)
                    {
                        if (Request["username"].Equals(info.UserName) && !Session.SessionID.Equals(info.Session.ToString())
                            && Request["password"].Equals(info.UserPwd) && info.IsLdap)
                        {
                            DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOff(info.Session.ToString());
                            DpmAPIManager.DuplicateLogOn(info.Session.ToString());
                            break;
                        }
                    }
                }

                LogOnStatus ls = this.LdapLogin(true, ref logOnUserInfo, ref ak, LogOnStatus.Success);
                passwordVerified = true;
                LogOnManager.AccountType = ak;
                if (ls == LogOnStatus.Success)
                {
                    this.SetLogOnCredential();
                    logger.DebugFormat("Exit : {0} :: DuplicateUserLogOut", pageName);
                    return;
                }
            }

            if (!passwordVerified)
            {
                // Reached when neither the stored password nor any other session's stored password
                // matched.
                throw new InternalOperationException(7878);
            }

            // The account's authority is applied after the credential is stored and decides,
            // together with the edition, whether the trial check below runs.
            this.SetLogOnCredential();
            LogOnManager.AccountType = account.Authority;
            // Trial editions and every non-DPM authority go through CheckTrial; a result of -2
            // aborts with 7908.
            if (ProductManager.Instance.ManifestInfo.IsTrialEdtion() || LogOnManager.AccountType != Authoritykind.DPM)
            {
                int status = DpmAPIManager.GetAPI(Session.SessionID).CheckTrial();
                if (status == -2)
                {
                    throw new InternalOperationException(7908);
                }
            }

            // Only the first other session holding the same account ID is logged off and flagged;
            // later matches are not touched here.
            foreach (ILogOnUserInfo info in loggedOnUserInfos)
            {
                if (account.ID.Equals(info.ID) && !Session.SessionID.Equals(info.Session.ToString()))
                {
                    DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOff(info.Session.ToString());
                    DpmAPIManager.DuplicateLogOn(info.Session.ToString());
                    logOnUserInfo = info;
                    break;
                }
            }

            // Passes the account and the client's address to the API's LogOnAgain for this
            // session.
            DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOnAgain(account, Request.UserHostAddress);
            logger.DebugFormat("Exit : {0} :: DuplicateUserLogOut", pageName);
        }

        /// <summary>
        /// Shared by the loginagain success paths; it keeps the same posted values and
        /// non-persistent cookie that DPMLogin sets on success.
        /// </summary>
        private void SetLogOnCredential()
        {
            LogOnManager.UserCredential = new System.Net.NetworkCredential()
            {
                UserName = Request["username"],
                Password = Request["password"],
            };

            System.Web.Security.FormsAuthentication.SetAuthCookie(Request["username"], false);
        }

        private LogOnStatus LdapLogin(bool multiLogOn, ref ILogOnUserInfo loggedOnUserInfo, ref Authoritykind authoritykind, LogOnStatus status = LogOnStatus.Failed)
        {
            logger.DebugFormat("Enter : {0} :: DuplicateUserLogOut", pageName);
            LdapManager manager = new LdapManager(this.xmlpath);
            // The enabled check applies only to a caller passing Failed, as DPMLogin does;
            // LogOnAgain passes Success and goes straight to IsLogin.
            if (status == LogOnStatus.Failed && !manager.Enable)
            {
                manager.Dispose();
                throw new InternalOperationException(7878);
            }

            LogOnStatus logOnStatus;
            // The manager is disposed on each way out: before rethrowing an IsLogin exception,
            // before the 7878 throw on Failed, and after reading the authority.
            try
            {
                logOnStatus = manager.IsLogin(
                    Request["username"], Request["password"], Request.UserHostAddress, Session.SessionID, multiLogOn, ref loggedOnUserInfo);
            }
            catch
            {
                manager.Dispose();
                throw;
            }
            if (logOnStatus == LogOnStatus.Failed)
            {
                manager.Dispose();
                throw new InternalOperationException(7878);
            }

            // The authority is written to the caller's variable only on a non-failed result;
            // otherwise the caller's value stays as it was.
            authoritykind = manager.AccountAuthentication;
            manager.Dispose();
            logger.DebugFormat("Exit : {0} :: DuplicateUserLogOut", pageName);
            return logOnStatus;
        }
    }
}
