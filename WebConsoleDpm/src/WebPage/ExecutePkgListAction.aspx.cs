/*
 * Serves the list of packages applied to one computer, named by the "extensionData" request
 * parameter. A missing ID throws before any action is handled. "show" adds a navigation path back
 * to the computer's detail page, a display-count combo box, the package table and the
 * configuration menu; "refresh" adds only the table. Either way one Hashtable is written as JSON,
 * and an unknown action leaves it empty. The table is built from the computer's client package
 * list through PackageViewTableModel, paged by the default display count, sorted, and saved under
 * "packagelisttable".
 */
using System;
using System.Collections;

using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using log4net;
using Caltetix.Dpm;
using Resources;
using Caltetix.Dpm.Business;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ExecutePkgListAction : SSCPage
    {
        // log4net logger
        private static ILog logger = DpmLog.WebConsole;

        private static readonly string pageName = typeof(Resource_Computer_Action_ExecutePkgListAction).Name;

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender">Parameter is <see cref="object"/>.</param>
        /// <param name="e">Parameter is <see cref="EventArgs"/>.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            
            DPMUtility.DumpHttpReuest(Request, logger);

            Hashtable dataSerializer = new Hashtable();

            // extensionData carries the computer ID. It is checked before the action switch, so
            // even a refresh without it fails.
            string strcomputerID = Request["extensionData"];

            if (string.IsNullOrEmpty(strcomputerID))
            {
                logger.Error("computerID is null");
                // The exception is thrown from Page_Load, so nothing has been written to the
                // response yet.
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            ComputerIdentifier identifier = new ComputerIdentifier(strcomputerID);

            switch (Request["action"])
            {
                case "show":
                    {
                        Initialize(identifier, dataSerializer);
                        break;
                    }
                case "refresh":
                    {
                        createPackageListTable(identifier, dataSerializer);
                        break;
                    }
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            // This write runs for every action. An unrecognized one sends an empty JSON object,
            // because nothing was added.
            this.Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Initialize 
        /// </summary>
        /// <param name="identifier">ComputerIdentifier</param>
        /// <param name="dataSerializer">Hashtable</param>
        private void Initialize(ComputerIdentifier identifier, Hashtable dataSerializer)
        {
            logger.InfoFormat("Enter : {0} :: Initialize", pageName);

            // The computer is read with the CacheOnly power status kind; only its names are used,
            // to build the navigation path.
            IComputerInfo computer = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetComputer(identifier,
                                                                                                       GetPowerStatusKind.
                                                                                                           CacheOnly,
                                                                                                       false);

            /*
             * <dir>
             *   <child>Appled package list</child>
             * </dir>
             */

            // "Applied package list"
            string strAppliedPkgListTitle = Resources.Message.DPM.Global.Title_ExcutePackageList;
            // The link back to the computer detail page is labelled with ComputerName, while the
            // navigation path below shows the computer's display name.
            string strUrl = DPMUtility.GetActinSelectedUrl(computer.MachineInfo.ComputerName,
                                                           Request["parentID"],
                                                           identifier.ID,
                                                           "Resource/Computer/ComputerDetail.aspx",
                                                           "Resource/Computer/Action/ComputerDetailAction.aspx");
            // The path ends in the title of this list with the script "void(0)", so its last item
            // goes nowhere when clicked.
            dataSerializer.Add("nodepath",DPMUtility.GetNodepath(
                                Request["parentID"], 
                                ComputerUtility.GetComputerDisplayName(computer), 
                                strUrl,
                                strAppliedPkgListTitle,
                                "void(0)"));

            // Display NumberComoboBox initialize
            dataSerializer.Add("displayNumberComoboBox", DPMUtility.CreateDisplayCountCombBox("displayNumberComoboBox"));
            // Creare Applied Package List Table
            createPackageListTable(identifier, dataSerializer);

            // set configuration menu
            // ''Resource", "Computer", "Configuration"
            SSCMenu configMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ExecutePkgList", "Configuration", this.CurrentLicenseValue, Messages.ResourceManager);
            // Each key is added exactly once, and createPackageListTable adds "packagelisttable",
            // so calling it twice on the same Hashtable would throw.
            dataSerializer.Add("ConfigurationMenu", configMenu);

            logger.InfoFormat("Exit : {0} :: Initialize", pageName);
        }

        /// <summary>
        /// Create Package List Table
        /// </summary>
        /// <param name="identifier">ComputerIdentifier</param>
        /// <param name="dataSerializer">Hashtable</param>
        private void createPackageListTable(ComputerIdentifier identifier, Hashtable dataSerializer)
        {

            //Get client package list
            ClientPackageInfo[] packageList
                            = DpmAPIManager.GetAPI(this.Session.SessionID).Package.GetClientPackageList(identifier);

            // create table
            SSCPage.TableParameters paramIsolated = new SSCPage.TableParameters
                ("packagelisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // The view is paged with paramIsolated's MaxRows and CurrentPage, and only then sorted
            // by its SortColumn and IsAsc.
            SSCTableView tableView = InitPackageViewTable(packageList, paramIsolated.MaxRows, paramIsolated.CurrentPage);
            tableView.tableModel.Sort(paramIsolated.SortColumn, paramIsolated.IsAsc);
            dataSerializer.Add("packagelisttable", tableView);

            // The built view is saved under the same key that the client receives it by.
            CommonUtility.SaveDetailTableView(tableView, "packagelisttable");
        }

        /// <summary>
        /// Initialize the Package View Data Table
        /// </summary>
        /// <param name="packageList">The client package information array</param>
        /// <param name="maxRow">
        /// The maximum number of display rows per table page
        /// </param>
        /// <param name="current">
        /// The row number in the table which is the top row in display.
        /// </param>
        private SSCTableView InitPackageViewTable(ClientPackageInfo[] packageList, int maxRow, int current)
        {
            SSCTableView tableView = new SSCTableView();
            //----- Create new PackageViewTableModel
            PackageViewTableModel model = null;

            // The package array is handed to the model unchanged. Each element becomes one row
            // through ConvertToCell.
            model = new PackageViewTableModel();
            // Set Model
            model.SetObjects(packageList);


            // Set TableHead
            model.head = DPMUtility.CreateTableHeadRow(
                new String[] {
				(String)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_PackageID"),
				(String)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_Summary"),
				(String)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_AppliedDate"),
				(String)GetLocalResourceObjectWithoutTransliteration("Text_TableHead_AppliedStatus") },
					new String[] { "30%", "25%","25%","20%" });

            // Create SSCTableView
            tableView = DPMUtility.CreateSSCTableView(model, maxRow, current);

            // The header's four titles and widths, which total 100%, match tableColList's four
            // columns in the same order.
            return tableView;
        }
        /// <summary>
        /// Package list table model
        /// </summary>
        private class PackageViewTableModel : SSCTableModel
        {
            // Package ID column name
            private const string COL_PKGID = "PkgID";
            
            // Package Summary Column
            private const string COL_PKGSUMMARY = "PkgSummary";

            // Package Applied Date Column Name
            private const string COL_PKGAPPDATE = "PkgAppDate";

            // Package Application Status Column Name
            private const string COL_PKGAPPSTATUS = "PkgAppStatus";

            /// <summary>
            /// The array order sets the column order. Its length sets the model's column count, and
            /// ConvertToCell maps a column index to a name through it, so the index must be 0 to 3.
            /// </summary>
            private static string[] tableColList =
                {
				    COL_PKGID, 
                    COL_PKGSUMMARY, 
                    COL_PKGAPPDATE,
                    COL_PKGAPPSTATUS
                };

            public PackageViewTableModel()
                : base(tableColList.Length)
            { }

            /// <summary>
            /// Each column's cell comes from a PackageUtility helper. The status column uses only
            /// the package's Installed flag, while the other three receive the whole package
            /// object.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();

                ClientPackageInfo pkgInfo = obj as ClientPackageInfo;
                switch (tableColList[column])
                {
                    // Create PackageID Cell
                    case COL_PKGID:
                        cell = PackageUtility.CreatePackageIDCell(pkgInfo);
                        break;

                    // Create Summary Cell
                    case COL_PKGSUMMARY:
                        cell = PackageUtility.CreateSummaryCell(pkgInfo);
                        break;

                    // Create Applied Data Cell
                    case COL_PKGAPPDATE:
                        cell = PackageUtility.CreateAppDateCell(pkgInfo);
                        break;

                    // Create Applied Status Cell
                    case COL_PKGAPPSTATUS:
                        cell = PackageUtility.CreateAppStatusCell(pkgInfo.Installed);
                        break;

                    default:
                        break;
                }
                return cell;

            }
        }
    }
}
