/*
 * Renders the server error page. A request with action=exportErrorDetail only invokes the
 * ExportErrorDetailDelegate stored in session and returns. Otherwise the error list is read as
 * JSON from the error parameter, or failing that from the session, and deserialized into
 * ErrorPageInfo entries. Those entries become HTML-encoded markup in errorpagemessage, while the
 * session's NodePath menu is serialized into the nodepathhide hidden field.
 * GetExceptionFromSession must run before InitPageElement, because GetErrorInfo reads the
 * currentExceptionArray field it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using Caltetix.Dpm;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using System.Web.UI.HtmlControls;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_ErrorPage_500 : SSCPage
    {
        #region Field

        /// <summary>
        /// 発生した例外の内容
        /// </summary>
        private ErrorPageInfo[] currentExceptionArray;

        /// <summary>
        /// ノードパス格納領域
        /// </summary>
        protected HtmlInputHidden nodepathhide;

        /// <summary>
        /// エラーページメッセージ
        /// </summary>
        protected HtmlGenericControl errorpagemessage;
        #endregion

        #region Profile
        /// <summary>
        /// ユーザプロファイルを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)base.Context.Profile;
            }
        }
        #endregion

        #region ApplicationInstance
        /// <summary>
        /// アプリケーションインスタンスを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }
        #endregion

        #region Page_Load

        /// <summary>
        /// ページロード時に呼ばれる関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The export branch skips all page-element setup, so errorpagemessage and nodepathhide
            // are left unset; any output comes only from the delegate.
            if (Request["action"] == "exportErrorDetail")
            {
                if (Session != null)
                {
                    // The as cast gives null for a missing entry or for one of another type, so in
                    // both cases the handler call is silently skipped.
                    ExportErrorDetailDelegate handler = Session["ExportErrorDetailDelegate"] as ExportErrorDetailDelegate;
                    if (handler != null)
                    {
                        handler();
                    }
                }
                return;
            }

            // Session情報の取得
            GetExceptionFromSession();

            // エラーメッセージの表示
            InitPageElement();
        }

        /// <summary>
        /// Get Exception Info from Session
        /// </summary>
        private void GetExceptionFromSession()
        {
            // フォームのサブミットでやってきた場合には、エラーがURLに乗ってくるので、それを取る
            string error = Request["error"];
            // The session fallback runs only when the error parameter is null or empty; a
            // non-empty parameter leaves the session and sign-in untouched.
            if (string.IsNullOrEmpty(error) && Session != null)
            {
                error = Session["ErrorMessageNotFromAjax"] as string;
                // Session の exception は Submit の using で Dispose されてしまうので、
                // Clear する前に対応しておかないと、画面ごとリロードしたときに発生している例外が出てこなくなる。
                // なので、ここで Clear しておく。
                System.Web.Security.FormsAuthentication.SignOut();
                // After this clear, a reload without an error parameter finds no stored message
                // and renders an empty message area. The NodePath lookup in InitPageElement and
                // the export-link flag in GetErrorInfo also find nothing.
                Session.Clear();
            }
            if (!string.IsNullOrEmpty(error))
            {
                // The JSON must be an array of ErrorPageInfo, e.g. [{...}] gives one entry and one
                // message block; an empty error leaves the field null.
                this.currentExceptionArray = JsonSerializer.Instance.ArrayFromJson<ErrorPageInfo>(error);
            }
        }

        /// <summary>
        /// errorpagemessag部にエラーメッセージを、Hidden部にノードパスを表示
        /// </summary>
        private void InitPageElement()
        {
            // InnerHtml takes the string as markup, which is why GetErrorInfo HTML-encodes each
            // value taken from the error data.
            errorpagemessage.InnerHtml = GetErrorInfo();
            if (Session != null)
            {
                WebConsole.Common.Serialize.SSCMenu menu = Session["NodePath"] as WebConsole.Common.Serialize.SSCMenu;
                if (menu != null)
                {
                    string menuJson = JsonSerializer.Instance.ToJson(menu);
                    if (!string.IsNullOrEmpty(menuJson))
                    {
                        // The hidden field stays unset when the session has no menu or the menu
                        // serializes to an empty string.
                        nodepathhide.Value = menuJson;
                    }
                }
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// エラー情報を作成する
        /// </summary>
        /// <returns></returns>
        private string GetErrorInfo()
        {
            // Builds one wrapping div holding, per ErrorPageInfo, an optional exception-message
            // paragraph, an optional message paragraph with detail and hint, and a table of error
            // and detail codes.
            StringBuilder errorInfo = new StringBuilder();
            // A null array, e.g. no error parameter and no session message, returns an empty
            // string rather than an empty div.
            if (currentExceptionArray != null)
            {
                errorInfo.Append("<div>");

                foreach (ErrorPageInfo error in currentExceptionArray)
                {
                    if (error.Exception != null
                        && !string.IsNullOrEmpty(error.Exception.Message))
                    {
                        errorInfo.Append(string.Format("<p>{0}</p>", HttpUtility.HtmlEncode(error.Exception.Message)));
                    }

                    if (!string.IsNullOrEmpty(error.Message))
                    {
                        errorInfo.Append("<p>");
                        // Encoding runs before line feeds are replaced, so the added <br/> tags
                        // stay markup while tags inside the text show as text; e.g. "a<b\nc"
                        // becomes "a&lt;b<br/>c".
                        errorInfo.Append(HttpUtility.HtmlEncode(error.Message).Replace("\n", "<br/>"));
                        errorInfo.Append("<br/>");
                        // Detail and hint are added only inside the message paragraph, so they are
                        // not shown at all when Message is empty.
                        if (!string.IsNullOrEmpty(error.DetailInfo))
                        {
                            errorInfo.Append("<code><span class=\"exception\">");
                            errorInfo.Append(HttpUtility.HtmlEncode(error.DetailInfo).Replace("\n", "<br/>"));
                            errorInfo.Append("</span></code>");
                        }
                        if (!string.IsNullOrEmpty(error.Hint))
                        {
                            errorInfo.Append("<br>");
                            errorInfo.Append(HttpUtility.HtmlEncode(error.Hint));
                            errorInfo.Append("</br>");
                        }
                        errorInfo.Append("</p>");
                    }

                    // A table is emitted for every entry, even an empty <table></table> when
                    // neither code is present.
                    errorInfo.Append("<table>");
                    if (!string.IsNullOrEmpty(error.ErrorCode))
                    {
                        errorInfo.Append("<tr>");
                        errorInfo.Append("<th>");
                        // The label comes from the Messages resources and is appended as it is;
                        // only the code value in the td is encoded.
                        errorInfo.Append(Messages.Text_ErrorCodeFormat);
                        errorInfo.Append("</th>");
                        errorInfo.Append("<td>");
                        errorInfo.Append(HttpUtility.HtmlEncode(error.ErrorCode));
                        errorInfo.Append("</td>");
                        errorInfo.Append("</tr>");
                    }
                    if (!string.IsNullOrEmpty(error.DetailCode))
                    {
                        errorInfo.Append("<tr>");
                        errorInfo.Append("<th>");
                        errorInfo.Append(Messages.Text_DetailCodeFormat);
                        errorInfo.Append("</th>");
                        errorInfo.Append("<td>");
                        errorInfo.Append(HttpUtility.HtmlEncode(error.DetailCode));
                        errorInfo.Append("</td>");
                        errorInfo.Append("</tr>");
                    }
                    errorInfo.Append("</table>");
                    if (Session != null)
                    {
                        // The export link calls Utility.exportErrorDetail in the browser and comes
                        // with a zero-size hidden iframe. It appears only when the session flag
                        // holds exactly the string "true".
                        if ("true".Equals(Session["ErrorPage_ShowExportLink"] as string))
                        {
                            errorInfo.Append("<div>");
                            errorInfo.Append("<a href=\"javascript:Utility.exportErrorDetail();\">");
                            errorInfo.Append(Messages.Text_DetailInfo);
                            errorInfo.Append("</a>");
                            errorInfo.Append("<iframe id='hiddenUploadIFrame' name='hiddenUploadIFrame' width='0' height='0' class='displayNone'></iframe>");
                            errorInfo.Append("</div>");
                        }

                        // The flag is removed inside the loop after the first entry, so with
                        // several entries only the first can show the link, and a later load shows
                        // none.
                        Session.Remove("ErrorPage_ShowExportLink");
                    }
                }
                errorInfo.Append("</div>");
            }

            return errorInfo.ToString();
        }
        #endregion
    }
}
