/*
 * Serves one scenario group list request and answers with JSON. The "action" request value picks
 * the work: it may delete the selected groups, or for "show" add the node path, display-count box
 * and menus through Initialize. Every known action then rebuilds the group table from the current
 * list. The table is stored as the detail view and written out with the rest of the Hashtable. An
 * unknown or missing action logs a warning and writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.WebPage;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_Action_ScenarioGroupListAction : SSCPage, IRequiresSessionState
    {
        private static ILog logger = DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.{1}", this.GetType().Name, "Page_Load");
            DPMUtility.DumpHttpReuest(Request, logger);
            Hashtable returnData = new Hashtable();
            var action = Request["action"];
            // Both "refresh" and "deleteScenarioGroup" fall through to the table rebuild below, so
            // the reply is the same table with or without the deletion.
            switch (action)
            {
                case "refresh":
                    break;
                case "deleteScenarioGroup":
                    // "selected" holds comma-separated IDs: "a,b" deletes a, then b, each through
                    // the session's API.
                    foreach (string selectedId in Request["selected"].Split(','))
                    {
                        DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenarioGroup(selectedId);
                    }
                    break;
                case "show":
                    Initialize(returnData);
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    return;
            }
            // The table parameters come from fixed arguments rather than request values, so paging
            // and sort start from the same defaults on every call.
            TableParameters groupTableParameters = new TableParameters("scenariogrouplisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // The list is read after any deletion, so deleted groups are already absent from the
            // returned table.
            IList<IScenarioGroupInfo> groupList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGroupOfScenarioGroup().ScenarioGroupList;
            SSCTableView groupTableView = ScenarioUtility.InitScenarioGroupTable(DPMUtility.GetManagerTreeNodeId(Request["id"]), groupList, groupTableParameters.MaxRows, groupTableParameters.CurrentPage);
            groupTableView.tableModel.Sort(groupTableParameters.SortColumn, groupTableParameters.IsAsc);
            returnData.Add("scenariogrouplisttable", groupTableView);
            // The saved view uses the same key as the JSON entry.
            CommonUtility.SaveDetailTableView(groupTableView, "scenariogrouplisttable");
            Response.Write(JsonSerializer.Instance.ToJson(returnData));
            logger.InfoFormat("Exit : {0}.{1}", this.GetType().Name, "Page_Load");
        }

        /// <summary>
        /// 初始化画面的显示件数和菜单
        /// </summary>
        private void Initialize(Hashtable dataSerializer)
        {
            logger.DebugFormat("Enter : {0}.{1}", this.GetType().Name, "Initialize");
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupList", "Resource", CurrentLicenseValue, Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", menu);
            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupList", "Configuration", CurrentLicenseValue, Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", configurationMenu);
            SSCMenu menuScenarioGroupAction = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ScenarioGroupList", "ScenarioGroupResource", CurrentLicenseValue, Messages.ResourceManager);
            dataSerializer.Add("scenarioGroupActionComboBox", menuScenarioGroupAction);
            logger.DebugFormat("Exit : {0}.{1}", this.GetType().Name, "Initialize");
        }
    }
}
