/*
 * Handles the license-add dialog's requests, branching on the action parameter. show writes a JSON
 * object holding only the node path, and submit registers the posted license key through the DPM
 * API chosen by the current session ID, then refreshes the trial-period value kept in session. Any
 * other action is only logged as a warning and writes nothing.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_License_Action_AddLicenseAction : SSCPage
    {
        #region ロガー

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        #endregion

        #region ProfileCommon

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
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);

            // Request[...] searches the query string, form, cookies and server variables; a
            // missing action gives null, which matches no case and falls to default.
            switch (Request["action"])
            {
                case "show":
                    Initialize();
                    break;
                case "submit":
                    Execute();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }
        #endregion

        #region Method

        /// <summary>
        /// ライセンス追加画面の初期化
        /// </summary>
        private void Initialize() 
        {
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);

            Hashtable output = new Hashtable();
            string nameLicense = Resources.Message.DPM.Global.Title_AddLicense;
            // GetNodepath receives the request id, the localized add-license title and the literal
            // void(0), and its result is stored under the nodepath key.
            output.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nameLicense, "void(0)"));
            // The response body is this one JSON object, e.g. {"nodepath": ...}, and nothing else
            // is written by this page for show.
            Response.Write(JsonSerializer.Instance.ToJson(output));

            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
        }

        /// <summary>
        /// ライセンス追加処理
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", GetType().Name);

            string lisenceKey = Request["licensekey"];
            // Null, empty and the literal "--" are all rejected alike, so a key of "--" throws
            // here instead of reaching the API.
            if (!string.IsNullOrEmpty(lisenceKey) && !"--".Equals(lisenceKey))
            {
                // The API instance is looked up by Session.SessionID, so the key is registered
                // through this session's connection; the trial-period refresh runs only if
                // AddLicenseKey returns without throwing.
                DpmAPIManager.GetAPI(Session.SessionID).License.AddLicenseKey(lisenceKey);
                // 試用期間の表示を更新する
                DPMUtility.UpdateTrialPeriodInSession();
            }
            else
            {
                // Throwing here skips both Execute's and Page_Load's exit logs and leaves the
                // response without any JSON from this page.
                throw InternalOperationException.ArgumentError;
            }
            logger.DebugFormat("Exit : {0}.Execute", GetType().Name);
        }
        #endregion
    }
}
