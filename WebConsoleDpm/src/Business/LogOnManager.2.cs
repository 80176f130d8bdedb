/*
 * Keeps the logged-on user's state in the ASP.NET session: a NetworkCredential under one key and
 * an Authoritykind under another, both set and read through static properties. UserName is derived
 * from the stored credential. UserAccountTypeName uses that name to look the account up through
 * the API object for the current session ID, and falls back to the stored AccountType if the
 * lookup throws. DPMLogout closes that API object, clears the session, signs out and ends the
 * request with a JSON reply. Getters catch exceptions, log a warning and return a default.
 */
using System.Collections;
using System.Web.Security;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Service;
using Caltetix.Dpm;
using System.Web;
using log4net;
using WebConsole.Common;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using System.Net;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// ログオン情報の管理を行う静的クラスです。
    /// </summary>
    public class LogOnManager
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(LogOnManager).Name;

        /// <summary>
        /// DPMに渡すユーザ資格情報の取得設定を行います。
        /// </summary>
        /// <value>ユーザ資格情報</value>
        /// <returns>ユーザ資格情報</returns>
        public static NetworkCredential UserCredential
        {
            get 
            {
                try
                {                
                    // A missing key yields null here, since casting null to a reference type
                    // succeeds; the catch is reached when there is no current context or session.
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
                HttpContext.Current.Session["DPMLoginCredential"] = value;
            }
        }

        /// <summary>
        /// DPMに渡すユーザのアカウント種別
        /// </summary>
        /// <value></value>
        public static Authoritykind AccountType
        {
            get
            {
                try
                {
                    // Unboxing a missing (null) entry throws, so an unset account type falls to
                    // the catch and reads as 0.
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
        /// DPMに渡すユーザのアカウント種別名
        /// </summary>
        /// <value></value>
        public static string UserAccountTypeName
        {
            get
            {
                string accTypeStr = string.Empty;
                try
                {
                    // Any exception from this lookup, or a null accountInfo at the next line,
                    // sends control to the fallback below.
                    IAccountInfo accountInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Auth.GetAccount(UserName);
                    if (accountInfo.IsBuiltinUser)
                    {
                        accTypeStr = Resources.Messages.Text_User_Builtin;
                    }
                    else
                    {
                        // An Authority outside these three cases leaves the string empty, so the
                        // property returns an empty string.
                        switch (accountInfo.Authority)
                        {
                            case Authoritykind.AUTH_USER:
                                accTypeStr = Resources.Messages.Text_User_User;
                                break;
                            case Authoritykind.AUTH_NET_OPE:
                                accTypeStr = Resources.Messages.Text_User_PowerUser;
                                break;
                            case Authoritykind.AUTH_ADMIN:
                                accTypeStr = Resources.Messages.Text_User_Administrator;
                                break;
                        }
                    }
                }
                catch
                {
                    logger.WarnFormat("{0}, Get UserAccountTypeName error.", pageName);
                    // Falls back to the type stored at logon; AccountType itself returns 0 on
                    // error instead of throwing.
                    switch (AccountType)
                    {
                        case Authoritykind.AUTH_USER:
                            accTypeStr = Resources.Messages.Text_User_User;
                            break;
                        case Authoritykind.AUTH_NET_OPE:
                            accTypeStr = Resources.Messages.Text_User_PowerUser;
                            break;
                        case Authoritykind.AUTH_ADMIN:
                            accTypeStr = Resources.Messages.Text_User_Administrator;
                            break;
                        default:
                            accTypeStr = string.Empty;
                            break;
                    }
                }
                // Wraps a non-empty label in parentheses, e.g. an administrator gives "(" +
                // Text_User_Administrator + ")"; no label gives an empty string rather than "()".
                if (!string.IsNullOrEmpty(accTypeStr))
                {
                    return string.Format("({0})", accTypeStr);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// ログオンユーザーの名前
        /// </summary>
        /// <value>ログオンユーザーの名前</value>
        /// <returns>ログオンユーザーの名前</returns>
        public static string UserName
        {
            get 
            { 
                if (UserCredential != null)
                {
                    return UserCredential.UserName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// セッション消去
        /// </summary>
        private static void ClearSession()
        {
            if (HttpContext.Current.Session == null)
            {
                return;
            }

            HttpContext.Current.Session.Clear();
        }

        /// <summary>
        /// ログアウト処理を実行する。
        /// </summary>
        public static void DPMLogout()
        {
            logger.DebugFormat("Enter : {0} :: DPMLogout", pageName);

            if (HttpContext.Current.Session != null)
            {
                if (!string.IsNullOrEmpty(HttpContext.Current.Session.SessionID))
                {
                    // Closes the API object that the other members of this class look up by this
                    // session ID.
                    DpmAPIManager.CloseAPI(HttpContext.Current.Session.SessionID);
                }
                HttpContext.Current.Session.Clear();
            }

            FormsAuthentication.SignOut();

            // The reply is status 500 with a JSON object whose single loginUrl member holds the
            // forms-authentication login page URL.
            HttpContext.Current.Response.StatusCode = 500;
            Hashtable ht = new Hashtable();
            ht.Add("loginUrl", FormsAuthentication.LoginUrl);
            HttpContext.Current.Response.Write(JsonSerializer.Instance.ToJson(ht));
            
            // Logged before End because Response.End aborts the thread with ThreadAbortException,
            // so later statements here and in the caller do not run.
            logger.DebugFormat("Exit : {0} :: DPMLogout", pageName);

            HttpContext.Current.Response.End();
        }
    }
}
