/*
 * Serves a JSON view of a scenario-execution error for one client, picked by the uuid and
 * macaddress request parameters. Page_Load dispatches on the action parameter. "show" writes a
 * breadcrumb, a license-based configuration menu and the detail table. "refresh" writes only the
 * table, under the same "baseinformationtable" key. Any other value is only logged, and nothing is
 * written. Both paths build the table with GetScenarioExecuteErrorDetailTableView, which queries
 * the session's DPM API and wraps the result in BaseInfoTableModel, whose labels come from this
 * page's local resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using log4net;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.ServiceProxy;

using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Monitor_Action_ScenarioExecuteErrorDetailAction
    /// </summary>
    public class Monitor_Action_ScenarioExecuteErrorDetailAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Gets Profile of specified type ProfileCommon.
        /// Profile propery is added by ASP.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// Gets ApplicationInstance of specified type global_asax.
        /// ApplicationInstance propery is added by ASP.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// ロガー
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// 画面名
        /// </summary>
        private static readonly string pageName = typeof(Monitor_Action_ScenarioExecuteErrorDetailAction).Name;

        /// <summary>
        /// load
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event data</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            // The whole request is logged before dispatch, whatever its action is.
            DPMUtility.DumpHttpReuest(Request, logger);
            // A missing action reads as null and falls to the default branch, so the response body
            // stays empty.
            switch (Request["action"])
            {
                case "show":
                    this.PageInit();
                    break;
                case "refresh":
                    Hashtable result = new Hashtable();
                    // Refresh sends only the table, so the client must keep the breadcrumb and
                    // menu it got from "show".
                    SSCObjectTableView detailTable = GetScenarioExecuteErrorDetailTableView(Request["uuid"], Request["macaddress"]);
                    result.Add("baseinformationtable", detailTable);

                    Response.Write(JsonSerializer.Instance.ToJson(result));
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            Hashtable result = new Hashtable();

            string titleName = Resources.Message.DPM.Global.Title_ScenarioExecuteErrorDetail;
            // 関連ホストリンク
            SSCMenu nodepath = DPMUtility.GetNodepath(Request["id"], titleName, "javascript:void(0);");
            result.Add("nodepath", nodepath);

            // タブ構成
            SSCMenu confingMenu = WebConsole.Common.Util.CustomConfigManager.Instance.CreateMenuByLicense(
                "Monitor", "ScenarioExecuteErrorDetail", "Configuration",
                 this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            // The tab menu depends on the current license value, so different licenses can see
            // different tabs.
            result.Add("ConfigurationMenu", confingMenu);

            // 実行予約完了送信エラー詳細情報一覧
            SSCObjectTableView orgErrorDetailTableView = GetScenarioExecuteErrorDetailTableView(Request["uuid"], Request["macaddress"]);
            result.Add("baseinformationtable", orgErrorDetailTableView);

            // 出力
            Response.Write(JsonSerializer.Instance.ToJson(result));

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }


        /// <summary>
        /// 実行予約完了送信エラー詳細情報テーブルビュー取得
        /// </summary>
        /// <param name="uuid">クライアントのUUID</param>
        /// <param name="macAddress">クライアントのMACアドレス</param>
        /// <returns>SSCObjectTableView</returns>
        private SSCObjectTableView GetScenarioExecuteErrorDetailTableView(string uuid, string macAddress)
        {
            logger.InfoFormat("Enter : {0} :: GetScenarioExecuteErrorDetailTableView", pageName);
            // エラー詳細情報取得
            var api = DpmAPIManager.GetAPI(Session.SessionID);
            var exeScenarioErrorDetail = api.Execute.GetScenarioExecuteErrorDetail(uuid, macAddress);
            // A null result is replaced by an empty detail object. The table then still renders
            // its three rows, holding that object's default field values.
            if (exeScenarioErrorDetail == null)
            {
                logger.WarnFormat("{0} :: GetScenarioExecuteErrorDetailTableView, GetScenarioExecuteErrorDetail is null.",pageName);
                exeScenarioErrorDetail = new Caltetix.Dpm.Model.ScenarioExecuteErrorDetail();
            }

            // テーブルモデルにセットする。
            BaseInfoTableModel tableModel = new BaseInfoTableModel(this);
            tableModel.SetObject(exeScenarioErrorDetail);
            SSCObjectTableView errorDetailTableView = new SSCObjectTableView();
            errorDetailTableView.tableModel = tableModel;

            // 戻り値整形
            logger.InfoFormat("Exit : {0} :: GetScenarioExecuteErrorDetailTableView", pageName);
            return errorDetailTableView;
        }

        /// <summary>
        /// Serializeの詳細情報クラス
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// parent page object
            /// </summary>
            private SSCPage sscPage;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="sscPage">SSCPage</param>
            public BaseInfoTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Serialize処理
            /// </summary>
            /// <param name="obj">ScenarioExecuteErrorDetailオブジェクト</param>
            /// <returns>詳細情報テーブル</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // A detail object yields three rows in fixed order: error code, message and
                // detail.
                if (obj is ScenarioExecuteErrorDetail)
                {
                    Caltetix.Dpm.Model.ScenarioExecuteErrorDetail detail = obj as Caltetix.Dpm.Model.ScenarioExecuteErrorDetail;

                    return new List<SSCTableRow>
                    {
                        DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_ErrorCode"), detail.ErrorCode),
                        DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_ErrorMessage"), detail.ErrorMessage),
                        DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_ErrorDetail"), detail.ErrorDetail)
                    }.ToArray();
                }
                else
                {
                    // Any other object, including null, yields null instead of an empty array.
                    return null;
                }
            }
        }
    }
}
