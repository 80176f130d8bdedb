/*
 * Answers a "show" request with JSON describing how one package is installed across client
 * computers. Page_Load decodes the package id and fetches a single PackageClientList from the DPM
 * API for the session. That one list feeds two table models: BaseInfoTableModel builds key/value
 * summary rows from its Status counts, and PkgInstallStatusTableModel builds one four-column row
 * per client. The node path, display-count combo box, both tables and a license-filtered
 * configuration menu are gathered into a Hashtable and written to the response as one JSON object.
 * Any other action value only logs a warning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caltetix.Dpm.DpmLog;
using log4net;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using Global = Resources.Message.DPM.Global;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using Resources;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_Action_PackageInstallStatusAction : SSCPage
    {
        #region logger
        //----------------------- logger -------------------------
        private static ILog logger = DpmLog.WebConsole;
        //----------------------- logger -------------------------
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            Hashtable returnTable = new Hashtable();
            // The action query value picks the branch; only "show" fills returnTable.
            switch (Request["action"])
            {
                case "show":
                    // The localized title becomes the last element of the node path built below.
                    string nodeText = Global.Title_PackageInstallStatus;
                    DPMUtility.GetOpenSettingViewUrl(@"Resource/View/PackageList.aspx",
                        @"Resource/View/Action/PackageListAction.aspx", Request["id"]);
                    returnTable.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nodeText,"void(0)"));
                    // The packageid query value is passed through DPMUtility.GetStringByBase64Code
                    // before use, and that result is what both the API query and the summary table
                    // receive.
                    string packageId = DPMUtility.GetStringByBase64Code(Request["packageid"]);
                    // ---------------- baseInfomation ----------------
                    PackageClientList pkgClientList = DpmAPIManager.GetAPI(Session.SessionID).Package.GetPackageInstallStatus(packageId, 0,100,0,0);
                    // The summary table is built from the same list as the detail table, so the
                    // counts and the rows come from one API call.
                    SSCObjectTableView baseInfoResult = InitBaseInfoTable(pkgClientList, this, packageId);
                    returnTable.Add("baseinformationtable", baseInfoResult);

                    returnTable.Add("DisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    // The default display count sets how many rows CreateSSCTableView puts on a
                    // page.
                    SSCTableView tableview = InitInstallStatusTable(pkgClientList, DPMUtility.GetDefaultDisplayCount(), this);
                    // Sorts by column 0, the group name, with the same true flag that
                    // UserListAction passes as its ascending setting.
                    tableview.tableModel.Sort(0, true);
                    returnTable.Add("PackageInstallStatusListTable", tableview);
                    // The table is stored under the same key it is returned under in the JSON.
                    CommonUtility.SaveDetailTableView(tableview, "PackageInstallStatusListTable");

                    // ----------------- Menubar add configmenu-----------------
                    SSCMenu configMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                        @"Resource", "PackageInstallStatus", "Configuration",
                        CurrentLicenseValue,
                        Resources.Messages.ResourceManager);
                    // The menu items depend on CurrentLicenseValue, so different licenses can get
                    // different configuration menus.
                    returnTable.Add("ConfigurationMenu", configMenu);
                    break;

                // An unknown or missing action leaves returnTable empty, but the empty table is
                // still serialized and written below.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }
            // Serializes every entry added above into a single JSON response body.
            Response.Write(JsonSerializer.Instance.ToJson(returnTable));
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }
        #region private method
        /// <summary>
        /// Create base infomation table html
        /// </summary>
        /// <param name="pckClientInfo">PackageInstallStatusList object</param>
        /// <param name="page">the page this method is used</param>
        /// <returns>created baseinfomation table html</returns>
        private SSCObjectTableView InitBaseInfoTable(PackageClientList pckClientInfo, SSCPage page, string packageId)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);

            // The model keeps the page, which supplies localized labels, and the decoded package
            // id, which it shows as a row value.
            BaseInfoTableModel scTableModel = new BaseInfoTableModel(page, packageId);
            // SetObject hands the whole list to the model, whose ConvertToRows turns it into
            // summary rows.
            scTableModel.SetObject(pckClientInfo);

            SSCObjectTableView result = new SSCObjectTableView();

            result.tableModel = scTableModel;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return result;
        }

        /// <summary>
        /// Create InstallStatus table html
        /// </summary>
        /// <param name="pkgClientList">PackageInstallStatusList object</param>
        /// <param name="page">the page this method is used</param>
        /// <returns>created InstallStatus table html</returns>
        public SSCTableView InitInstallStatusTable(PackageClientList pkgClientList, int maxRow, SSCPage page)
        {
            logger.DebugFormat("Enter : {0}.InitInstallStatusTable", this.GetType().Name);
            // -----------------Define the return value ----------------
            SSCTableView result = new SSCTableView();
            // -----------------INIT BaseInfoTableModel ----------------
            SSCTableModel scTableModel = null;

            // Four columns, matching the four head texts and the four widths below.
            scTableModel = new PkgInstallStatusTableModel(4, page);
      // ---------------------- head and the mark of sort ---------------------- 

            string[] tableHead = new string[]{ Messages.Text_GroupName, Messages.Text_ComputerName, 
                Messages.Text_MACAddress, Messages.Text_Applied };
            // The widths add up to 100%: 20 + 20 + 40 + 20.
            string[] tableWidth = new string[] { "20%", "20%", "40%", "20%" };
            scTableModel.head = DPMUtility.CreateTableHeadRow(tableHead, tableWidth);
            // ----------------------------------------------------------------

            scTableModel.SetObjects(pkgClientList.PackageClientInfo);
      // --------- use block number to build the SCCtableview object -------- 
            result = DPMUtility.CreateSSCTableView(scTableModel, maxRow);
      // ---------------------------------------------------------------------
            logger.DebugFormat("Exit : {0}.InitInstallStatusTable", this.GetType().Name);
            // The view returned here is sorted by the caller, not by this method.
            return result;
        }




        #endregion

        #region Private Class

        /// <summary>
        /// Turns one PackageClientList into a key/value summary: the package id, the total computer
        /// count, and the installed, not-installed, not-fit and unknown counts from its Status.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            private SSCPage page;
            /// <summary>
            /// Shown as the value of the package id row.
            /// </summary>
            private string packageId=string.Empty;
            public BaseInfoTableModel(SSCPage page, string packageId)
            {
                this.page = page;
                this.packageId = packageId;
            }

            /// <summary>
            /// Rows are added in a fixed order, so the summary always lists the id first and the
            /// unknown count last.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();

                // Any object that is not a PackageClientList yields an empty row array rather than
                // an error.
                if (obj is PackageClientList)
                {
                    PackageClientList pkgClientList = obj as PackageClientList;
                    PackageStatus status = pkgClientList.Status;

                    // The two labels read through the page's local resources are page-specific,
                    // while the four status labels below come from the shared Messages resource.
                    rows.Add(DPMUtility.CreateKeyValueTableRow(
                    (string)page.GetLocalResourceObjectWithoutTransliteration("Text_PackageID"),
                                packageId));
          
                    rows.Add(DPMUtility.CreateKeyValueTableRow((string)page.GetLocalResourceObjectWithoutTransliteration("Text_ComputerCount"),
                    status.AllComputer.ToString()));
                    // Each count is turned into text with ToString before it becomes a table cell.
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_PkgStatus_Apply, status.InstalledCount.ToString()));
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_PkgStatus_NotApply, status.NotInstalledCount.ToString()));
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_PkgStatus_NotFit, status.NotFitCount.ToString()));
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_PkgStatus_Unkown, status.UnKnownCount.ToString()));
                }
                return rows.ToArray();
            }
        }

        /// <summary>
        /// Builds one row per PackageClientInfo with four columns: group name, computer name, MAC
        /// address and an applied-status cell.
        /// </summary>
        private class PkgInstallStatusTableModel : SSCTableModel
        {
            private SSCPage page;

            public PkgInstallStatusTableModel(int columnCount, SSCPage page)
                : base(columnCount)
            {
                this.page = page;
            }

            /// <summary>
            /// Columns 0 to 2 use the same text for display and sort key; any other column index
            /// returns the blank cell created first.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {

                SSCTableCell cell = new SSCTableCell();
                PackageClientInfo pkgClientInfo = obj as PackageClientInfo;
                switch (column)
                {
                    case 0:
                        cell = DPMUtility.CreateTextSortCell(
                            pkgClientInfo.GroupName,
                            pkgClientInfo.GroupName);
                        break;
                    case 1:
                        cell = DPMUtility.CreateTextSortCell(
                            pkgClientInfo.ComputerName,
                            pkgClientInfo.ComputerName);
                        break;
                    case 2:
                        cell = DPMUtility.CreateTextSortCell(
                            pkgClientInfo.MacAddress,
                            pkgClientInfo.MacAddress);
                        break;
                    case 3:
                        // PackageUtility builds the status cell from the client's Installed value
                        // instead of a plain text cell.
                        cell = PackageUtility.CreateAppStatusCell(pkgClientInfo.Installed);
                        break;
                }
                return cell;
            }
        }
        #endregion
    }
}
