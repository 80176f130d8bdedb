/*
 * Handles login-related requests chosen by the action parameter: login, logout (also used for
 * timeout and delete), time-zone setup, and a forced re-login. Login calls the DPM Auth API with
 * the request's credentials and client address. On success it stores the account authority and
 * credential in LogOnManager and sets a non-persistent forms authentication cookie. The logon
 * status is always returned as JSON. A UserLogOned status also returns the host and logon time
 * from the returned logon info. LogOnAgain logs on with multi-logon off and then logs off this
 * account's entries in other sessions. Unknown actions are only logged.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Net; 
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using System.Web.Profile;
    using ASP; 
    using WebConsole.Dpm.Util;
    using WebConsole.Common.Serialize;
 
    using Caltetix.Dpm; 
    using Caltetix.Dpm.Model; 
    using log4net;
    using System.Collections.Generic;
    using WebConsole.Dpm.Business;
    using WebConsole.Common.Util;

    /// <summary>
    /// Title        : ウェブ画面処理（DPM）
    /// Program Name : LoginAction.aspx.cs
    /// Description  : Login Actionを実行する。
    /// </summary>
    public partial class Common_MainPage_Action_LoginAction : SSCPage, IRequiresSessionState
    {
        #region 共通変数
        // ログ
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Format of the logon time returned alongside the UserLogOned status.
        /// </summary>
        private static readonly string dateTimeFormat = @"yyyy/MM/dd HH:mm:ss";
        // 画面名
        private static readonly string pageName = typeof(Common_MainPage_Action_LoginAction).Name; 
        
        #endregion

        #region インスタンスメソッド
       
        #region protected メソッド

        /// <summary>
        /// Profileオブジェクトを取得する。
        /// </summary>
        protected new ASP.ProfileCommon Profile
        {
            get { return (ASP.ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// ApplicationInstanceオブジェクトを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// 画面を描画する。
        /// </summary>
        /// <param name="sender">呼出し側</param>
        /// <param name="e">画面のパラメータ</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            // A missing action falls to default, which logs "null" and writes no response.
            switch (Request["action"])
            {
                // ユーザ情報をチェック 
                case "login":
                    DPMLogin();
                    break;
                // Logout処理
                case "logout":
                case "timeout": 	
                case "delete": 	
                    DPMLogout();
                    break;
                // TimeZone信息初期化
                case "inittimezone":
                    InitTimeZone();
                    break;
                case "loginagain":
                    LogOnAgain();
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] ?? "null");
                    break;
            } 
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ログイン
        /// </summary>
        private void DPMLogin()
        {
            logger.DebugFormat("Enter : {0} :: DPMLogin", pageName);
            string userName = Request["username"];
            string password = Request["password"];
            IDpmManagerInfo activeDpmManager = DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer;
            if (activeDpmManager != null)
            {
                string serverIp = activeDpmManager.IP;
                int serverPort = activeDpmManager.Port;
            }
            IAccountInfo account = new AccountInfo();
            ILogOnUserInfo logOnUserInfo = new LogOnUserInfo();
            bool isEnabledMultiLogOn = false;
            try
            { 
                // Convert.ToBoolean accepts "true" or "false" in any case and returns false for a
                // missing (null) setting. Other text throws FormatException; that is logged and
                // multi-logon stays disabled.
                isEnabledMultiLogOn = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnabledMultiLogOn"]);
            }
            catch (System.Exception)
            {
                logger.Error("Convert EnabledMultiLogOn to bool failed!");
            }
            // The out parameters carry the account and the existing logon info, which the branches
            // below read according to the status.
            LogOnStatus logOnStatus = DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOn(userName, password, Request.UserHostAddress, isEnabledMultiLogOn, out account, out logOnUserInfo);
            Hashtable logOnStatusHashTable = new Hashtable();
            logOnStatusHashTable.Add("logonstatus", logOnStatus);
            // Only IsLogOned counts as a successful logon and sets the authority, credential and
            // cookie.
            if (logOnStatus == LogOnStatus.IsLogOned)
            {
                LogOnManager.AccountType = account.Authority;
                LogOnManager.UserCredential = new NetworkCredential
                {
                    UserName = Request["username"],
                    Password = Request["password"]
                };

                // false makes the forms authentication cookie a session cookie rather than a
                // persistent one.
                FormsAuthentication.SetAuthCookie(Request["username"], false);
            }
            else if (logOnStatus == LogOnStatus.UserLogOned)
            {
                // Adds the host address and the logon time, formatted by CommonUtility with
                // dateTimeFormat, from the returned logon info. No cookie is set on this path.
                logOnStatusHashTable.Add("hostname", logOnUserInfo.LogOnIP);
                logOnStatusHashTable.Add("logontime",CommonUtility.ConverteWebServerToClientDateTimeToString(logOnUserInfo.LogOnTime, dateTimeFormat));
            }
            // Written for every status, so the client always receives logonstatus.
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(logOnStatusHashTable));
            logger.DebugFormat("Exit : {0} :: DPMLogin", pageName);
        }

        /// <summary>
        /// ロググアウト
        /// </summary>
        private void DPMLogout()
        {
            logger.DebugFormat("Enter : {0} :: DPMLogout", pageName);
            // All logout-style actions share LogOnManager.DPMLogout; this page writes no response
            // for them.
            LogOnManager.DPMLogout();
            logger.DebugFormat("Exit : {0} :: DPMLogout", pageName);

        }

        /// <summary>
        /// Timezone Info Get
        /// </summary>
        private void InitTimeZone()
        {
            logger.DebugFormat("Enter : {0} :: InitTimeZone", pageName);
            string offsetValue = Request["offsetvalue"];
            // int.Parse throws ArgumentNullException when offsetvalue is missing and
            // FormatException when it is not an integer. On success the offset is stored in the
            // session as an int.
            int offset = int.Parse(offsetValue);
            System.Web.HttpContext.Current.Session["clientutcoffset"] = offset;

            logger.DebugFormat("Exit : {0} :: InitTimeZone", pageName);
        }

        /// <summary>
        /// Logs on with multi-logon off and accepts either IsLogOned or UserLogOned. It then sets
        /// the credential and auth cookie and reloads the account's authority. Finally, for each
        /// logged-on entry with this account id but a different session, it logs that session off,
        /// passes it to DuplicateLogOn, and calls LogOnAgain for this account and client address.
        /// No response body is written on any path.
        /// </summary>
        private void LogOnAgain()
        {
            logger.DebugFormat("Enter : {0} :: DuplicateUserLogOut", pageName);
            IAccountInfo logOnAccount;
            ILogOnUserInfo logOnUserInfo;
            LogOnStatus logOnStatus = DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOn(Request["username"], Request["password"], Request.UserHostAddress, false, out logOnAccount, out logOnUserInfo);
            // Any other status is logged as a warning and nothing is changed.
            if (logOnStatus != LogOnStatus.IsLogOned && logOnStatus != LogOnStatus.UserLogOned)
            {
                logger.WarnFormat("{0} :: DuplicateUserLogOut, log on status : {1}.", pageName, logOnStatus);
                logger.DebugFormat("Exit : {0} :: DuplicateUserLogOut", pageName);
                return;
            }
            LogOnManager.UserCredential = new NetworkCredential
            {
                UserName = Request["username"],
                Password = Request["password"]
            };
            FormsAuthentication.SetAuthCookie(Request["username"], false);
            IAccountInfo account = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(Request["username"]);
            if (account != null)
            {
                LogOnManager.AccountType = account.Authority;
            }
            IList<ILogOnUserInfo> loginUserList = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetLogOnUsers();
            if (account != null && loginUserList != null && loginUserList.Count > 0)
            {
                foreach (ILogOnUserInfo loginUserInfo in loginUserList)
                {
                    // Session ids are compared as strings; the current session's own entry is left
                    // alone.
                    if (account.ID.Equals(loginUserInfo.ID) && !Session.SessionID.Equals(loginUserInfo.Session.ToString()))
                    {
                        DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOff(loginUserInfo.Session.ToString());
                        DpmAPIManager.DuplicateLogOn(loginUserInfo.Session.ToString());
                        DpmAPIManager.GetAPI(Session.SessionID).Auth.LogOnAgain(account, Request.UserHostAddress);
                    }
                }
            }
            logger.DebugFormat("Exit : {0} :: DuplicateUserLogOut", pageName);
        }
        #endregion

        #endregion
    }
}
