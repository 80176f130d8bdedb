/*
 * Wires the web application's lifecycle into the DPM backend. At start it records config file
 * paths, builds the Spring context, stores it in application state under "AppContext", and
 * configures DpmAPIManager, which Application_End and Session_End later close. Per session,
 * Session_Start registers JSOX context entries keyed by session ID, PreRequestHandlerExecute binds
 * them to the request thread, and Session_End removes them. On each request a forms-authentication
 * cookie becomes a role-bearing principal, and on Ajax calls a missing or expired ticket raises
 * UnauthorizedAccessException. Application_Error turns other unhandled exceptions into a JSON
 * error list, which Ajax callers receive directly and other callers carry to a 500 page.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using Caltetix.Dpm;
using Caltetix.Dpm.Remoting.CommonService;
using Spring.Context;
using Spring.Context.Support;
using log4net;
using log4net.Config;
using WebConsole.Common.Globalization;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Common.Logging;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Net.Sockets;

namespace ASP
{
    /// <summary>
    /// Summary description for global_asax
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
        /// <summary>
        /// Instance field shared by all handlers of this application object; every lifecycle step
        /// logs through it.
        /// </summary>
        private ILog logger = DpmLog.WebConsole;
        protected void Application_Start(object sender, EventArgs e)
        {
            // 設定ファイル格納パス
            // 「~」が使用できないため「Server.MapPath」を使用する
            ConfigFilePath configFilePath = new ConfigFilePath();
            // CustomConfigManager receives these four resolved paths before any other start-up
            // step, so later code that reads customization, validator or menu settings finds them
            // already set.
            configFilePath.CustomConfigFilePath = Server.MapPath(ConfigurationManager.AppSettings["CustomizationConfig"]);
            configFilePath.ObjectValidatorConfigFilePath = Server.MapPath(ConfigurationManager.AppSettings["ObjectValidatorConfig"]);
            configFilePath.PageValidatorConfigFilePath = Server.MapPath(ConfigurationManager.AppSettings["PageValidatorConfig"]);
            configFilePath.MenuConfigFilePath = Server.MapPath(ConfigurationManager.AppSettings["MenuConfig"]);
            CustomConfigManager.Instance.SetConfigFilePath(configFilePath);

            //配置信息加载
            string strConfigFile = ConfigurationManager.AppSettings["Configuration"];

            // The context built here is stored as "AppContext" and looked up by that name
            // elsewhere, for example by DPMTreeUtil to resolve tree node resources.
            IApplicationContext ctx = new XmlApplicationContext(strConfigFile);
            Application.Add("AppContext", ctx);

            // 讀取ini檔(保留、未使用)
            string dpmIniFile = Server.MapPath(ConfigurationManager.AppSettings["dpm-config-file"]);
            // Only the resolved path is stored; nothing in this method opens or reads the file.
            Application.Add("DpmIniFile", dpmIniFile);

            // Configure WebAPI 客户端
            DpmAPIManager.Configure(new DpmRepository()
            {
                LogFilePath = Server.MapPath(ConfigurationManager.AppSettings["log4net-config-file"]),
                ManagerDbFilePath = Server.MapPath(ConfigurationManager.AppSettings["ManagerDb"]),
                UserDbFilePath = Server.MapPath(ConfigurationManager.AppSettings["UserDb"]),
                ManifestFilePath = Server.MapPath(ConfigurationManager.AppSettings["Manifest"])
            });
            // Whatever happens, "Extend.Script.Lib" ends up in application state, either as the
            // configured value or as an empty string, so readers never meet a missing key.
            try
            {
                // Extend javascript
                string strScriptLib = ConfigurationManager.AppSettings["Extend.Script.Lib"];
                if (string.IsNullOrEmpty(strScriptLib))
                {
                    Application.Add("Extend.Script.Lib", string.Empty);
                }
                else
                {
                    Application.Add("Extend.Script.Lib", strScriptLib);
                }
            }
            catch
            {
                Application.Add("Extend.Script.Lib", string.Empty);
            }
        }

        /// <summary>
        /// Runs once at shutdown and closes the API connections of every session at once, whereas
        /// Session_End closes only its own session's connection.
        /// </summary>
        protected void Application_End(object sender, EventArgs e)
        {
            logger.Info("Application_End.");
            // 監視クライアントのポーリングを終了させるためコネクション情報を削除
            DpmAPIManager.CloseAllAPI();
        }

        /// <summary>
        /// Handles any exception that escapes a request. Thread aborts are dropped, and an
        /// UnauthorizedAccessException logs the user out. Anything else is converted to an
        /// SSCException, pushed onto the shared SSCExceptionHandler and written out by
        /// ExitSSCExceptionByJson. If that path itself throws, the response is cleared and ended
        /// with status 401.
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : Application_Error");
            // カスタムエラー処理
            Exception e1 = Server.GetLastError();

            // Response.End and Response.Redirect with endResponse true abort the thread, so this
            // exception is normal flow and is cleared without any report.
            if (e1 is System.Threading.ThreadAbortException)
            {
                Server.ClearError();
                return;
            }

            // 权限不符（被踢出登录）
            if (e1 is System.UnauthorizedAccessException)
            {
                // FormsAuthentication_OnAuthenticate throws this exception for Ajax requests that
                // lack a valid ticket; this branch ends the DPM session and writes no error body.
                LogOnManager.DPMLogout(); // 踢出客户端
                Server.ClearError();
                logger.DebugFormat("Exit : Application_Error because UnauthorizedAccessException");
                return;
            }

            SSCException ex = null;
            // GetLastError can return null; a new, empty SSCException is then reported, so the
            // JSON path still runs.
            if (e1 == null)
            {
                ex = new SSCException();
            }
            else
            {
                ex = DPMUtility.ConvertToClientException(e1);
            }

            // Clearing the error keeps ASP.NET's own error page from replacing the response that
            // ExitSSCExceptionByJson writes.
            try
            {
                SSCExceptionHandler.Instance.Push(ex);
                Server.ClearError();//fix the IIS challenge issue.

                ExitSSCExceptionByJson();
            }
            catch
            {
                // Reached when pushing or writing the JSON error throws; the client then gets an
                // empty 401 response instead of an error body.
                Response.StatusCode = 401;
                Server.ClearError();

                Response.Clear();
                logger.DebugFormat("Exit : Application_Error because StatusCode 401.");
                Response.End();
            }
            
        }

        /// <summary>
        /// SSCException をクリアし、JSON様式に変換してエラーメッセージを出力する
        /// </summary>
        protected void ExitSSCExceptionByJson()
        {
            // Only the first element of the handler's array is reported; any later entries are
            // discarded by the Clear call below.
            SSCException[] pushSSCExceptions = SSCExceptionHandler.Instance.ToArray();
            List<SSCException> filteredException = new List<SSCException>();
            // Worked case: a first exception whose inner exception says "timeout" and whose
            // DpmErrorCode is "12" gives three entries. These are the exception itself, a new
            // SSCException carrying "timeout", and one formatted from "12" with
            // Text_ErrorCodeFormat.
            if (pushSSCExceptions != null && pushSSCExceptions.Length > 0)
            {
                filteredException.Add(pushSSCExceptions[0]);
                if (pushSSCExceptions[0].InnerException != null)
                {
                    filteredException.Add(new SSCException(pushSSCExceptions[0].InnerException.Message));
                }

                // 添加DPMError代码的判定,只在DpmErrorCode!=0 && DpmErrorCode!=7890的场合显示当不为空。
                if (!string.IsNullOrEmpty(pushSSCExceptions[0].DpmErrorCode))
                {
                    // The comparison is between strings, so only the exact texts "0" and "7890"
                    // are skipped; "00" or " 0" would still add an error-code entry.
                    int num = 0;
                    if (!num.ToString().Equals(pushSSCExceptions[0].DpmErrorCode))
                    {
                        int numNa = 7890;
                        if (!numNa.ToString().Equals(pushSSCExceptions[0].DpmErrorCode))
                        {
                            filteredException.Add(new SSCException(string.Format(Resources.Messages.Text_ErrorCodeFormat, pushSSCExceptions[0].DpmErrorCode)));
                        }
                    }
                }
            }
            // Emptying the handler keeps these exceptions from being reported again by a later
            // call.
            SSCExceptionHandler.Instance.Clear();

            // The status is 500 for both Ajax and redirected requests.
            Response.StatusCode = 500;
            string jsonErrorString = JsonSerializer.Instance.ToJson(filteredException);
            // For non-Ajax requests the JSON is kept in session under "ErrorMessageNotFromAjax" so
            // it survives the redirect to the 500 page.
            if (!CommonUtility.IsAjaxRequest())
            {
                Session["ErrorMessageNotFromAjax"] = jsonErrorString;
                logger.DebugFormat("Exit : Application_Error becasue Redirect to 500 page.");
                Response.Redirect("~/Common/ErrorPage/500.aspx", true);
                return;
            }
            // Ajax callers receive the JSON array as the raw body of the 500 response.
            Response.Clear();
            Response.Write(jsonErrorString);
            logger.DebugFormat("Exit : Application_Error in ExitSSCExceptionByJson.");
            Response.End();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Runs once per new session; the session ID becomes the key under which the JSOX
            // values are stored.
            logger.InfoFormat("Session {0} Start", Session.SessionID);

            // The user entry starts empty and the remote machine comes from the client's host
            // name; Session_End removes all three entries through the same key.
            JSOXThreadContext.Add(Session.SessionID, "JSOX_USER", string.Empty);
            JSOXThreadContext.Add(Session.SessionID, "REMOTE_MACHINE", Request.UserHostName);
            JSOXThreadContext.Add(Session.SessionID, "REQUEST_TYPE", RequestType.Web); // 联调客制化项目用API
        }

        protected void Session_End(object sender, EventArgs e)
        {
            // The same session ID as in Session_Start is needed here, so that both the API
            // connection and the JSOX entries are released.
            logger.InfoFormat("Session {0} End.", Session.SessionID);

            // コネクション情報削除のために呼ぶ必要がある
            DpmAPIManager.CloseAPI(Session.SessionID);

            JSOXThreadContext.Remove(Session.SessionID);
            // Clearing after the removal discards any values the ending session still holds.
            Session.Clear();

        }

        /// <summary>
        /// Both request hooks only log the URL at debug level, marking the start and end of each
        /// request in the log.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            logger.DebugFormat("{0} Request start.", Request.Url);
        }

        protected void Application_EndRequest(object sender, EventArgs e)
        {
            logger.DebugFormat("{0} Request end.", Request.Url);
        }

        protected void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            logger.Debug("Application_PreRequestHandlerExecute start.");

            //ADD FOR MDC
            try
            {
                // Session is null for handlers that do not use session state; the
                // NullReferenceException is then swallowed, and the request runs without a session
                // value in the log context.
                log4net.MDC.Set("session", HttpContext.Current.Session.SessionID);
            }
            catch (System.NullReferenceException)
            {
            }

            // 為了取得Thread registry, 必須執行に掲げこと
            try
            {
                // This hook runs after session state is acquired, which the binding needs;
                // failures are ignored, so a request without a session still proceeds.
                JSOXThreadContext.BindToCurrentThread(Session.SessionID);
            }
            catch
            {
            }

            logger.Debug("Application_PreRequestHandlerExecute end.");
        }

        /// <summary>
        /// 認証要求はシステムに送る
        /// 権限はこの場合、二番目要求となっている
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
            // Runs on every request. With a readable forms ticket, its UserData is split on '|'
            // into roles, so "Admin|Operator" yields two roles and an empty UserData yields one
            // empty role. With no cookie, or if decryption fails or yields null, the request keeps
            // its anonymous user.
            String cookieName = System.Web.Security.FormsAuthentication.FormsCookieName;
            HttpCookie authCookie = Context.Request.Cookies[cookieName];
            if (authCookie == null)
                return;

            System.Web.Security.FormsAuthenticationTicket authTicket = null;
            try
            {
                authTicket = System.Web.Security.FormsAuthentication.Decrypt(authCookie.Value);
            }
            catch
            {
                return;
            }

            if (authTicket == null)
                return;

            String[] roles = authTicket.UserData.Split(new Char[] { '|' });

            System.Web.Security.FormsIdentity id = new System.Web.Security.FormsIdentity(authTicket);

            GenericPrincipal principal = new GenericPrincipal(id, roles);
            // Role checks later in the request, such as IsInRole, see the roles parsed from the
            // ticket.
            Context.User = principal;
        }

        // This is an example of how to handle the Authenticate event.
        public void FormsAuthentication_OnAuthenticate(Object sender, System.Web.Security.FormsAuthenticationEventArgs args)
        {
            // bFileUpload holds the IsAjaxRequest result; the checks below apply only to Ajax
            // requests, and only when cookies are supported.
            bool bFileUpload = CommonUtility.IsAjaxRequest();
            
            if (System.Web.Security.FormsAuthentication.CookiesSupported == true)
            {
                if (bFileUpload == true)
                {
                    string authloginPage = VirtualPathUtility.ToAbsolute("~/Login.aspx");
                    // Ajax calls with no referrer, or sent from the login page itself, pass
                    // without a ticket check; the page paths are compared case-insensitively.
                    if (System.Web.HttpContext.Current.Request.UrlReferrer == null ||
                        authloginPage.ToLower().Equals(System.Web.HttpContext.Current.Request.UrlReferrer.LocalPath.ToLower()))
                    {
                        return;
                    }

                    // A missing or empty cookie, an undecryptable cookie, or a null or expired
                    // ticket all end in UnauthorizedAccessException, which Application_Error
                    // answers by logging the user out.
                    HttpCookie authCookie = Context.Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName];
                    if (authCookie == null || string.IsNullOrEmpty(authCookie.Value))
                    {
                        throw new UnauthorizedAccessException();
                    }
                    System.Web.Security.FormsAuthenticationTicket decryptTicket = null;
                    try
                    {
                        decryptTicket = System.Web.Security.FormsAuthentication.Decrypt(authCookie.Value);
                    }
                    catch (Exception)
                    {
                        throw new UnauthorizedAccessException();
                    }

                    if (decryptTicket == null || decryptTicket.Expired)
                    {
                        throw new UnauthorizedAccessException();
                    }
                }
            }
        }
    }
}
