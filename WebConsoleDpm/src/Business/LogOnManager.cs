/*
 * Keeps the signed-in user's NetworkCredential and Authoritykind in the ASP.NET session under
 * fixed keys and derives display values from them. UserName reads the stored credential.
 * UserAccountTypeName asks the API instance for the current session for the account, and uses the
 * session's stored kind when that call fails. DPMLogout closes that API instance, clears the
 * session, ends forms authentication and answers with JSON carrying the login URL. All members are
 * static and read HttpContext.Current, so they only work during a request.
 */
using System;
using System.Web;
using System.Web.Security;
using Caltetix.Dpm;
using Spring.Context;
using Spring.Context.Support;
using System.Net;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using System.Collections;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// The log-on manager 
    /// </summary>
    public class LogOnManager
    {
        private static log4net.ILog logger = DpmLog.WebConsole;

        // for log
        private static readonly string pageName = (typeof(LogOnManager)).Name;
        /// <summary>
        /// Gets the user credential.
        /// </summary>
        /// <value>The user credential.</value>
        public static NetworkCredential UserCredential
        {
            get
            {
                try
                {
                    // The cast is inside the try. A missing session or a stored value of another
                    // type is logged and gives null, while an absent key gives null without any
                    // log entry.
                    return (NetworkCredential)HttpContext.Current.Session["DPMLoginCredential"];

                }
                catch
                {
                    logger.WarnFormat("{0}, Get UserCredential error.", pageName);
                    return null;
                }

            }
            set
            {
                // The setter has no guard and throws when no session is available.
                HttpContext.Current.Session["DPMLoginCredential"] = value;
            }
        }

        /// <summary>
        /// Gets the type of the account.
        /// </summary>
        /// <value>The type of the account.</value>
        public static Authoritykind AccountType
        {
            get
            {
                try
                {
                    // An absent key makes the unboxing cast throw, so the getter logs a warning
                    // and returns the enum's zero value.
                    return (Authoritykind)HttpContext.Current.Session["SSCLoginUserType"];

                }
                catch
                {
                    logger.WarnFormat("{0}, Get AccountType error.", pageName);
                    return 0;
                }

            }
            set
            {
                HttpContext.Current.Session["SSCLoginUserType"] = value;
            }
        }

        /// <summary>
        /// Gets the name of the user account type.
        /// </summary>
        /// <value>The name of the user account type.</value>
        public static string UserAccountTypeName
        {
            get
            {
                string userType = string.Empty;
                try
                {
                    // Calls the API on every read, passing the stored user name and password. With
                    // no credential, reading Password throws and control moves to the
                    // session-based fallback.
                    IAccountInfo account = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Auth.GetAccount(UserName, UserCredential.Password, HttpContext.Current.Session.SessionID);
                    // A built-in account is labelled as built-in whatever its authority.
                    if (account.IsBuiltinUser)
                    {
                        userType = Resources.Messages.Text_User_Builtin;
                    }
                    else
                    {
                        // An authority other than these three leaves userType empty, so the
                        // property returns an empty string.
                        switch (account.Authority)
                        {
                            // Administrator
                            case Authoritykind.Admin:
                                userType = Resources.Messages.Text_User_Administrator;
                                break;
                            // Power User
                            case Authoritykind.PowerUser:
                                userType = Resources.Messages.Text_User_PowerUser;
                                break;
                            // User
                            case Authoritykind.User:                            
                                userType = Resources.Messages.Text_User_User; 
                                break;
                        }
                    }
                }
                catch
                {
                    logger.WarnFormat("{0}, Get UserAccountTypeName error.", pageName);
                    // The fallback uses the kind stored at sign-in, so the label still appears
                    // when the API call fails.
                    switch (AccountType)
                    {
                        // Administrator
                        case Authoritykind.Admin:
                            userType = Resources.Messages.Text_User_Administrator;
                            break;
                        // Power User
                        case Authoritykind.PowerUser:
                            userType = Resources.Messages.Text_User_PowerUser;
                            break;
                        // User
                        case Authoritykind.User:
                            userType = Resources.Messages.Text_User_User;
                            break;
                        default:
                            userType = string.Empty;
                            break;
                    }
                }
                // For example, Admin produces the administrator text wrapped in parentheses. An
                // empty label produces an empty string, not "()".
                if (!string.IsNullOrEmpty(userType))
                {
                    return string.Format("({0})", userType);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public static string UserName
        {
            get
            {
                // Reads the session twice. Each read goes through the guarded getter, so an empty
                // string comes back when no credential is stored.
                if (UserCredential != null)
                {
                    return UserCredential.UserName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Clears the session.
        /// </summary>
        private static void ClearSession()
        {
            // Clear session
            if (HttpContext.Current.Session == null)
            {
                return;
            }
            HttpContext.Current.Session.Clear();

        }

        /// <summary>
        /// Dpms the logout.
        /// </summary>
        public static void DPMLogout()
        {
            logger.DebugFormat("Enter : {0} :: DPMLogout", pageName);
            // Clear session
            if (HttpContext.Current.Session != null)
            {
                // UnInitialize DPM API
                if (!String.IsNullOrEmpty(HttpContext.Current.Session.SessionID))
                {
                    // Releases the API instance tied to this session ID before the session data is
                    // cleared.
                    DpmAPIManager.CloseAPI(HttpContext.Current.Session.SessionID);
                }
                HttpContext.Current.Session.Clear();
            }

            // Removes the forms-authentication ticket, so the next request is no longer signed in.
            FormsAuthentication.SignOut();
            // The client receives status 500 with a JSON body whose loginUrl holds the configured
            // forms login page.
            HttpContext.Current.Response.StatusCode = 500;
            Hashtable result = new Hashtable();
            result.Add("loginUrl",FormsAuthentication.LoginUrl);
            HttpContext.Current.Response.Write(JsonSerializer.Instance.ToJson(result));
            logger.DebugFormat("Exit : {0} :: DPMLogout", pageName);
            // Response.End raises ThreadAbortException to stop the request, so code placed after a
            // DPMLogout call does not run.
            HttpContext.Current.Response.End();
        }
    }
}
