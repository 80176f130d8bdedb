/*
 * Checks a password re-entered in the browser against the account of the user logged on in this
 * session, then answers with a small JSON object. Only the "submit" action runs the check. A null,
 * missing or unknown action matches no case, reaches default and goes straight to the reply.
 */
using System;
using System.Collections;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_GuardParameterAction_CheckGuardParameterAction : Util.SSCPage
    {
        /// <summary>
        /// メッセージログ
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// このページの名前を取得する
        /// </summary>
        private static readonly string pageName = typeof(Common_GuardParameterAction_CheckGuardParameterAction).Name;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #region プロパティ
        #endregion

        #region ページイベント
        /// <summary>
        /// ページロード時の処理を表現します。
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", pageName);
            string action = Request["action"];
            switch (action)
            {
                case "submit":
                    string password = Request["password"];

                    // Looks the account up with the session's own user name and stored credential,
                    // so the comparison is always against the current user, never against a name
                    // posted by the browser.
                    IAccountInfo ai = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(LogOnManager.UserName, LogOnManager.UserCredential.Password, Session.SessionID);

                    if (ai.Password != password)
                    {
                        // A mismatch throws with message code 7909, so the Response.Write below is
                        // skipped and nothing is logged on exit.
                        throw new InternalOperationException(DpmWebErrorCode.ERR_INCORRECTPW);
                    }
                    break;
                default:
                    break;
            }
            // Reached on a match or on any non-submit action; the reply always holds the same
            // fixed key and value.
            Hashtable actionParams = new Hashtable();
            actionParams.Add("password", "password");
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(actionParams));
            logger.InfoFormat("Exit : {0}.Page_Load", pageName);
        }
        #endregion
    }
}
