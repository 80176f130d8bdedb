/*
 * Answers the scenario execution confirmation widget and writes its result as JSON. With action
 * "show" it turns a comma-separated list of computer IDs into a map from scenario name to computer
 * names and stores that map in session. It then returns the selected scenario's info, options and
 * computer list tables, along with the navigation path. With action "submit" it starts the
 * scenario on every listed computer. The computer list table is built by CMPListTableModel, which
 * reads the map back from session under the same key, so the map must be saved before those rows
 * are converted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Web.UI.WebControls;

using Caltetix.Dpm;

using log4net;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

using Caltetix.Dpm.Client.Manager;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using Resources.Message.DPM;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// This web page is a handler which server for scenario execute confirm widget.
    /// </summary>
    public partial class Resource_Computer_Action_ScenarioExecuteConfirmAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// One static logger is shared by all requests to this page and used for the enter, exit,
        /// warning and error traces.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
 
        /// <summary>
        /// The page name which contains this class.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ScenarioExecuteConfirmAction).Name;

        #region private static readonly string scenarioMachinesKey

        /// <summary>
        /// Session key written by Page_Load and read by CMPListTableModel.ConvertToRows; both sides
        /// must use this one field, or the computer list table comes out empty.
        /// </summary>
        private static readonly string scenarioMachinesKey = "ScenarioExecuteConfirmScenarioMachines";

        #endregion private static readonly string scenarioMachinesKey

        #region Page_Load

        /// <summary>
        /// page load.
        /// 1>. Get request paras.
        /// 2>. Get data from dpm api
        /// 3>. Response Json data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", Resource_Computer_Action_ScenarioExecuteConfirmAction.pageName);
            DPMUtility.DumpHttpReuest(Request, logger);
            // Everything returned to the client goes into this table, which is serialized once at
            // the end; "submit" and unknown actions add nothing to it.
            Hashtable data = new Hashtable();
            string pageTitle = Global.Title_ScenarioComfim;
            // A missing or unrecognized action falls through to default, which only logs a
            // warning, so the response is the empty table.
            switch (Request["action"])
            {
                case "show":
                    {
                        // The computer IDs arrive comma-separated, e.g. "id1,id2" gives two IDs;
                        // an empty or missing value aborts the request before anything is written.
                        string extensionData = Request["extensionData"] as string;
                        if (string.IsNullOrEmpty(extensionData))
                        {
                            logger.Error("computerIDList is null");
                            throw new InternalOperationException(7890);
                        }
                        // Split keeps empty entries, so "id1,,id2" yields three items and the
                        // middle one is passed to ComputerIdentifier as an empty string.
                        string[] computerIDList = extensionData.Split(',');
                        string selectScenario = string.Empty;
                        //create a dictionary to save ComputerName/scenario pair.
                        Dictionary<string, List<string>> scenarioMachines = new Dictionary<string, List<string>>();

                        //Check whether it is execute for a node, if parentID is empty it is a node, else it is execute for a machine
                        if (string.IsNullOrEmpty(Request["parentID"]))
                        {
                            // An empty parentID means a group node is being run, so every listed
                            // computer is fetched and grouped by its scenario.
                            for (int i = 0; i < computerIDList.Length; i++)
                            {
                                ComputerIdentifier machineId = new ComputerIdentifier(computerIDList[i]);
                                IComputerInfo machineInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(machineId,
                                                                                             GetPowerStatusKind.None, false);
                                // Groups computer names under their scenario; e.g. A and B on S1
                                // and C on S2 give {S1:[A,B], S2:[C]}.
                                if (!scenarioMachines.ContainsKey(machineInfo.MachineInfo.Scenario))
                                {
                                    List<string> cmpNameList = new List<string>();
                                    cmpNameList.Add(machineInfo.MachineInfo.ComputerName);
                                    scenarioMachines.Add(machineInfo.MachineInfo.Scenario, cmpNameList);
                                }
                                else
                                {
                                    scenarioMachines[machineInfo.MachineInfo.Scenario].Add(machineInfo.MachineInfo.ComputerName);
                                }
                            }
                            //Get all scenarioName
                            string[] scenarioNameList = new string[scenarioMachines.Count];
                            // Copies the keys in the dictionary's enumeration order. When the
                            // request names no scenario, the first of them becomes the default
                            // selection.
                            scenarioMachines.Keys.CopyTo(scenarioNameList, 0);
                            data.Add("scenarioName", scenarioNameList);
                            if (string.IsNullOrEmpty(Request["selectScenario"]))
                            {
                                selectScenario = scenarioNameList[0];
                            }
                            else
                            {
                                // The caller's selection is used as given, so it drives which
                                // scenario's info and computer rows are returned.
                                selectScenario = Request["selectScenario"];
                            }
                            data.Add("selectScenario", selectScenario);
                            // Tells the client which page to return to; a group node defaults to
                            // "group".
                            if (string.IsNullOrEmpty(Request["parentPage"]))
                            {
                                data.Add("parentPage", "group");
                            }
                            else
                            {
                                data.Add("parentPage", Request["parentPage"]);
                            }

                            //Add node path
                            data.Add("nodepath", DPMUtility.GetNodepath(Request["id"], pageTitle, "javascript:return void(0);"));
                        }
                        else
                        {
                            // In the single-machine case only the first ID is looked up; any
                            // further IDs are not added to the map.
                            ComputerIdentifier machineId = new ComputerIdentifier(computerIDList[0]);
                            IComputerInfo machineInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(machineId,
                                                                                         GetPowerStatusKind.None, false);
                            if (!scenarioMachines.ContainsKey(machineInfo.MachineInfo.Scenario))
                            {
                                List<string> cmpNameList = new List<string>();
                                cmpNameList.Add(machineInfo.MachineInfo.ComputerName);
                                scenarioMachines.Add(machineInfo.MachineInfo.Scenario, cmpNameList);
                            }
                            else
                            {
                                scenarioMachines[machineInfo.MachineInfo.Scenario].Add(machineInfo.MachineInfo.ComputerName);
                            }
                            //Add node path
                            if ("ComputerGroup".Equals(Request["from"]))
                            {
                                // Coming from a computer group, the path ends at the parent group
                                // with the page title, without a computer entry.
                                data.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], pageTitle, "void(0)"));
                            }
                            else
                            {
                                // The computer detail link identifies the machine by UUID and
                                // primary MAC joined with a colon, e.g. "uuid:mac".
                                string computerKey = machineInfo.MachineInfo.UUID + ":" + machineInfo.MachineInfo.PrimaryMACAddress.MacValue;
                                string computerAction = DPMUtility.GetActinSelectedUrl(machineInfo.MachineInfo.ComputerName, Request["parentID"],
                                                                      computerKey, "Resource/Computer/ComputerDetail.aspx",
                                                                      "Resource/Computer/Action/ComputerDetailAction.aspx");
                                data.Add("nodepath",
                                     DPMUtility.GetNodepath(Request["parentID"], machineInfo.MachineInfo.ComputerName,
                                                            computerAction, pageTitle, "void(0)"));
                                // parentPage is only set here in the single-machine branch; the
                                // ComputerGroup route sends none.
                                data.Add("parentPage", "computer");
                            }
                            selectScenario = machineInfo.MachineInfo.Scenario;
                            // Here "scenarioName" is a single string, while the group branch sends
                            // an array of names, so the client receives two shapes under one key.
                            data.Add("scenarioName", selectScenario);

                        }
                        // Must run before InitCMPListTable, whose model reads this map from
                        // session; each "show" request replaces the previous map.
                        CommonUtility.SaveDetailViewDataToSession(scenarioMachinesKey, scenarioMachines);
                        // extensionData and parentID are echoed back so the client can send them
                        // again with the later "submit" request.
                        data.Add("extensionData", Request["extensionData"]);
                        data.Add("parentID", Request["parentID"]);

                        //Query scenario info and fill info to data table.
                        if (string.IsNullOrEmpty(selectScenario))
                        {
                            // Reached when the chosen scenario name is empty, for example when a
                            // machine has no scenario assigned.
                            throw InternalOperationException.ArgumentError;
                        }
                        IScenarioInfo scenarioInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetScenarioInfo(selectScenario);
                        SSCObjectTableView snrinformationtable = ScenarioUtility.InitBaseInfoTable(scenarioInfo);
                        data.Add("snrinformationtable", snrinformationtable);
                        SSCObjectTableView optionTable = ScenarioUtility.InitOptionInfoTable(scenarioInfo);
                        data.Add("optionTable", optionTable);
                        // The computer rows are looked up by the name returned from the scenario
                        // info. It must equal a key in the session map for any rows to appear.
                        SSCObjectTableView CMPListTable = this.InitCMPListTable(scenarioInfo.ScenarioName);
                        data.Add("CMPListTable", CMPListTable);
                    }
                    break;
                case "submit":
                    {
                        // "submit" does not use the session map; it rebuilds the identifiers
                        // straight from extensionData.
                        IList<ComputerIdentifier> computerList = new List<ComputerIdentifier>();
                        string extensionData = Request["extensionData"] as string;
                        if (string.IsNullOrEmpty(extensionData))
                        {
                            logger.Error("computerIDList is null");
                            throw new InternalOperationException(7890);
                        }
                        string[] computerIDList = extensionData.Split(',');
                        for (int i = 0; i < computerIDList.Length; i++)
                        {
                            ComputerIdentifier machineId = new ComputerIdentifier(computerIDList[i]);
                            computerList.Add(machineId);
                        }

                        // All listed computers are passed in one call, and the response stays the
                        // empty table.
                        DpmAPIManager.GetAPI(Session.SessionID).Execute.StartScenario(computerList);

                    }
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // Written in every branch that does not throw, including the default one.
            Response.Write(JsonSerializer.Instance.ToJson(data));

            // The exit trace is skipped when an exception was thrown above.
            logger.InfoFormat("Exit : {0} :: Page_Load", Resource_Computer_Action_ScenarioExecuteConfirmAction.pageName);
        }

        #endregion Page_Load

        #region Scenario Information Widge

        #region InitCMPListTable

        private SSCObjectTableView InitCMPListTable(string scenarioName)
        {
            // The page itself is passed in so the model can resolve this page's local resource
            // strings.
            CMPListTableModel tableModel = new CMPListTableModel(this);
            tableModel.SetObject(scenarioName);
            return new SSCObjectTableView { tableModel = tableModel };
        }


        /// <summary>
        /// A class about generate CMP group list.
        /// </summary>
        private class CMPListTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Held only to call GetLocalResourceObject for the row label.
            /// </summary>
            private SSCPage sscPage;

            public CMPListTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Convert scenario table object to table rows.
            /// </summary>
            /// <param name="obj">scenario name.</param>
            /// <returns>The content of scenario group and computer.</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // The object set on the model is expected to be the scenario name passed in by
                // InitCMPListTable.
                string scenarioName = obj as string;
                List<SSCTableRow> tableRows = new List<SSCTableRow>();

                // Yields null when the session has no entry or holds another type, in which case
                // no rows are produced.
                Dictionary<string, List<string>> scenarioMachinesAndCMPName = CommonUtility.GetDetailViewDataFromSession(Resource_Computer_Action_ScenarioExecuteConfirmAction.scenarioMachinesKey) as Dictionary<string, List<string>>;
                //Add CMP list to table
                if (scenarioMachinesAndCMPName != null && (scenarioMachinesAndCMPName.ContainsKey(scenarioName) && scenarioMachinesAndCMPName[scenarioName] != null))
                {
                    for (int i = 0; i < scenarioMachinesAndCMPName[scenarioName].Count; i++)
                    {
                        // Only the first row carries the label, so the names read as one labelled
                        // block; e.g. [A,B] gives (label, A) and ("", B).
                        if (i == 0)
                        {
                            tableRows.Add(DPMUtility.CreateKeyValueTableRow((string)sscPage.GetLocalResourceObject("Text_CMPName"), scenarioMachinesAndCMPName[scenarioName][i]));
                        }
                        else
                        {
                            tableRows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, scenarioMachinesAndCMPName[scenarioName][i]));
                        }
                    }
                }
                // Returns an empty array when the scenario has no stored computers.
                return tableRows.ToArray();
            }
        }

        #endregion InitCMPListTable
        #endregion Scenario Information Widge

    }

}
