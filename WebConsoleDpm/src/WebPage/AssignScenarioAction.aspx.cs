/*
 * Serves the scenario-assignment screen for one or more computers, named by a comma-separated list
 * of ids in extensionData. The "assign" action returns the screen data. For one computer this is
 * its base info, its hotfix and app tables, the current scenario and schedule, and a breadcrumb.
 * For several computers it returns only neutral defaults. "submit_assign" updates each listed
 * computer's assignment one at a time, "executesnr" starts the scenario on all of them in one
 * call, and "initSnrTree" and "delayLoad" return the scenario group tree and its lazily loaded
 * branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using log4net;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Resources;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_AssignScenarioAction : SSCPage
    {
        #region Property

        /// <summary>
        /// ロガー
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// ページ名
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_AssignScenarioAction).Name;

        #endregion

        #region Control Method

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);
            // Each action value maps to one handler. An unknown or missing action only logs a
            // warning and writes nothing.
            switch (Request["action"])
            {
                case "assign":
                    this.InitScenarioAssign();
                    break;
                case "submit_assign":
                    this.AssignScenario();
                    break;
                case "executesnr":
                    this.ExecuteScenario();
                    break;
                case "initSnrTree":
                    this.InitScenarioTree();
                    break;
                case "delayLoad":
                    this.LoadSubScenarioTree();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion

        #region Menu Method

        /// <summary>
        /// シナリオ割り当て画面を初期化します。
        /// </summary>
        private void InitScenarioAssign()
        {
            logger.InfoFormat("Enter : {0} :: InitScenarioAssign", pageName);

            Hashtable dataSerializer = new Hashtable();

            string caption = Resources.Message.DPM.Global.Title_ApplyScenario;

            // コンピュータIDを取得する
            string computerIDs = Request["extensionData"];
            // This handler, AssignScenario and ExecuteScenario all reject an empty id list with
            // code 7890.
            if (string.IsNullOrEmpty(computerIDs))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            string[] macIDArray = computerIDs.Split(',');
            // Splitting decides the mode. For example, "A" gives one element and the
            // single-computer details, while "A,B" gives two and only the defaults in the else
            // branch.
            if (macIDArray.Length == 1)
            {
                // 選択機器の場合
                ComputerIdentifier targetIdentifier = new ComputerIdentifier(computerIDs);
                
                IComputerInfo computerInfo = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetTargetInfo(targetIdentifier.UUID, targetIdentifier.MACAddress, GetPowerStatusKind.ExceptionStatus, 1);
                // A lookup that reports a nonzero ErrorCode stops the screen with that code and
                // message.
                if (computerInfo.MachineInfo.ErrorCode != 0)
                {
                    throw new OperationException(computerInfo.MachineInfo.ErrorCode, computerInfo.MachineInfo.ErrorMessage);
                } 

                // The base information table is produced only for a single computer; the
                // multi-select branch never adds "baseInfoTable".
                SSCObjectTableView assignMentView = ComputerUtility.InitBaseInfoTable(computerInfo);
                dataSerializer.Add("baseInfoTable", assignMentView);

                // for App & HotFix
                if (computerInfo.MachineInfo.HotfixInfo != null && computerInfo.MachineInfo.HotfixInfo.Length > 0)
                {
                    // An empty or null hotfix list leaves out the "HotFix" key instead of sending
                    // an empty table.
                    dataSerializer.Add("HotFix", ComputerUtility.InfoTable(computerInfo.MachineInfo.HotfixInfo));
                }
                // The application table also needs the edition check, so in the IsDraviriaEdtion
                // edition "App" is never sent.
                if (computerInfo.MachineInfo.AppInfo != null && computerInfo.MachineInfo.AppInfo.Length > 0 && !ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                {
                    dataSerializer.Add("App", ComputerUtility.InfoTable(computerInfo.MachineInfo.AppInfo));
                }

                // "ScenarioName" is always added, even when empty. "ScenarioTreeId" is added only
                // when a scenario is assigned, so the client can preselect that node in the
                // scenario tree.
                dataSerializer.Add("ScenarioName", computerInfo.MachineInfo.Scenario);
                if (!string.IsNullOrEmpty(computerInfo.MachineInfo.Scenario))
                {
                    string scenarioGroupScenarioUUID = DPMUtility.CreateTreeNodeId("ScenarioGroupTree", computerInfo.MachineInfo.Scenario, WebConsole.Dpm.Business.TreeNodeType.Scenario);
                    dataSerializer.Add("ScenarioTreeId", scenarioGroupScenarioUUID);
                }
                // The single-computer screen always starts in ExecuteNow mode. The multi-select
                // branch sends no "ScenarioAssignment" key.
                dataSerializer.Add("ScenarioAssignment", AssignmentMode.ExecuteNow);
                dataSerializer.Add("ScenarioSchedule", computerInfo.ScenarioSchedule.ToString());
                dataSerializer.Add("ScheduleTime", computerInfo.ScheduleTime);

                string actionUrl = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName
                       , Request["parentID"], computerIDs, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");

                // When the screen was opened from a computer group, the breadcrumb leaves out the
                // computer-detail link and shows only the caption.
                if ("ComputerGroup".Equals(Request["from"]))
                {
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], caption, "void(0)"));
                }
                else
                {
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(computerInfo), actionUrl, caption, "void(0)"));
                }

                dataSerializer.Add("ComputerName", ComputerUtility.GetComputerDisplayName(computerInfo));
            }
            else
            {
                // The defaults are an empty tree id, schedule "0" and an empty time. No computer
                // name, base info or scenario name is sent for a multiple selection.
                dataSerializer.Add("ScenarioTreeId", "");
                dataSerializer.Add("ScenarioSchedule", "0");
                dataSerializer.Add("ScheduleTime", "");
                dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], caption, "void(0)"));
            }

            // Both branches serialize the same hashtable, so the client has to tolerate keys that
            // only the single-computer branch provides.
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: InitScenarioAssign", pageName);
        }

        /// <summary>
        /// シナリオを割り当てます。
        /// </summary>
        private void AssignScenario()
        {
            logger.InfoFormat("Enter : {0} :: AssignScenario", pageName);
            string computerIDs = Request["extensionData"];
            if (string.IsNullOrEmpty(computerIDs))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // Each id is handled on its own. An exception on one computer ends the loop, and
            // computers earlier in the list have already had UpdateScenarioAssignment called.
            string[] macIDArray = computerIDs.Split(',');
            // コンピュータIDを取得する
            foreach (string macID in macIDArray)
            {
                ComputerIdentifier targetIdentifier = new ComputerIdentifier(macID);
                // The computer is fetched again here instead of reusing screen data, so the update
                // starts from the server's current record.
                IComputerInfo computerInfo = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetComputer(targetIdentifier, GetPowerStatusKind.ExceptionStatus, false);

                // SetScenario prepares the fetched record before it is submitted with the
                // UpdateScenario mode.
                ComputerUtility.SetScenario(computerInfo);
                DpmAPIManager.GetAPI(this.Session.SessionID).Execute.UpdateScenarioAssignment(computerInfo, AssignmentMode.UpdateScenario);
            }

            Hashtable datas = new Hashtable();
            // The request's executeSnr value is echoed back unchanged; this handler itself never
            // starts a scenario.
            datas.Add("executeSnr", Request["executeSnr"]);
            Response.Write(JsonSerializer.Instance.ToJson(datas));

            logger.InfoFormat("Exit : {0} :: AssignScenario", pageName);
        }

        /// <summary>
        /// シナリオを実行します。
        /// </summary>
        private void ExecuteScenario()
        {
            logger.InfoFormat("Enter : {0} :: ExecuteScenario", pageName);
            string computerIDs = Request["extensionData"];
            if (string.IsNullOrEmpty(computerIDs))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            
            string[] macIDArray = computerIDs.Split(',');

            // コンピュータIDを取得する
            IList<ComputerIdentifier> targetIdentifierList = new List<ComputerIdentifier>();

            // The identifiers are collected first so that all computers are passed to
            // StartScenario together in one call instead of one call per computer.
            for (int i = 0; i < macIDArray.Length; i++)
            {
                ComputerIdentifier computerIdentifier = new ComputerIdentifier(macIDArray[i]);
                targetIdentifierList.Add(computerIdentifier);
            }

            // Nothing is written to the response on success; failures surface only as exceptions.
            DpmAPIManager.GetAPI(this.Session.SessionID).Execute.StartScenario(targetIdentifierList);

            logger.InfoFormat("Exit : {0} :: ExecuteScenario", pageName);
        }

        #endregion

        #region Tree

        /// <summary>
        /// Returns the full scenario group tree, built with the requested "scenario" value passed
        /// through to ScenarioUtility.
        /// </summary>
        private void InitScenarioTree()
        {
            logger.InfoFormat("Enter : {0} :: InitScenarioTree", pageName);
            Hashtable dataSerializer = new Hashtable();

            SSCTree tree = ScenarioUtility.GetScenarioGroupTree(true, Request["scenario"]);
            dataSerializer.Add("tree", tree);

            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: InitScenarioTree", pageName);
        }

        /// <summary>
        /// Returns the children of the tree node given in the "id" parameter under the key
        /// "subTree", for nodes loaded after the initial tree.
        /// </summary>
        private void LoadSubScenarioTree()
        {
            logger.InfoFormat("Enter : {0} :: LoadSubScenarioTree", pageName);
            Hashtable datas = new Hashtable();
            datas.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"], true));
            Response.Write(JsonSerializer.Instance.ToJson(datas));

            logger.InfoFormat("Exit : {0} :: LoadSubScenarioTree", pageName);
        }

        #endregion
    }
}
