/*
 * Serves the license list screen's data as one JSON object. Page_Load first acts on the action
 * parameter: show adds the node path, the display-count choice list and three menus filtered by
 * the current license value; delete removes the selected keys; refresh and unknown actions add
 * nothing. Then, on every request, it fetches the registered licenses with two counts and builds a
 * sorted, paged license table and a three-row count summary. It saves the table under the id
 * licenseListTable, where the shared sort and paging pages load it, and writes the object.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using System.Collections;
using WebConsole.Common.Util;
using log4net;

namespace WebConsole.Dpm.WebPage
{

    public partial class Management_License_Action_LicenseListAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            Hashtable hashTable = new Hashtable();

            string action;
            // A missing action only logs a warning; the license table and counts below are still
            // built and returned.
            if ((action = Request["action"]) != null)
            {
                switch (action)
                {
                    case "show":
                        //Refresh Pankuzu Begin
                        hashTable.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                        //Refresh Pankuzu End
                        hashTable.Add("DisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                        // Each menu is built from the custom configuration for
                        // Management/LicenseList under a distinct name, filtered by
                        // CurrentLicenseValue and labelled through the Messages resource manager.
                        SSCMenu ConfigurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "LicenseList", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                        hashTable.Add("ConfigurationMenu", ConfigurationMenu);
                        SSCMenu ResourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "LicenseList", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                        hashTable.Add("ResourceMenu", ResourceMenu);
                        SSCMenu LicensePopMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "LicenseList", "LicensePopMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                        hashTable.Add("LicensePopMenu", LicensePopMenu);
                        break;
                    case "refresh":
                        break;
                    case "delete":
                        // Deletion runs before the list is fetched below, so the licenses are read
                        // after the delete call.
                        DeleteLicense();
                        break;
                    default:
                        logger.Warn("Request[\"action\"] is error.");
                        break;
                }
            }
            else
            {
                logger.Warn("Request[\"action\"] is error.");
            }

            int numericalValue;
            int nominalValue;
            // Besides the array, the call fills numericalValue and nominalValue as out parameters;
            // the summary rows below are built from them.
            LicenseInfo[] licenseListArray = DpmAPIManager.GetAPI(Session.SessionID).License.GetRegisterLicense(out numericalValue, out nominalValue);
            List<LicenseInfo> licenseList = new List<LicenseInfo>(licenseListArray);

            // The arguments are table id licenseListTable, rows per page from the MAXRow parameter
            // through GetTableDisplayCount, page 1, sort column 0 and ascending order.
            SSCPage.TableParameters licenseListParameters = new SSCPage.TableParameters("licenseListTable", DPMUtility.GetTableDisplayCount(Request["MAXRow"]), 1, 0, true);
            SSCTableView licenseListTable = InitLicenseListTable(licenseList, licenseListParameters.MaxRows, licenseListParameters.CurrentPage);
            // The table is re-sorted by model column 0, the license name, ascending on every load.
            // Because the saved view is overwritten, an earlier user sort does not survive this
            // request.
            licenseListTable.tableModel.Sort(licenseListParameters.SortColumn, licenseListParameters.IsAsc);
            hashTable.Add("licenseListTable", licenseListTable);

            // The values are in fixed order for the summary's count, using-count and balance rows.
            // For example, 10 and 7 give 10, 7 and 3; a second value above the first gives a
            // negative balance.
            List<int> licenseInfoList = new List<int>();
            licenseInfoList.Add(numericalValue);
            licenseInfoList.Add(nominalValue);
            licenseInfoList.Add(numericalValue - nominalValue);
            hashTable.Add("baseinformationtable", InitBaseInfoTable(licenseInfoList));

            // The saved id must match licenseListTable in the parameters above, because the sort
            // and paging pages look the view up by the tableviewid they receive.
            CommonUtility.SaveDetailTableView(licenseListTable, "licenseListTable");
            Response.Write(JsonSerializer.Instance.ToJson(hashTable));
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        private SSCTableView InitLicenseListTable(List<LicenseInfo> licenseInfos, int maxRow, int currentPage)
        {
            logger.DebugFormat("Enter : {0}.InitLicenseListTable", this.GetType().Name);
            SSCTableView tableView = new SSCTableView();
            // Three data columns, matching cases 0 to 2 of ConvertToCell: name, key and
            // registration time.
            LicenseListTableModel tableModel = new LicenseListTableModel(3);

            // SetRowId returns keys in the same order as the objects, so each row's id is its
            // license key; duplicate keys give duplicate row ids.
            tableModel.SetObjects(licenseInfos.ToArray(), SetRowId(licenseInfos));
            LicenseListTableModel tmp = tableModel;
            // The head has four labels and widths that total 100%: one more than the model's three
            // columns, with a blank first label.
            tmp.head = DPMUtility.CreateTableHeadRow(new string[] { "", Resources.Messages.Text_LicenseName, Resources.Messages.Text_LicenseKey, 
                Resources.Messages.Text_RegistDate}, 
                new string[] {"5%",  "30%", "35%", "30%"});
            // The view that is returned comes from CreateSSCTableView with the requested page size
            // and page, and it replaces the one created above.
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRow, currentPage);
            logger.DebugFormat("Exit : {0}.InitLicenseListTable", this.GetType().Name);
            return tableView;
        }

        /// <summary>
        /// SetRowId
        /// </summary>
        /// <param name="licenseList"></param>
        /// <returns></returns>
        private string[] SetRowId(List<LicenseInfo> licenseList)
        {
            // On an empty license list this returns an empty array.
            logger.DebugFormat("Enter : {0}.SetRowId", this.GetType().Name);
            List<string> data = new List<string>();
            foreach (LicenseInfo license in licenseList)
            {
                data.Add(license.LicenseKey);
            }
            logger.DebugFormat("Exit : {0}.SetRowId", this.GetType().Name);
            return data.ToArray();
        }



        private void DeleteLicense()
        {
            logger.DebugFormat("Enter : {0}.DeleteLicense", this.GetType().Name);

            // The selected value is passed unchanged to DeleteLicenseKey as one string. The
            // session's trial period is refreshed only after that call returns.
            string ids = Request["selected"];
            if (!string.IsNullOrEmpty(ids))
            {
                DpmAPIManager.GetAPI(Session.SessionID).License.DeleteLicenseKey(ids);
                DPMUtility.UpdateTrialPeriodInSession();
            }
            else
            {//if ids is null or empty, because l4j_new.js error, so throw internal error
                // The exception leaves Page_Load before the table is built, so the response
                // carries no JSON.
                throw InternalOperationException.InvalidOperationError;
            }
            logger.DebugFormat("Exit : {0}.DeleteLicense", this.GetType().Name);
        }

        private SSCObjectTableView InitBaseInfoTable(List<int> list)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);
            // The whole three-value list is handed over as one object; ConvertToRows turns it into
            // key/value rows when the view needs them.
            BaseInfoTableModel tableModel = new BaseInfoTableModel();
            tableModel.SetObject(list);
            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = tableModel;
            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return tableView;
        }

        public class LicenseListTableModel : SSCTableModel
        {
            public LicenseListTableModel(int col) : base(col) { }

            /// <summary>
            /// The same string is passed as both arguments to CreateTextSortCell. An unknown column
            /// logs a warning and returns a new empty cell.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                LicenseInfo licenseInfo = obj as LicenseInfo;
                switch (column)
                {
                    case 0:
                        string licenseNameData = licenseInfo.LicenseName;
                        cell = DPMUtility.CreateTextSortCell(licenseNameData, licenseNameData);
                        break;
                    case 1:
                        string licenseKeyData = licenseInfo.LicenseKey;
                        cell = DPMUtility.CreateTextSortCell(licenseKeyData, licenseKeyData);
                        break;
                    case 2:
                        string registerDayData = licenseInfo.RegistDaytime;
                        cell = DPMUtility.CreateTextSortCell(registerDayData, registerDayData);
                        break;

                    default:
                        logger.WarnFormat("{0}.ConvertToCell : The column is incorrect.", this.GetType().Name);
                        break;
                }
                return cell;
            }
        }

        private class BaseInfoTableModel : SSCObjectTableModel
        {
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rowList = new List<SSCTableRow>();
                // Any object other than a List<int> yields no rows. The list must hold at least
                // three values, since indexes 0 to 2 are read.
                if (obj is List<int>)
                {
                    List<int> licenseInfo = obj as List<int>;

                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_LicenseCount, licenseInfo[0].ToString()));
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_LicenseUsingCount, licenseInfo[1].ToString()));
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_LicenseBalanceCount, licenseInfo[2].ToString()));
                }
                return rowList.ToArray();
            }
        }
    }
}
