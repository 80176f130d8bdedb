/*
 * Serves the error code, message and detail of one scenario run as JSON, looked up by the uuid and
 * macaddress request parameters. For "show" it writes the breadcrumb, a configuration menu chosen
 * by the current license and the detail table. For "refresh" it writes only the detail table,
 * under the same key. Both paths use GetScenarioExecuteErrorDetailTableView, which fetches the
 * detail through the session's API and wraps it in a BaseInfoTableModel. A missing result is
 * replaced with an empty detail object, so the table is still built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Monitor_Action_ScenarioExecuteErrorDetailAction : SSCPage
    {
        private static log4net.ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Monitor_Action_ScenarioExecuteErrorDetailAction).Name;

        #region Model
        /// <summary>
        /// 基本情報テーブルモデル
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// The page is kept so the model can resolve the localized row labels from the page's
            /// local resources.
            /// </summary>
            private SSCPage sscPage;

            public BaseInfoTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Produces exactly three key-value rows in a fixed order (code, message, detail). Any
            /// object that is not a ScenarioExecuteErrorDetail gives null and no rows.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                if (obj is ScenarioExecuteErrorDetail)
                {
                    ScenarioExecuteErrorDetail detail = obj as ScenarioExecuteErrorDetail;

                    return new List<SSCTableRow>
                    {
                        DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_ErrorCode"), detail.ErrorCode),
                        DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_ErrorMessage"), detail.ErrorMessage),
                        DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_ErrorDetail"), detail.ErrorDetail)
                    }.ToArray();
                }
                return null;
            }
        }
        #endregion Model

        #region Page Event
        /// <summary>
        /// ページロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;
                // A refresh rebuilds only the detail table and uses the same
                // "baseinformationtable" key as the initial load, so the client receives it under
                // the key it already knows.
                case "refresh":
                    // 基本情報の情報を更新 
                    Hashtable htRefresh = new Hashtable();
                    SSCObjectTableView baseInfoTableViewRefresh = GetScenarioExecuteErrorDetailTableView(Request["uuid"], Request["macaddress"]);
                    htRefresh.Add("baseinformationtable", baseInfoTableViewRefresh);
                    Response.Write(JsonSerializer.Instance.ToJson(htRefresh));
                    break;
                default:
                    // An unknown or missing action writes nothing to the response; it is only
                    // logged.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }
        #endregion

        #region Private
        /// <summary>
        /// 画面要素情報生成（初期表示用）
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);
            Hashtable ht = new Hashtable();

            // パンくずリスト取得（親機のみ）
            string parentName = Resources.Message.DPM.Global.Title_ScenarioExecuteErrorDetail;
            // The breadcrumb gets this page's title as its last entry, with a script link that
            // does nothing, so that entry is not a navigation target.
            SSCMenu nodePath = DPMUtility.GetNodepath(Request["id"], parentName, "javascript:void(0);");
            ht.Add("nodepath", nodePath);

            // コンフィグレーションメニュー情報を生成する
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Monitor", "ScenarioExecuteErrorDetail", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            ht.Add("ConfigurationMenu", menu);

            // 基本情報一覧を生成する
            SSCObjectTableView baseInfoTableView = GetScenarioExecuteErrorDetailTableView(Request["uuid"], Request["macaddress"]);
            ht.Add("baseinformationtable", baseInfoTableView);

            Response.Write(JsonSerializer.Instance.ToJson(ht));

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// 一覧情報を生成する
        /// </summary>
        /// <param name="uuid">UUID</param>
        /// <param name="macAddress">MACアドレス</param>
        /// <returns>シナリオ実行エラー詳細情報</returns>
        private SSCObjectTableView GetScenarioExecuteErrorDetailTableView(string uuid, string macAddress)
        {
            logger.InfoFormat("Enter : {0} :: GetScenarioExecuteErrorDetailTableView", pageName);

            // シナリオ実行エラー情報取得
            ScenarioExecuteErrorDetail detail = DpmAPIManager.GetAPI(Session.SessionID).Execute.GetScenarioExecuteErrorDetail(uuid, macAddress);
            if (detail == null)
            {
                logger.WarnFormat("{0} :: GetScenarioExecuteErrorDetailTableView, GetScenarioExecuteErrorDetail is null.", pageName);
                // An empty detail stands in for a missing result so the three rows are still
                // produced; their values are whatever the default constructor leaves.
                detail = new ScenarioExecuteErrorDetail();
            }
            
            // The model receives this page so ConvertToRows can read the local resource labels.
            BaseInfoTableModel model = new BaseInfoTableModel(this);
            model.SetObject(detail);
            SSCObjectTableView view = new SSCObjectTableView();
            view.tableModel = model;

            logger.InfoFormat("Exit : {0} :: GetScenarioExecuteErrorDetailTableView", pageName);
            return view;
        }
        #endregion Private
    }
}
