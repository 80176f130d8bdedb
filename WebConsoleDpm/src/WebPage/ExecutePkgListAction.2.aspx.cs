/*
 * Answers a request for the list of packages on one computer with a JSON object. Page_Load reads
 * the computer ID from extensionData, rejects an empty one with an InternalOperationException, and
 * then dispatches on action. "show" goes through Initialize, which puts the node path, the
 * display-count combo box and the configuration menu around the package table. "refresh" rebuilds
 * only the table. Both paths end in createPackageListTable, which fetches the client packages,
 * wraps them in a PackageViewTableModel, sorts the view and keeps it in session. An unrecognized
 * action still writes the empty Hashtable as the response.
 */
#region -- using ----

using System;
using System.Collections;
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
    public partial class Resource_Computer_Action_ExecutePkgListAction : SSCPage, IRequiresSessionState
    {
        //Logger
        private static readonly ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        /// <summary>
        /// Type name used in every entry and exit log line, computed once for the type rather than
        /// per request.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ExecutePkgListAction).Name;

        // The default profile as an instance of a derived class
        protected new ProfileCommon Profile
        {
            get
            {
                // Casts the context profile to the generated ProfileCommon type; the new modifier
                // hides the base Profile, so code in this page sees the typed version.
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
            // Collects every value returned to the client; entries are added with Hashtable.Add,
            // which throws on a duplicate key, so each key may be added only once per request.
            Hashtable dataSerializer = new Hashtable();


            string computerID = Request["extensionData"];
            // The ID is required by both actions, so it is checked before dispatching.
            if ( string.IsNullOrEmpty(computerID) )
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            ComputerIdentifier identifier = new ComputerIdentifier(computerID);
            switch (Request["action"])
            {
                case "show":
                    // Initialize already calls createPackageListTable, so show must not call it
                    // again; a second Add of packagelisttable would throw.
                    Initialize(identifier, dataSerializer);
                    break;
                case "refresh":
                    createPackageListTable(identifier, dataSerializer);
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // Written after the switch so that every branch, including the warning branch,
            // produces a JSON body.
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize(ComputerIdentifier identifier, Hashtable dataSerializer)
        {
            logger.InfoFormat("Enter : {0} :: Initialize", pageName);
            // The computer record is used here only for its computer name, which labels both the
            // node path and the return link.
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(identifier, GetPowerStatusKind.GetStatus, false);

            string actionName = Resources.Message.DPM.Global.Title_ExcutePackageList;

            // Builds the link back to this computer's detail action from the computer name, the
            // parent tree ID and the identifier's ID.
            string retActionUrl = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName, Request["parentID"], identifier.ID, URL_COMPUTERDETAIL, URL_COMPUTERDETAILACTION);
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], computerInfo.MachineInfo.ComputerName, retActionUrl, actionName, URL_VOID));

            dataSerializer.Add("displayNumberComoboBox",DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));

            createPackageListTable(identifier, dataSerializer);

            // Create menu by license.
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ExecutePkgList", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
            dataSerializer.Add("ConfigurationMenu", menu);

            logger.InfoFormat("Exit : {0} :: Initialize", pageName);
        }

        private void createPackageListTable(ComputerIdentifier identifier, Hashtable dataSerializer)
        {
            // Fetched again on every call, so a refresh shows the current package list rather than
            // a cached one.
            ClientPackageInfo[] packageList = DpmAPIManager.GetAPI(Session.SessionID).Package.GetClientPackageList(identifier);

            // Uses the default display count and fixed paging and sort settings; the page, row
            // count, sort column and direction are then read back through param's properties.
            TableParameters param = new TableParameters("packageInfoList",DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            SSCTableView packageViewTable = InitPackageViewTable(packageList, param.MaxRows, param.CurrentPage);
            // Sorting is done on the view's model after the view is built, so the same sorted
            // object is both serialized and saved to session.
            packageViewTable.tableModel.Sort(param.SortColumn, param.IsAsc);

            dataSerializer.Add("packagelisttable", packageViewTable);
            // Write to session to support sorting again.
            CommonUtility.SaveDetailTableView(packageViewTable, "packagelisttable");
        }

        #region View Factory

        /// <summary>
        /// Create PackageView table.
        /// </summary>
        /// <param name="packageList">packageList</param>
        /// <returns>set to tableView</returns>
        SSCTableView InitPackageViewTable(ClientPackageInfo[] packageList, int maxRow, int current)
        {
            SSCTableView tableView = new SSCTableView();

            PackageViewTableModel packageViewTable = null;

            // Set the table headers (table heads are bound to the model)
            packageViewTable = new PackageViewTableModel();
            // The model receives the raw package array; each package is turned into cells later
            // through ConvertToCell.
            packageViewTable.SetObjects(packageList);

            PackageViewTableModel pkgViewTable = packageViewTable;
            // The four header texts must stay in the same order as the model's tableColList, since
            // the column index links each header to its cell.
            string[] strs = {(string)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_PackageID"),
                                    (string)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_Summary"),
                                    (string)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_AppliedDate"),
                                    (string)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_AppliedStatus")};
            // Widths pair with the headers by position and add up to 100%.
            pkgViewTable.head = DPMUtility.CreateTableHeadRow(strs, new string[] { "30%", "25%", "25%", "20%" });

            // Create SSCTableView.
            tableView = DPMUtility.CreateSSCTableView(packageViewTable, maxRow, current);

            return tableView;
        }

        #endregion

        /// <summary>
        /// SSCTableModel factory (inner class).
        /// </summary>
        private class PackageViewTableModel : SSCTableModel
        {
            private const string COL_PKGID = "PkgID";
            private const string COL_PKGSUMMARY = "PkgSummary";
            private const string COL_PKGAPPDATE = "PkgAppDate";
            private const string COL_PKGAPPSTATUS = "PkgAppStatus";

            // table columns' copy
            private static string[] tableColList = {COL_PKGID,COL_PKGSUMMARY,COL_PKGAPPDATE,COL_PKGAPPSTATUS};

            /// <summary>
            /// Takes the column count, four, from tableColList, so it stays equal to the length of
            /// the column list.
            /// </summary>
            public PackageViewTableModel()
                : base(tableColList.Length)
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
                SSCTableCell tableCell = new SSCTableCell();

                // Any object that is not a ClientPackageInfo becomes null here, and that null is
                // what the cell helpers receive.
                ClientPackageInfo packageInfo = obj as ClientPackageInfo;
                // Maps the numeric column to its name; an index outside 0 to 3 throws
                // IndexOutOfRangeException.
                string strCol = tableColList[column];
                
                switch (strCol)
                {
                    case COL_PKGID:
                        tableCell = PackageUtility.CreatePackageIDCell(packageInfo);
                        break;
                    case COL_PKGSUMMARY:
                        tableCell = PackageUtility.CreateSummaryCell(packageInfo);
                        break;
                    case COL_PKGAPPDATE:
                        tableCell = PackageUtility.CreateAppDateCell(packageInfo);
                        break;
                    case COL_PKGAPPSTATUS:
                        // The status cell is built from the Installed flag alone, while the other
                        // columns receive the whole package object.
                        tableCell = PackageUtility.CreateAppStatusCell(packageInfo.Installed);
                        break;
                    // An unmatched name returns the empty cell created at the top of the method.
                    default:
                        break;
                }
                return tableCell;
            }
        }
    }
}
