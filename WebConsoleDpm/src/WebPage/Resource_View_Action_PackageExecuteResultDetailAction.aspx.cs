/*
 * Returns the full result text of one package distribution as JSON for the detail view. The index
 * comes from the PackageIndex request value and is read through the session's API. The text is
 * trimmed, and its line breaks and 0x0F characters are turned into escaped text. The JSON also
 * carries a node path built from the request id and a localized title.
 */
using System;
using System.Collections;
using System.Web.Services;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage {
    /// <summary>
    /// パッケージ配布ログ予備情報詳細画面
    /// </summary>
    public partial class Resource_View_Action_PackageExecuteResultDetailAction : SSCPage {

        /// <summary>
        /// log4net.ILog型でロガーのインスタンスを定義
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        #region イベント ハンドラ

        /// <summary>
        /// ページロード時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの引数(値なし)</param>
        protected void Page_Load(object sender, EventArgs e) {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            Initialize();
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// 画面の初期化を行う。
        /// </summary>
        private void Initialize() {
            Hashtable data = new Hashtable();
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);
            string baseTitle = Resources.Message.DPM.Global.Title_PackageExecuteResultDetail;
            data.Add("nodepath", DPMUtility.GetNodepath(Request["id"], baseTitle, "void(0)"));

            string index = Request["PackageIndex"];
            // A missing PackageIndex stops the request before any API call.
            if (index == null) {
                throw InternalOperationException.ArgumentError;
            }
            // A non-numeric value throws FormatException, and a value outside the int range throws
            // OverflowException.
            int resultindex = Convert.ToInt32(index);
            PackageExecuteResult result = DpmAPIManager.GetAPI(Session.SessionID).Package.GetPackageExecuteResultDetail(0, resultindex);
            string amainforesult = string.Empty;
            if (result.ResultDetail != null) {
                // Whitespace is trimmed before 0x0F, so a 0x0F outside any whitespace at either
                // end is still removed; leftover breaks become the literal text \r\n. Example: "
                // A\x0fB\r\n" becomes "A\r\nB" as plain characters.
                result.ResultDetail = result.ResultDetail.Trim();
                result.ResultDetail = result.ResultDetail.Trim(Convert.ToChar(15));//0x0f
                amainforesult = result.ResultDetail.Replace("\r\n", "\\r\\n").Replace("\x0f", "\\r\\n");
            }
            // A null ResultDetail leaves this value empty.
            data.Add("DetialInfo", amainforesult);
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(data));
            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        #endregion
    }
}
