/*
 * Serves the scenario-assignment screen for one computer as a set of request actions, chosen by
 * the "action" parameter, each writing its own JSON response. "assign" loads the computer's
 * details and current scenario settings. "initSnrTree" and "delayLoad" feed the scenario picker
 * tree one level at a time. "submit_assign" stores the chosen scenario, and "executesnr" starts
 * the computer's scenario. Computer-bound actions find their target through the "extensionData"
 * parameter parsed into a ComputerIdentifier, and every handler gets its API handle from the
 * current session ID, so the page keeps no state between requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.WebPage;
using Res = Resources.Message.DPM;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_AssignScenarioAction : SSCPage, IRequiresSessionState
    {
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Computed once from the type name; it only tags the enter and exit log lines of every
        /// handler.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_AssignScenarioAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // A missing or unknown action is only logged as a warning, and no JSON is written for
            // it.
            switch (Request["action"])
            {
                case "assign":
                    InitScenarioAssign();
                    break;

                case "submit_assign":
                    AssignScenario();
                    break;

                case "executesnr":
                    ExecuteScenario();
                    break;

                case "initSnrTree":
                    InitScenarioTree();
                    break;

                case "delayLoad":
                    LoadSubScenarioTree();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }
        #region // Scenario Assign
        private void InitScenarioAssign()
        {
            logger.InfoFormat("Enter : {0} :: InitScenarioAssign", pageName);
            Hashtable serializerData = new Hashtable();

            string title = Res.Global.Title_ApplyScenario;
            string extensionData = Request["extensionData"];
            // Every computer action needs the target ID; without it the request fails before any
            // API call is made.
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier target = new ComputerIdentifier(extensionData);
            // Loaded with the Online power-status kind. A nonzero ErrorCode on the returned
            // machine info becomes an OperationException carrying the server's code and message,
            // so no partial data is sent.
            IComputerInfo item = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(target.UUID, target.MACAddress, GetPowerStatusKind.Online, 1);
            if (item.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(item.MachineInfo.ErrorCode, item.MachineInfo.ErrorMessage);
            }

            SSCObjectTableView baseInfoTable = ComputerUtility.InitBaseInfoTable(item);
            serializerData.Add("baseInfoTable", baseInfoTable);

            #region [Object/Host Information]
            // [Hot Fix]
            if (item.MachineInfo.HotfixInfo != null && item.MachineInfo.HotfixInfo.Length > 0)
            {
                // "HotFix" is added only when hot-fix data exists, so the client must treat the
                // key as optional.
                serializerData.Add("HotFix", ComputerUtility.InfoTable(item.MachineInfo.HotfixInfo));
            }
            // [Product Information]
            if (item.MachineInfo.AppInfo != null && item.MachineInfo.AppInfo.Length > 0 &&
                !ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                // "App" is optional in the same way, and it is also left out whenever
                // IsDraviriaEdtion() returns true.
                serializerData.Add("App", ComputerUtility.InfoTable(item.MachineInfo.AppInfo));
            }
            #endregion

            // Scenario Assignment
            serializerData.Add("ScenarioName", item.MachineInfo.Scenario);
            // The tree node ID is built only when a scenario is assigned. Without one,
            // "ScenarioTreeId" is absent while "ScenarioName" is still sent with the empty or null
            // value.
            if (!string.IsNullOrEmpty(item.MachineInfo.Scenario))
            {
                string scenarioNodeId = DPMUtility.CreateTreeNodeId("ScenarioGroupTree",
                    item.MachineInfo.Scenario, TreeNodeType.Scenario);
                serializerData.Add("ScenarioTreeId", scenarioNodeId);
            }
            // This response always reports Auto, whereas submit_assign saves the assignment as
            // Manual.
            serializerData.Add("ScenarioAssignment", AssignmentMode.Auto);
            serializerData.Add("ScenarioSchedule", item.ScenarioSchedule.ToString());
            serializerData.Add("ScheduleTime", item.ScheduleTime);

            string link = DPMUtility.GetActinSelectedUrl(item.MachineInfo.ComputerName, Request["parentID"],
                extensionData, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");

            // When the request comes from a group listing, the breadcrumb is the parent node plus
            // this screen's title. Otherwise the computer name is inserted as a link to its detail
            // page before the title.
            if ("ComputerGroup".Equals(Request["from"]))
            {
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], title, "void(0)"));
            }
            else
            {
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"],
                    item.MachineInfo.ComputerName, link, title, "void(0)"));
            }
            serializerData.Add("ComputerName", item.MachineInfo.ComputerName);

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.InfoFormat("Exit : {0} :: InitScenarioAssign", pageName);
        }

        private void AssignScenario()
        {
            logger.InfoFormat("Enter : {0} :: AssignScenario", pageName);

            string id = Request["extensionData"];
            if (string.IsNullOrEmpty(id))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier target = new ComputerIdentifier(id);
            // The computer is reloaded from the server on submit. ComputerUtility.SetScenario must
            // apply the submitted choice to this object before UpdateScenarioAssignment saves it.
            IComputerInfo item = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(target, GetPowerStatusKind.Online, false);

            ComputerUtility.SetScenario(item);
            DpmAPIManager.GetAPI(Session.SessionID).Execute.UpdateScenarioAssignment(item, AssignmentMode.Manual);

            Hashtable serializerData = new Hashtable();
            // The "executeSnr" value is echoed back unchanged; this action does not start the
            // scenario itself, which is left to the separate "executesnr" action.
            serializerData.Add("executeSnr", Request["executeSnr"]);

            Response.Write(JsonSerializer.Instance.ToJson(serializerData));

            logger.InfoFormat("Exit : {0} :: AssignScenario", pageName);
        }

        private void ExecuteScenario()
        {
            logger.InfoFormat("Enter : {0} :: ExecuteScenario", pageName);

            string id = Request["extensionData"];
            if (string.IsNullOrEmpty(id))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier target = new ComputerIdentifier(id);
            IList<ComputerIdentifier> ids = new List<ComputerIdentifier>();
            ids.Add(target);
            // StartScenario takes a list, so the single target is wrapped in a one-element list;
            // nothing is written to the response on success.
            DpmAPIManager.GetAPI(Session.SessionID).Execute.StartScenario(ids);

            logger.InfoFormat("Exit : {0} :: ExecuteScenario", pageName);
        }

        private void InitScenarioTree()
        {
            logger.InfoFormat("Enter : {0} :: InitScenarioTree", pageName);

            Hashtable hash = new Hashtable();
            // Builds the top of the scenario group tree, passing the "scenario" parameter through;
            // deeper levels are fetched later by "delayLoad".
            SSCTree tree = ScenarioUtility.GetScenarioGroupTree(true, Request["scenario"]);
            hash.Add("tree", tree);
            Response.Write(JsonSerializer.Instance.ToJson(hash));

            logger.InfoFormat("Exit : {0} :: InitScenarioTree", pageName);
        }

        private void LoadSubScenarioTree()
        {
            logger.InfoFormat("Enter : {0} :: LoadSubScenarioTree", pageName);

            Hashtable hash = new Hashtable();
            // Returns only the children of the node named by the "id" parameter, under the
            // "subTree" key.
            hash.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"], true));
            Response.Write(JsonSerializer.Instance.ToJson(hash));

            logger.InfoFormat("Exit : {0} :: LoadSubScenarioTree", pageName);
        }
        #endregion // Scenario Assign
    }
}
