/*
 * Authenticates console users against an LDAP directory, using settings loaded from an XML file,
 * and records each successful login in the LogOnUser table of the wrapped DpmLdapManager. The
 * constructor loads the configuration once. IsLogin then builds the path with CreateLdapPath,
 * binds with the supplied credentials, runs a trial check and, when asked, enforces a single login
 * before it registers the user. The last bound DirectoryEntry is kept in a field until Dispose
 * releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.DirectoryServices;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;


namespace WebConsole.Dpm.Business
{
    public class LdapManager : IDisposable
    {
        private const string LDAP = "LDAP://";
        /// <summary>
        /// Loads the configuration and holds the LogOnUser table, keyed by session id, that IsLogin
        /// reads and writes.
        /// </summary>
        private DpmLdapManager Ldap;
        private DpmLadpConfiguration dpmLdap;
        /// <summary>
        /// Replaced by each IsLogin call that reaches the bind; Dispose releases the one held last.
        /// </summary>
        private DirectoryEntry entry;

        public LdapManager(string xmlPath)
        {
            Ldap = new DpmLdapManager();

            dpmLdap = Ldap.GetConfigurationInfo(xmlPath);

        }

        public DpmLadpConfiguration DpmConfig
        {
            get
            {
                return dpmLdap;
            }
        }

        public DpmLdapManager Manager
        {
            get { return Ldap; }
        }

        public bool Enable
        {
            get { return dpmLdap.LdapManager.LDAP.General.Enable; }
        }

        public Caltetix.Dpm.Model.Authoritykind AccountAuthentication
        {
            get
            {
                // Maps the configured number to an authority: 1 gives ReadOnly, 3 MonitorOperate
                // and 7 FullAccess. Any other value, such as 0 or 5, falls back to ReadOnly rather
                // than failing. The value is read again on every access.
                int i = dpmLdap.LdapManager.LDAP.General.AccountAuthentication;

                switch (i)
                {
                    case 1:   return Authoritykind.ReadOnly;
                    case 3:   return Authoritykind.MonitorOperate;
                    case 7:   return Authoritykind.FullAccess;
                    default:  return Authoritykind.ReadOnly;
                }
            }
        }

        /// <summary>
        /// The one COM error code treated as a server connection error is thrown as
        /// OperationException, and any other bind failure returns FailedPassword. AlreadyLogOn is
        /// returned, with loggedOnUserInfo set, when single login is required and the user is
        /// already logged on through LDAP in another session. Otherwise a new entry is recorded and
        /// Success is returned.
        /// </summary>
        public LogOnStatus IsLogin(string userName, string userPassWord, string Clientip, string sessionId, bool multiLogOn, ref ILogOnUserInfo loggedOnUserInfo)
        {
            string ldapPath = string.Empty;
            string domainAndUsername = string.Empty;
            string pswd = string.Empty;
            AuthenticationTypes at = AuthenticationTypes.FastBind;
            string serveripe = string.Empty;

            DpmLog.Trace.Debug("IN: LdapManager.IsLogin");

            try
            {
                ldapPath = CreateLdapPath(dpmLdap);
                // The pattern's {0} takes the user name, e.g. "uid={0},ou=people" with "alice"
                // gives "uid=alice,ou=people".
                domainAndUsername = string.Format(dpmLdap.LdapManager.LDAP.Connection.UserDnPattern, userName);
                pswd = userPassWord;
                // Only type "0" switches to Secure authentication; "1" and any other value keep
                // FastBind, and only "0" and "1" set a server name for the error message.
                if (dpmLdap.LdapManager.LDAP.Connection.LDAPType == "0")
                {
                    at = AuthenticationTypes.Secure;
                    serveripe = "Windows Active Directory";
                }
                else if (dpmLdap.LdapManager.LDAP.Connection.LDAPType == "1")
                {
                    serveripe = "OpenLDAP";
                }

                entry = new DirectoryEntry(ldapPath, domainAndUsername, pswd, at);

                DpmLog.Trace.Debug("UserDnPattern=" + ldapPath + ",server=" + serveripe);
                // DirectoryEntry binds lazily, so reading NativeObject forces the bind here and
                // makes bad credentials or an unreachable server raise inside this try block.
                object obj = entry.NativeObject;

            }
            catch (Exception E)
            {
                // Only this COM error code becomes a server connection error naming the server
                // type; every other failure, including wrong credentials, is reported as a failed
                // password.
                if (E is System.Runtime.InteropServices.COMException
                    && (E as System.Runtime.InteropServices.COMException).ErrorCode == -2147016646)
                {
                    string errorMessage = string.Format(ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_LDAPSERVER_CON), serveripe);
                    DpmLog.Trace.Error(errorMessage);
                    throw new OperationException(DpmWebErrorCode.ERR_LDAPSERVER_CON, errorMessage);
                }
                else
                {
                    DpmLog.Trace.Error(E.Message);
                    return LogOnStatus.FailedPassword;
                }
            }

            // The trial check runs for trial editions and for any configured authority other than
            // FullAccess; a result of -2 aborts the login even though the bind succeeded.
            if (ProductManager.Instance.ManifestInfo.IsTrialEdtion() || AccountAuthentication != Authoritykind.FullAccess)
            {
                if (DpmAPIManager.GetAPI(sessionId).CheckTrial() == -2)
                {
                    throw new InternalOperationException(7908);
                }
            }

            // With multiple logins disallowed, an existing LDAP login under the same user name in
            // another session wins: this session's API context is set to that user and no entry is
            // added. The name comparison is case-sensitive.
            if (multiLogOn == false)
            {
                IList<ILogOnUserInfo> loginlist = Ldap.LogOnUser.Values.ToList();
                if (loginlist != null && loginlist.Count > 0)
                {
                    foreach (ILogOnUserInfo logonuser in loginlist)
                    {
                        if (userName.Equals(logonuser.UserName) && !logonuser.Session.ToString().Equals(sessionId) && logonuser.IsLdap)
                        {
                            loggedOnUserInfo = logonuser;
                            DpmLog.Trace.Debug("Exit: AuthManager.LogOn");
                            DpmAPIManager.GetAPI(sessionId).Auth.SetApiContext(loggedOnUserInfo);
                            return LogOnStatus.AlreadyLogOn;
                        }
                    }
                }
            }

            ILogOnUserInfo loginuser = new LogOnUserInfo();
            loginuser.LogOnIP = Clientip;
            loginuser.ID = "";
            loginuser.UserName = userName;
            loginuser.LogOnTime = DateTime.Now;
            loginuser.Session = sessionId;
            loginuser.IsLdap = true;
            loginuser.UserPwd = userPassWord;
            loginuser.Authority = AccountAuthentication;
            // Entries are keyed by session id; removing first lets the same session log in again,
            // so Add never meets an existing key.
            string sid = loginuser.Session.ToString();
            if (Ldap.LogOnUser.ContainsKey(sid))
            {
                Ldap.LogOnUser.Remove(sid);
            }

            Ldap.LogOnUser.Add(sid, loginuser);
            DpmAPIManager.GetAPI(sessionId).Auth.SetApiContext(loginuser);

            DpmLog.Trace.Debug("Exit: AuthManager.LogOn");
            return LogOnStatus.Success;
        }

        private string CreateLdapPath(DpmLadpConfiguration dpmladp)
        {
            StringBuilder sb = new StringBuilder();

            DpmLog.Trace.Debug("IN: LdapManager.CreateLdapPath");

            if (dpmladp.LdapManager.LDAP.Connection.Host.IndexOf(LDAP, 0, dpmladp.LdapManager.LDAP.Connection.Host.Length) == -1)
            {
                sb.Append(LDAP);
            }

            sb.Append(dpmladp.LdapManager.LDAP.Connection.Host);
            if (!string.IsNullOrEmpty(dpmladp.LdapManager.LDAP.Connection.Port))
            {
                sb.Append(":");
                sb.Append(dpmladp.LdapManager.LDAP.Connection.Port);
                
            }

            DpmLog.Trace.Debug("Exit: LdapManager.CreateLdapPath");
            return sb.ToString();
        }

        /// <summary>
        /// After this call the properties and IsLogin would dereference null fields, so the
        /// instance must not be used again.
        /// </summary>
        public void Dispose()
        {
            Ldap = null;
            dpmLdap = null;

            if (entry != null)
            {
                entry.Dispose();
            }

            entry = null;
        }

    }
}
