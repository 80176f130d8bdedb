/*
 * Handles the web application's lifecycle events. Application_Start maps configuration paths from
 * appSettings, sets up CustomConfigManager, builds the Spring context and configures
 * DpmAPIManager; Application_End and Session_End close the DPM APIs again. For each session,
 * Session_Start registers JSOX context values keyed by session ID, and
 * Application_PreRequestHandlerExecute binds them to the request thread.
 * Application_AuthenticateRequest turns the forms cookie into a GenericPrincipal, while
 * FormsAuthentication_OnAuthenticate throws UnauthorizedAccessException for unauthenticated Ajax
 * calls. Application_Error logs the user out on that exception; otherwise it reports the error as
 * JSON or through the 500 page.
 */
using System;
using System.Web;
using System.Web.Security;
using log4net;
using WebConsole.Common.Util;
using WebConsole.Dpm;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using System.Security.Principal;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using System.Collections.Generic;
using Resources;
namespace ASP
{
	/// <summary>
	/// global.asax の概要の説明です
	/// </summary>
	public class global_asax : System.Web.HttpApplication
	{
        private static bool __initialized;

        /// <summary>
        /// ロガー
        /// </summary>
        private ILog logger = DpmLog.WebConsole;

		/// <summary>
		/// global.asax の新しいインスタンスを初期化します。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public global_asax()
		{
			if ((__initialized == false))
			{
				__initialized = true;
			}
		}
        /// <summary>
        /// sscshtml.Profile
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                // Casts Context.Profile directly, so any profile object that is not a
                // ProfileCommon makes this getter throw InvalidCastException.
                return ((ProfileCommon)(this.Context.Profile));
            }
        }
        /// <summary>
        /// アプリケーションのスタートアップで実行されるコードです
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Application_Start(object sender, EventArgs e)
        {
            ConfigFilePath path = new ConfigFilePath();

            // Each of these appSettings values is passed through Server.MapPath, so the settings
            // hold application-relative paths and the stored values are physical paths.
            path.CustomConfigFilePath = this.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["CustomizationConfig"]);
            path.ObjectValidatorConfigFilePath = this.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["ObjectValidatorConfig"]);
            path.PageValidatorConfigFilePath = this.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["PageValidatorConfig"]);
            path.MenuConfigFilePath = this.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["MenuConfig"]);

            // CustomConfigManager is a singleton, so the paths set here apply to the whole
            // application from startup on.
            CustomConfigManager.Instance.SetConfigFilePath(path);

            string springConfigPath = System.Configuration.ConfigurationManager.AppSettings["Configuration"];
            // Unlike the other settings, the Spring configuration path is used as given without
            // MapPath; the resulting context is kept in application state under "AppContext".
            Spring.Context.IApplicationContext ctx = new Spring.Context.Support.XmlApplicationContext(springConfigPath);
            this.Application.Add("AppContext", ctx);

            // マネージャ設定ファイルのパス取得
            string dpmIniFile = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["dpm-config-file"]);
            Application.Add("DpmIniFile", dpmIniFile);

            DpmRepository repository = new DpmRepository();
            // リポジトリ初期化
            repository.LogFilePath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["log4net-config-file"]);
            repository.ManagerDbFilePath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["ManagerDb"]);
            repository.UserDbFilePath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["UserDb"]);
            repository.ManifestFilePath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["Manifest"]);
            // DpmAPIManager is configured once here with the mapped log4net, manager DB, user DB
            // and manifest paths; the GetAPI, CloseAPI and CloseAllAPI calls elsewhere rely on
            // this configuration.
            DpmAPIManager.Configure(repository);

            // ExtendScriptのConfigにExtendScriptLibSource(js集合体)Path設定 
            try
            {
                string libSourceRootPath = System.Configuration.ConfigurationManager.AppSettings["Extend.Script.Lib"];
                // A missing or empty Extend.Script.Lib setting stores String.Empty, and the catch
                // below does the same on any exception, so readers of this key always get a
                // non-null string.
                if (String.IsNullOrEmpty(libSourceRootPath))
                {
                    Application.Add("Extend.Script.Lib", String.Empty);
                }
                else
                {
                    Application.Add("Extend.Script.Lib", libSourceRootPath);
                }
            }
            catch
            {
                Application.Add("Extend.Script.Lib", String.Empty);
         
            }
            

        }

        /// <summary>
        /// アプリケーションのシャットダウンで実行されるコードです
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Application_End(object sender, EventArgs e)
        {

            // Closes every DPM API instance, including those that Session_End never closed.
            logger.Info("Application_End.");

            // すべてのDPM APIを閉じる
            DpmAPIManager.CloseAllAPI();
        }

        /// <summary>
        /// エラー発生時に実行されるコードです
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Application_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : Application_Error");

            // GetLastError can return null; that case is handled further down by reporting an
            // empty SSCException.
            Exception ex = Server.GetLastError();

            // スレッドの強制終了エラーの場合はハンドリングしない
            if (ex is System.Threading.ThreadAbortException)
            {
                // Response.End and Response.Redirect(url, true), both used in
                // ExitSSCExceptionByJson, raise ThreadAbortException; clearing it here keeps them
                // from being reported as errors.
                Server.ClearError();
                return;
            }

            // 認証エラーはハンドリングしない
            if (ex is System.UnauthorizedAccessException)
            {
                // This exception is thrown by FormsAuthentication_OnAuthenticate for
                // unauthenticated Ajax requests; the user is logged out and the error is cleared
                // without writing any error body.
                LogOnManager.DPMLogout();
                Server.ClearError();
                logger.DebugFormat("Exit : Application_Error because UnauthorizedAccessException");
                return;
            }

            //例外のハンドリング
            SSCException exception;
            if (ex == null)
            {
                exception = new SSCException();
            }
            else
            {
                // Any other exception is converted to the client-side SSCException form before it
                // is pushed.
                exception = DPMUtility.ConvertToClientException(ex);
            }

            // ハンドラにプッシュ
            try
            {
                // If the push or ExitSSCExceptionByJson throws, the catch clears the response and
                // ends it with status 401.
                SSCExceptionHandler.Instance.Push(exception);
                Server.ClearError();
                this.ExitSSCExceptionByJson();
            }
            catch
            {
                Response.StatusCode = 401;
                Server.ClearError();
                Response.Clear();
                logger.DebugFormat("Exit : Application_Error because StatusCode 401.");
                Response.End();
            }

        }
        /// <summary>
        ///ハンドラ内の例外をまとめてjson形式で返却する
        /// </summary>
        protected void ExitSSCExceptionByJson()
        {
            // Only the first stacked exception is reported: the exception itself, its inner
            // message if there is one, and a formatted error-code line. For example, DpmErrorCode
            // "1234" with an inner exception gives three entries, while code "0" or "7890" gives
            // at most two.
            SSCException[] exceptionStack = SSCExceptionHandler.Instance.ToArray();
            List<SSCException> sscExceptionStack = new List<SSCException>();
            if ((exceptionStack != null) && (exceptionStack.Length > 0))
            {
                //DPM例外情報の追加
                sscExceptionStack.Add(exceptionStack[0]);
                //システムIO,ファイル不足等の場合、内包エラー情報を追加
                if (exceptionStack[0].InnerException != null)
                {
                    sscExceptionStack.Add(new SSCException(exceptionStack[0].InnerException.Message));
                }

                //DPMエラーコード取得
                if (!String.IsNullOrEmpty(exceptionStack[0].DpmErrorCode))
                {
                    //エラーコードが0の場合は表示しない
                    const int UnexpectedExceptionCode = 0;
                    // The codes are compared as exact strings, so only "0" and "7890" are
                    // suppressed and a value such as "00" is still shown.
                    if (!UnexpectedExceptionCode.ToString().Equals(exceptionStack[0].DpmErrorCode))
                    {
                        //7890エラーは表示しない
                        const int Error_7890 = 7890;
                        if (!Error_7890.ToString().Equals(exceptionStack[0].DpmErrorCode))
                        {
                            sscExceptionStack.Add(new SSCException(String.Format(Messages.Text_ErrorCodeFormat,exceptionStack[0].DpmErrorCode)));
                        }

                    }
                }
            }
            // ハンドラクリア
            SSCExceptionHandler.Instance.Clear();

            // Status 500 is set before both branches; in the non-Ajax branch, Response.Redirect
            // replaces it with a redirect status.
            Response.StatusCode = 500;
            // ハンドラの内容をJSONで返し、再度ハンドラをクリアする。
            string json = JsonSerializer.Instance.ToJson(sscExceptionStack);
            // For a normal request, the JSON is placed in session state under
            // "ErrorMessageNotFromAjax" and the browser is sent to the 500 error page; Redirect
            // with true ends the request there.
            if (!CommonUtility.IsAjaxRequest())
            {
                //通常リクエスト
                Session["ErrorMessageNotFromAjax"] = json;
                logger.DebugFormat("Exit : Application_Error becasue Redirect to 500 page.");
                Response.Redirect("~/Common/ErrorPage/500.aspx", true);
            }
            else
            {
                //Ajaxリクエスト
                Response.Clear();
                // For Ajax, the response is cleared first so the body holds only the JSON array of
                // SSCException entries.
                Response.Write(json);
                logger.DebugFormat("Exit : Application_Error in ExitSSCExceptionByJson.");
                Response.End();
            }
        }

        /// <summary>
        /// セッションを開始したときに実行されるコードです
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Session_Start(object sender, EventArgs e)
        {
            // セッションの状態を Inproc (既定でインプロセス) 以上に変更すると、
            // Session_OnStart イベントは、
            // aspnet_state.exe サービス、または、SQL Server の TempDB の
            // StateServer が構成されている SQL Server プロセスにシリアル化されます。
            // セッションの状態は、リモート (サーバー外で実行される状態サーバー、
            // または、SQL Server がサーバー上で実行される状態サーバー) でイベントが
            // 処理される場合はアプリケーション オブジェクトを使用できないため、
            // ここにそれらのオブジェクトを含めないでください。

            logger.InfoFormat("Session {0} Start. UserHostName = {1}", Session.SessionID, this.Request.UserHostName);

            // スレッドローカルにユーザー名、リモートマシ、リクエスト情報を登録
            JSOXThreadContext.Add(Session.SessionID, "JSOX_USER", string.Empty);
            // The user is registered as empty at session start; all three values are keyed by
            // session ID, so Session_End can remove them with a single call.
            JSOXThreadContext.Add(Session.SessionID, "REMOTE_MACHINE", this.Request.UserHostName);
            JSOXThreadContext.Add(Session.SessionID, "REQUEST_TYPE", RequestType.WebInteractive);
        }

        /// <summary>
        /// セッションが終了したときに実行されるコードです
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Session_End(object sender, EventArgs e)
        {
            // セッションがタイムアウトしたときに、Session_OnEnd イベントを発生します。
            // ただし、セッションの状態が InProc に設定されている場合にのみ発生します。
            // InProc モードでは、セッションの状態に Session_OnEnd イベントのセッションが、
            // 含まれている場合は、イベントが開始されます。
            // StateServer または SQLServer モードを使用している場合は、
            // このイベントは発生しません。

            logger.InfoFormat("Session {0} End.", Session.SessionID);
            // Closes the API that GetAPI returns for this session ID, and then drops the session's
            // JSOX context and session state.
            DpmAPIManager.CloseAPI(Session.SessionID);

            // スレッドローカルからユーザー名、リモートマシン名を削除
            JSOXThreadContext.Remove(Session.SessionID);

            //セッションステートのクリア
            this.Session.Clear();
        }

        /// <summary>
        /// HttpApplicationオブジェクトの、ReuqestStartイベントが発生したときに実行されるコードです。
        /// Application_BeginRequestイベント相当
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Debug logging of the request URL, which pairs with the end-of-request log below.
            logger.DebugFormat("{0} Request start.", Request.Url);
        }

        /// <summary>
        /// HttpApplicationオブジェクトの、ReuqestEndイベントが発生したときに実行されるコードです。
        /// Application_EndRequestイベント相当
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Application_EndRequest(object sender, EventArgs e)
        {
            logger.DebugFormat("{0} Request end.", Request.Url);
        }

        /// <summary>
        /// HttpApplicationオブジェクトの、Application_PreRequestHandlerExecuteイベントが発生したときに実行されるコードです。
        /// Application_PreRequestHandlerExecuteイベント相当
        /// </summary>
        /// <param name="sender">イベントの送信者</param>
        /// <param name="e">e</param>
        protected void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            logger.Debug("Application_PreRequestHandlerExecute start.");

            // Sets the per-thread log4net MDC "session" property; when HttpContext.Current.Session
            // is null, the resulting NullReferenceException is ignored and the property is left
            // unset.
            try
            {
                // mVeiw用のログ出力のためにmVeiw用のプロパティを設定する
                log4net.MDC.Set("session", HttpContext.Current.Session.SessionID);
            }
            catch (NullReferenceException)
            {

                // セッション情報がない場合、セッションを経由しないメソッドの呼び出しか、ログインページを表示しているので
                // スルーしてよい。
            }

            // スレッドとセッションを紐づけ
            // セッションが生成される前の処理もあるので、ここは例外を捨てています。
            try
            {
                // Links the JSOX values registered in Session_Start to the thread handling this
                // request; any exception is discarded, because some requests run before a session
                // exists.
                JSOXThreadContext.BindToCurrentThread(Session.SessionID);
            }
            catch { }
            logger.Debug("Application_PreRequestHandlerExecute end.");
        }

		/// <summary>
		/// DPM認証
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // ここではログインチェック後に表示するページ(default.aspx)のページ毎のユーザー認証情報(Permission属性)を渡します。
            // default.aspxより認証情報をHttpContext.Current.User以下に渡します。
            // UserはGenericPrincipal型だが、Permissionをstring型配列のRolesプロパティに渡します。
            // Identity.IsAuthenticatedは初期値(=false)のままだとauthentication_authenticatedRequest内でRolesのデータがnullとなり
            // case "GenericPrincipal"時に閲覧不可ページへ遷移します。
            // (default.aspx.cs参照)
            // アンハンドルの例外スローの恐れがあるので、クッキー認証部分を例外でかためています。システムユーザーによる例外はtry catchにはさみます。

            // アプリケーションセッションの認証初期化
            // 認証クッキーを取得するための名前の記憶
            string cookieName = FormsAuthentication.FormsCookieName;
            // クッキーを名前を取得してクッキーの内容を取得
            HttpCookie authCookie = Context.Request.Cookies[cookieName];

            // 認証クッキーが取得できないならば、何もしない
            if (null == authCookie)
            {
                // 認証においては初期状態はログインページにする
            }
            else
            {
            // 認証チケットを空にしておく
            FormsAuthenticationTicket authTicket = null;
            // A malformed cookie value makes Decrypt throw; the method then returns and leaves
            // Context.User as it was.
            try
            {
                // クッキーを復号化して認証チケット取得
                authTicket = FormsAuthentication.Decrypt(authCookie.Value);
            }
            catch
            {
                return;
            }

            // もし認証チケットが取得できなかったならば、即刻リターン
            if (null == authTicket)
            {
                return;
            }

            // 一度認可情報を分割する。(default.aspx.cs内でpermission属性データの分割を行う。)
            String[] roles = authTicket.UserData.Split(new Char[] { '|' });

            // Generic型認証チケット取得した情報をContext.Userに渡す準備
            FormsIdentity authenticationTicket = new FormsIdentity(authTicket);
            // Roles come from splitting the ticket's UserData on '|': "View|Edit" gives ["View",
            // "Edit"], and an empty UserData gives a single empty-string role.
            GenericPrincipal principal = new GenericPrincipal(authenticationTicket, roles);

            // GenericPrincipal型Permissionデータを渡す
            Context.User = principal;
        }
        }

        /// <summary>
        /// 認証時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void FormsAuthentication_OnAuthenticate(Object sender, FormsAuthenticationEventArgs args)
        {
            // Acts only on Ajax requests when cookies are supported; all other requests pass
            // through without any check here.
            bool isAjaxRequest = CommonUtility.IsAjaxRequest();

            if (FormsAuthentication.CookiesSupported == true)
            {
                //　ajaxで非認証の場合、Exception
                if (isAjaxRequest == true)
                {
                    // ログインページで404エラーになるので、ログインページから飛んできた時は、
                    // クッキーが無くても、例外は発生しないようにする。
                    string loginUrl = VirtualPathUtility.ToAbsolute("~/Login.aspx");
                    // An Ajax call with no referrer, or whose referrer path matches Login.aspx
                    // ignoring case, is allowed without a cookie.
                    if ((HttpContext.Current.Request.UrlReferrer == null) ||
                        loginUrl.ToLower().Equals(HttpContext.Current.Request.UrlReferrer.LocalPath.ToLower()))
                    {
                        return;
                    }

                    //FormsAuthenticationに設定されたクッキー取得
                    HttpCookie cookie = Context.Request.Cookies[FormsAuthentication.FormsCookieName];
                    // A missing or empty forms cookie raises UnauthorizedAccessException, which
                    // Application_Error handles by logging the user out.
                    if (cookie == null || string.IsNullOrEmpty(cookie.Value))
                    {
                        throw new System.UnauthorizedAccessException();
                    }

                    // A null or expired ticket, or a malformed cookie value that makes Decrypt
                    // throw, also raises UnauthorizedAccessException.
                    FormsAuthenticationTicket ticket = null;
                    try
                    {
                        ticket = FormsAuthentication.Decrypt(cookie.Value);
                    }
                    catch (Exception)
                    {
                        throw new System.UnauthorizedAccessException();
                    }
                    if (ticket == null || ticket.Expired)
                    {
                        throw new System.UnauthorizedAccessException();

                    }
                }
            }
        }
	}
}
