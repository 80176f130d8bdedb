/*
 * Returns, as JSON, the hot fixes and applications recorded for one computer. Page_Load accepts
 * only the show and refresh actions. For those it requires extensionData and looks the computer up
 * by UUID and MAC address; on show it first lets Initialize add the node path, configuration menu
 * and edition flag. InitMachineInfoTable turns each non-empty hot-fix or application list into a
 * one-column MachineInfoTableModel view, which is then sorted, sent under its own key and saved in
 * session. Any other action logs a warning and writes no response body.
 */
#region -- using ----

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using log4net;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

#endregion

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_HotFixServicePackAction : SSCPage, IRequiresSessionState
    {
        //Logger
        private static readonly ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        private static readonly string pageName = typeof(Resource_Computer_Action_HotFixServicePackAction).Name;

        // The default profile as an instance of a derived class
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        // Because the Global ASA file is overwritten by other programs,
        // you should only access it by using the type cast
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);
            // Both actions share the lookup and table code; any other value skips straight to the
            // warning without writing a response.
            if ("show".Equals(Request["action"]) || "refresh".Equals(Request["action"]))
            {
                Hashtable dataSerializer = new Hashtable();
                string computerID = Request["extensionData"];
                if (string.IsNullOrEmpty(computerID))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(7890);
                }
                ComputerIdentifier identifier = new ComputerIdentifier(computerID);
                // Looks up the target by UUID and MAC without requesting power status, resolving
                // the IP through the specified MAC. If the result is null, the empty Hashtable is
                // still written below.
                IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(identifier.UUID, identifier.MACAddress, GetPowerStatusKind.None, (int)IPAddressLookupKind.SpecifiedMACAddress);
                if (computerInfo != null)
                {
                    // initialize page
                    if ("show".Equals(Request["action"]))
                    {
                        // Runs before the tables are added; its keys differ from the table keys,
                        // so the later Add calls do not collide.
                        Initialize(dataSerializer, computerInfo);
                    }

                    // Write to hotfix detail datatable.
                    if (computerInfo.MachineInfo.HotfixInfo != null && computerInfo.MachineInfo.HotfixInfo.Length > 0)
                    {
                        TableParameters hotfixListParam = new TableParameters("hotfixlisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

                        SSCTableView hotfixTableView = InitMachineInfoTable(computerInfo.MachineInfo.HotfixInfo, Resources.Messages.Text_HotfixName);
                        hotfixTableView.tableModel.Sort(hotfixListParam.SortColumn, hotfixListParam.IsAsc);

                        // The JSON key hotfixtable differs from the session key hotfixlisttable
                        // used on the next line.
                        dataSerializer.Add("hotfixtable", hotfixTableView);
                        CommonUtility.SaveDetailTableView(hotfixTableView, "hotfixlisttable");
                    }

                    // Write to App detail datatable.
                    if (computerInfo.MachineInfo.AppInfo != null && computerInfo.MachineInfo.AppInfo.Length > 0)
                    {
                        TableParameters appListParam = new TableParameters("applisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

                        SSCTableView appTableView = InitMachineInfoTable(computerInfo.MachineInfo.AppInfo, Resources.Messages.Text_AppName);
                        appTableView.tableModel.Sort(appListParam.SortColumn, appListParam.IsAsc);

                        dataSerializer.Add("apptable", appTableView);
                        CommonUtility.SaveDetailTableView(appTableView, "applisttable");
                    }
                }
                else
                {
                    logger.Warn("computerInfo is null.");
                }
                Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            }
            else
            {
                logger.Warn("Request[\"action\"] is error.");
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize(Hashtable dataSerializer, IComputerInfo computerInfo)
        {
            logger.InfoFormat("Enter : {0} :: Initialize", pageName);

            string actionName = string.Empty;
            // The edition check selects the hot-fix list title; otherwise the hot-fix and
            // application list title is used.
            if (ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                actionName = Resources.Message.DPM.Global.Title_HotFixList;
            }
            else
            {
                actionName = Resources.Message.DPM.Global.Title_HotFixApplicationList;
            }

            // The selection ID is the UUID, a colon, then the primary MAC value; for example, UUID
            // U and MAC M give U:M.
            string selectID = computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue;
            string retActionUrl = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName, Request["parentID"], selectID, URL_COMPUTERDETAIL, URL_COMPUTERDETAILACTION);
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], computerInfo.MachineInfo.ComputerName, retActionUrl, actionName, URL_VOID));

            // Create menu by license.
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "HotFix", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", menu);

            // Sends the same edition check used for the title to the client under the key
            // productType.
            dataSerializer.Add("productType", ProductManager.Instance.ManifestInfo.IsDraviriaEdtion());

            logger.InfoFormat("Exit : {0} :: Initialize", pageName);
        }

        /// <summary>
        /// Initialize HotFix List Table
        /// </summary>
        /// <param name="machineInfos"></param>
        /// <returns></returns>
        private SSCTableView InitMachineInfoTable(string[] machineInfos, string tableHeadText)
        {
            logger.DebugFormat("Enter : {0} :: InitMachineInfoTable", pageName);

            MachineInfoTableModel packageAppTable = new MachineInfoTableModel();
            packageAppTable.SetObjects(machineInfos);
            // A single header text, matching the model's single column.
            packageAppTable.head = DPMUtility.CreateTableHeadRow(tableHeadText);

            // Built without paging arguments, so this view is created from the model alone.
            SSCTableView tableView = CommonUtility.CreateSSCTableView(packageAppTable);

            logger.DebugFormat("Exit : {0} :: InitMachineInfoTable", pageName);
            return tableView;
        }

        /// <summary>
        /// SSCTableModel factory (inner class).for hotfix .
        /// </summary>
        private class MachineInfoTableModel : SSCTableModel
        {
            /// <summary>
            /// One column, so each string in the list becomes one row with one cell.
            /// </summary>
            public MachineInfoTableModel()
                : base(1)
            {
            }

            /// <summary>
            /// Convert object to table cell.
            /// </summary>
            /// <param name="obj">source object</param>
            /// <param name="column">column index</param>
            /// <returns>converted table cell</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // The column argument is not used because there is only one column; a null or
                // non-string entry is logged and shown as an empty string.
                string name = obj as string;
                if (name == null)
                {
                    logger.Warn("Hotfix or App info is null.");
                    name = string.Empty;
                }

                // The same string serves as both the displayed text and the sort key, so rows sort
                // by name.
                return DPMUtility.CreateTextSortCell(name, name);
            }
        }
    }
}
