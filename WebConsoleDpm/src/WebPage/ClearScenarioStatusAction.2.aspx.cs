/*
 * Handles the dialog that clears scenario execution statuses. The "show" action writes only the
 * node path as JSON. The "submit" action reads four checkbox flags from the request and passes
 * them in one ClearStatusInfo call to the DPM API object for the current session. Submit writes no
 * response body, and an unknown action only logs a warning.
 */
using System;
using System.Collections;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Common.Serialize;


namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// シナリオの実行ステータスクリアアクション用クラスです。
    /// </summary>
    public partial class Resource_View_Action_ClearScenarioStatusAction : SSCPage
    {
        /// <summary>ログファイル</summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>ページ名称</summary>
        private static readonly string pageName = typeof(Resource_View_Action_ClearScenarioStatusAction).Name;

        /// <summary>
        /// ページロード時処理
        /// </summary>
        /// <param name="sender">イベントが発生したコントローラー</param>
        /// <param name="e">イベント</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            DPMUtility.DumpHttpReuest(Request, logger);

            switch (Request["action"])
            {
                // 初期化
                case "show":
                    Initialize();
                    break;

                // クリア
                case "submit":
                    ClearStatus();
                    break;

                // An unknown or missing action logs its value, or "null", and leaves the response
                // empty.
                default:
                    //error
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.",
                        (Request["action"] == null)? "null" : Request["action"]);
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0} :: Initialize", pageName);

            Hashtable serializerData = new Hashtable();
            string scenarioName = Resources.Message.DPM.Global.Title_AllStatusClear;

            //選択ノードパス
            serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], scenarioName, "void(0)"));

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));

            logger.DebugFormat("Exit : {0} :: Initialize", pageName);
        }

        /// <summary>
        /// シナリオの実行ステータスクリア処理
        /// </summary>
        private void ClearStatus()
        {
            logger.DebugFormat("Enter : {0} :: ClearStatus", pageName);

            // Each flag starts as false and becomes true only when its request parameter is
            // exactly the lowercase string "true". Values such as "True", "on" or "1", or a
            // missing parameter, all leave it false, because "true".Equals is case-sensitive and
            // returns false for null.
            bool finish = false;
            bool executeError = false;
            bool cancel = false;
            bool powerError = false;

            //"実行完了"にチェックあり
            if ("true".Equals(Request["finishcheck"]))
            {
                finish = true;
            }
            //"実行エラー"にチェックあり
            if ("true".Equals(Request["executeerrorcheck"]))
            {
                executeError = true;
            }
            //"キャンセル"にチェックあり
            if ("true".Equals(Request["cancelcheck"]))
            {
                cancel = true;
            }
              //"実行エラー（電源関連）"にチェックあり
            if ("true".Equals(Request["powererrorcheck"]))
            {
                powerError = true;
            }

            // Arguments are passed in the order finish, executeError, cancel, powerError. The call
            // is made even when all four flags are false, and nothing is written to the response
            // afterwards.
            DpmAPIManager.GetAPI(Session.SessionID).Execute.ClearStatusInfo(finish, executeError, cancel, powerError);

            logger.DebugFormat("Exit : {0} :: ClearStatus", pageName);
        }
    }
}
