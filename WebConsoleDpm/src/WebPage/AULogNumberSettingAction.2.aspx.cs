/*
 * Serves the maximum AU result log count setting. The "show" action writes the node path and the
 * current maximum as one JSON object. The "submit" action reads the posted number, replaces
 * out-of-range values with a default and writes it back. Both actions read and write the value
 * through the AutoUpdate part of the DPM API object looked up by the current session ID.
 */
using System;
using System.Collections;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// AUログ最大数設定アクション用クラスです。
    /// </summary>
    public partial class Resource_View_Action_AULogNumberSettingAction : SSCPage
    {
        /// <summary>ログファイル</summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>AUログ数最小値</summary>
        private readonly int MAXLOG_MIN = 1;
        /// <summary>AUログ数デフォルト値</summary>
        private readonly int MAXLOG_DEFAULT = 10000;
        /// <summary>AUログ数最大値</summary>
        private readonly int MAXLOG_MAX = 100000;

        /// <summary>
        /// ページロード時処理
        /// </summary>
        /// <param name="sender">イベントが発生したコントローラー</param>
        /// <param name="e">イベント</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            // Dispatch is on the raw action string. Any other value, including a missing
            // parameter, only logs a warning and writes no response body.
            switch (Request["action"])
            {
                // 初期化
                case "show":
                    Initialize();
                    break;

                //AUログ最大数設定
                case "submit":
                    Execute();
                    break;

                default:
                    //error
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            logger.InfoFormat("Exit  : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            Hashtable serializerData = new Hashtable();
            string scenarioName = Resources.Message.DPM.Global.Title_MaxLogNumSetting;
            //選択毎のノードパス
            serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], scenarioName, "void(0)"));

            // The maximum is read from the session's API on every "show" request and is turned
            // into a string before it is serialized.
            int MaxNum = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUResultMaxNum;
            //AUログ最大数
            serializerData.Add("MaxNumber", MaxNum.ToString());

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit  : {0}.Initialize", this.GetType().Name);
        }

        /// <summary>
        /// AUログ最大数設定。
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            // Convert.ToInt32 returns 0 for a missing (null) parameter, so that case falls below
            // MAXLOG_MIN and becomes the default. A non-numeric or overflowing string throws
            // instead. The range check is inclusive and does not clamp to the nearest bound: 0 or
            // 150000 become 10000, while 1 and 100000 are kept.
            int MaxNum = System.Convert.ToInt32(Request["MaxNumber"]);
            //設定値が最小値未満、もしくは最大値を超える場合はデフォルト値に設定する
            if (MaxNum < MAXLOG_MIN || MaxNum > MAXLOG_MAX)
            {
                MaxNum = MAXLOG_DEFAULT;
            }

            // Submit writes nothing to the response; the value is only stored through the
            // session's API.
            DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUResultMaxNum = MaxNum;

            logger.DebugFormat("Exit  : {0}.Execute", this.GetType().Name);
        }
    }
}
