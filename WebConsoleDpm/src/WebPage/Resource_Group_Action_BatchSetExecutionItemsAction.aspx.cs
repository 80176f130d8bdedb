/*
 * Handles one batch operation on a resource group in two request phases. When the submit parameter
 * is not exactly "true", Initialize writes JSON with the group name derived from the id, a node
 * path, and a title memo chosen from the action. When submit is "true", Execute reads the group
 * name and a ReflectSign value from the request and calls the matching group operation on the
 * session's DPM API. Execute writes no response body. The two phases use different action names:
 * the plain names in Initialize and the same names with a "submit_" prefix in Execute.
 */
using System;
using System.Collections;
using System.Web.SessionState;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_Group_Action_BatchSetExecutionItemsAction : SSCPage, IRequiresSessionState
    {
        // ProfileCommon プロパティ宣言
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
        // global_asax プロパティ宣言
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #region メソッド

        /// <summary>
        /// ページがロードされた時に呼ばれるイベント
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            // The comparison is ordinal and case-sensitive, so "True" or a missing parameter falls
            // through to Initialize.
            if ("true".Equals(Request["submit"]))
            {
                Execute();
            }
            else
            {
                Initialize();
            }

            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// 画面のイニシャライズ処理を行います
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            Hashtable hash = new Hashtable();

            string targetObjectId = Request["id"];
            // The group name shown on the form is derived from the tree node id, while Execute
            // takes it directly from the groupName parameter.
            string groupName = DPMUtility.GetObjectResourceId(targetObjectId);
            hash.Add("groupName", groupName);

            // An action outside the five cases leaves memo empty; the node path and memo are still
            // written, just without a title.
            string memo = string.Empty;
            switch (Request["action"])
            {
                case "dispatchsnr":
                    memo = Resources.Message.DPM.Global.Title_BatchDisPatchScenario;
                    break;

                case "poweron":
                    memo = Resources.Message.DPM.Global.Title_BatchPowerOn;
                    break;

                case "shutdown":
                    memo = Resources.Message.DPM.Global.Title_BatchShutdown;
                    break;

                case "executesnr":
                    memo = Resources.Message.DPM.Global.Title_BatchExecuteScenario;
                    break;

                case "stopsnr":
                    memo = Resources.Message.DPM.Global.Title_BatchStopScenario;
                    break;
            }
            // The last node path entry gets a javascript link target that does nothing when
            // followed, so the title is shown but does not navigate.
            hash.Add("nodepath", DPMUtility.GetNodepath(targetObjectId, memo, "javascript:return void(0);"));
            hash.Add("memo", memo);

            Response.Write(JsonSerializer.Instance.ToJson(hash));

            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        /// <summary>
        /// グループに対して一括処理を実行します
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            string groupName = Request["groupName"];
            // One ReflectSign value, parsed from the Reflect parameter, is passed to whichever of
            // the five operations runs.
            ReflectSign reflect = (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["Reflect"]);

            // An action without a matching "submit_" case performs no API call and logs nothing
            // beyond the enter and exit messages.
            switch (Request["action"])
            {
                case "submit_dispatchsnr":
                    // Each case looks up the API object by the current session ID, so the
                    // operation runs through that session's API instance; the group scenario
                    // dispatch also passes empty strings and 0 for its remaining arguments.
                    DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrAssignUpdateForGrp(groupName, reflect, string.Empty, 0, string.Empty);
                    break;

                case "submit_poweron":
                    DpmAPIManager.GetAPI(Session.SessionID).Power.PowerOnForGrp(groupName, reflect);
                    break;

                case "submit_shutdown":
                    DpmAPIManager.GetAPI(Session.SessionID).Power.PowerOffForGrp(groupName, reflect);
                    break;

                case "submit_executesnr":
                    DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrExecForGrp(groupName, reflect);
                    break;

                case "submit_stopsnr":
                    DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrStopForGrp(groupName, reflect);
                    break;
            }

            logger.DebugFormat("Exit : {0}.Execute", this.GetType().Name);
        }

        #endregion

        #region 変数

        private static log4net.ILog logger = DpmLog.WebConsole;

        private Hashtable dataSerializer = new Hashtable();

        #endregion
    }
}
