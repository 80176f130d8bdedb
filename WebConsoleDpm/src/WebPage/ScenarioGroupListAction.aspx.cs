/*
 * Lists the direct child scenario groups as a paged, sorted table and deletes selected groups.
 * Page_Load dispatches on the action. "show" also adds the breadcrumb, the page-size combo box and
 * three license-filtered menus through Initialize. "deleteScenarioGroup" deletes every id in a
 * comma-separated list, and "refresh" and "getdelerrorgroups" add nothing of their own. Every
 * recognised action then falls through to a shared block that reads the group list again, so the
 * response reflects any deletion just made. An unrecognised action returns early and writes no
 * response.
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
    public partial class Resource_Scenario_Action_ScenarioGroupListAction : SSCPage
    {
        private static log4net.ILog logger = DpmLog.WebConsole;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            // Logs the incoming request before any dispatch, so failed requests are also recorded.
            DPMUtility.DumpHttpReuest(Request, logger);
            Hashtable dataSerializer = new Hashtable();
            switch (Request["action"])
            {
                case "getdelerrorgroups":
                    break;
                case "refresh":
                    break;
                case "show":
                    Initialize(dataSerializer);
                    break;
                case "deleteScenarioGroup":
                    // "a,b" yields two deletions; an empty value yields one empty id. A missing
                    // "selected" value makes Split fail on null.
                    string[] selected = Request["selected"].Split(',');
                    for (int i = 0; i < selected.Length; i++)
                    {
                        // Deletions run one at a time; if one throws, the rest are skipped and no
                        // table is written.
                        DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteScenarioGroup(
                            selected[i]);
                    }
                    break;
                // Returning here skips both the table block and Response.Write, so an unknown
                // action gets an empty response.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
                    return;
            }
            {
                // init table
                SSCPage.TableParameters tableParameters = new SSCPage.TableParameters("scenariogrouplisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

                // Read after the switch, so groups deleted in this same request are already
                // absent.
                IList<IScenarioGroupInfo> scenarioGroupList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGroupOfScenarioGroup().ScenarioGroupList;

                // The tree node id comes from the "id" request value, and the page size and page
                // come from the table parameters.
                SSCTableView scenarioGroupListTable = ScenarioUtility.InitScenarioGroupTable(
                    DPMUtility.GetManagerTreeNodeId(Request["id"]),
                    scenarioGroupList, tableParameters.MaxRows, tableParameters.CurrentPage);

                // Sorting uses the column and direction from the table parameters, applied after
                // the table has been filled.
                scenarioGroupListTable.tableModel.Sort(tableParameters.SortColumn, tableParameters.IsAsc);
                
                dataSerializer.Add("scenariogrouplisttable", scenarioGroupListTable);

                // The same view is also handed to CommonUtility.SaveDetailTableView under the id
                // used in the JSON.
                CommonUtility.SaveDetailTableView(scenarioGroupListTable, "scenariogrouplisttable");
            }
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }

        /// <summary>
        /// Called only for "show"; adds the page chrome that the other actions do not resend.
        /// </summary>
        private void Initialize(Hashtable dataSerializer)
        {
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            // The three menus differ only in the third section key ("Resource", "Configuration",
            // "ScenarioGroupResource"), and each is filtered by CurrentLicenseValue.
            SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                                    "Resource",
                                    "ScenarioGroupList",
                                    "Resource",
                                    CurrentLicenseValue,
                                    Resources.Messages.ResourceManager);
            dataSerializer.Add("ResourceMenu", resourceMenu);

            SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                                    "Resource",
                                    "ScenarioGroupList",
                                    "Configuration",
                                    CurrentLicenseValue,
                                    Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", configurationMenu);

            SSCMenu scenarioGroupActionComboBox = CustomConfigManager.Instance.CreateMenuByLicense(
                                                                "Resource",
                                                                "ScenarioGroupList",
                                                                "ScenarioGroupResource",
                                                                CurrentLicenseValue,
                                                                Resources.Messages.ResourceManager);
            dataSerializer.Add("scenarioGroupActionComboBox", scenarioGroupActionComboBox);

            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
        }
    }
}
