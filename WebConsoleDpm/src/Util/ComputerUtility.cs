/*
 * Builds the table models and cells that show a computer group's members and one computer's
 * details, and turns the current request's input into calls on the per-session API from
 * DpmAPIManager. InitCMPListTableObj saves the group id and parent id with CMPTableDelegateMethod
 * under a table view id, and that delegate reads them back on every call, fetches one page of
 * computers and fills a ComputerListTableModel. The model's cells rely on the shared status, icon
 * and power helpers, which map enum values to resource texts and images. The instance methods
 * split a comma-separated selection into ComputerIdentifier values before issuing power, scenario,
 * status-clearing or delete calls. SetScenario and SetPowerSchedule copy form fields from
 * HttpContext.Current.Request onto an IComputerInfo that the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// The static and instance members keep no per-call state of their own; each server call gets
    /// its API object from DpmAPIManager, keyed by the current session id.
    /// </summary>
    public partial class ComputerUtility
    {
        /// <summary>
        /// Shared by the nested table models as well, so warnings from cell conversion and errors
        /// from scenario lookups go to the same log.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        public const string ComputerRootId = "0";

        #region define table view

        /// <summary>
        /// Computer list table row definition
        /// </summary>
        public class ComputerListTableModel : SSCTableModel
        {
            /// <summary>
            /// The position in this array is the column index that ConvertToCell receives, and its
            /// length (7) sets the model's column count in the constructor.
            /// GetComputerListTableHead must list its header texts in the same order. The constants
            /// declared below can be used here before their declaration because constants are
            /// resolved at compile time.
            /// </summary>
            private static string[] tableColList = { COL_COMPUTERNAME, COL_IP, COL_MAC, COL_SNRAUSTATUS,
                                                     COL_POWER, COL_SCENARIONAME, COL_EDIT };
            private const string COL_COMPUTERNAME = "Name";
            private const string COL_MAC = "MAC";
            private const string COL_IP = "IP";
            private const string COL_SNRAUSTATUS = "SnrAuStatus";
            private const string COL_POWER = "Power";
            private const string COL_SCENARIONAME = "ScenarioName";
            private const string COL_EDIT = "Edit";
            /// <summary>
            /// Tree node id of the parent; it is embedded in the name-column links and turned into
            /// a group id for the status column.
            /// </summary>
            private string _parentID = string.Empty;

            /// <summary>
            /// Rejects a null or empty parent id up front, because the name link and the status
            /// cell's group id are both built from it.
            /// </summary>
            public ComputerListTableModel(string parentID)
                : base(tableColList.Length, TableModelType.CheckBox)
            {
                if (string.IsNullOrEmpty(parentID))
                {
                    throw InternalOperationException.ArgumentError;
                }
                _parentID = parentID;
            }

            /// <summary>
            /// Convert a data object to table row
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // An object that is not an IComputerInfo gets an empty cell instead of an
                // exception, so one bad entry does not break the page.
                if (!(obj is IComputerInfo))
                {
                    return new SSCTableCell();
                }
                IComputerInfo CMP = obj as IComputerInfo;


                // Same "UUID:MAC" form that SetRowId produces, so the link for a row names the
                // same id as the row itself; for example UUID "u1" and MAC "m1" give "u1:m1".
                string rowId = CMP.MachineInfo.UUID + ":" + CMP.MachineInfo.PrimaryMACAddress.MacValue;

                // A column index outside 0–6 throws IndexOutOfRangeException here; every name in
                // tableColList has a case below.
                string columnName = tableColList[column];


                // Stays null only if a column name has no case, which the switch's default would
                // return as a null cell.
                SSCTableCell EditCell = null;

                switch (columnName)
                {

                    case COL_COMPUTERNAME:
                        // The name cell shows the computer's status icon and links to the detail
                        // page and its action page, selecting this row by host name, parent id and
                        // row id.
                        EditCell = ComputerUtility.CreateComputerNameImageLinkCell(CMP, DPMUtility.GetActinSelectedUrl(CMP.MachineInfo.HostName, _parentID, rowId,
                                                                       "Resource/Computer/ComputerDetail.aspx",
                                                                       "Resource/Computer/Action/ComputerDetailAction.aspx"));
                        break;

                    case COL_MAC:
                        // The MAC text doubles as the sort value, so sorting in this column is
                        // plain string order.
                        EditCell = DPMUtility.CreateTextSortCell(CMP.MachineInfo.PrimaryMACAddress.MacValue, CMP.MachineInfo.PrimaryMACAddress.MacValue);
                        break;

                    case COL_IP:
                        EditCell = DPMUtility.CreateTextSortCell(CMP.MachineInfo.CommunicationIP, CMP.MachineInfo.CommunicationIP);
                        break;

                    case COL_SNRAUSTATUS:
                        // Writes the group id onto the computer object before the status cell is
                        // built, because CreateSnrAuStatusCell asks GetSnrExecURLByAuStatus for
                        // the group form, which reads MachineInfo.GroupId.
                        CMP.MachineInfo.GroupId = DPMUtility.GetObjectResourceId(this._parentID);
                        EditCell = ComputerUtility.CreateSnrAuStatusCell(CMP);
                        break;

                    case COL_POWER:
                        // An empty result means the power value matched none of PowerOff, PowerOn
                        // or Unknown; the cell then shows the invalid-value text and the case is
                        // logged.
                        string powerStatus = ComputerUtility.GetComputerPowerStatus(CMP);
                        if (string.IsNullOrEmpty(powerStatus))
                        {
                            EditCell = DPMUtility.CreateTextSortCell(Resources.Messages.Text_InvaildValue, Resources.Messages.Text_InvaildValue);
                            logger.Warn("computerStatus is wrong. : ComputerListTableModel.ConvertToCell");
                        }
                        else
                        {
                            // The localized power text serves as both label and sort value, and
                            // the image comes from GetCMPPowerStatusImg for the same power value.
                            EditCell = SSCTableCell.CreateImageTextCell(powerStatus, ComputerUtility.GetCMPPowerStatusImg(CMP), powerStatus);
                            EditCell.SetSortValue(powerStatus);
                        }
                        break;

                    case COL_SCENARIONAME:
                        // Three outcomes: no scenario gives an empty cell, a built-in scenario
                        // gives plain text with no server lookup, and any other name is looked up
                        // so it can become a link.
                        if (!string.IsNullOrEmpty(CMP.MachineInfo.Scenario))
                        {
                            if (!ScenarioUtility.BuiltInScenarios.Contains(CMP.MachineInfo.Scenario))
                            {
                                IScenarioInfo scenarioInfo = null;
                                try
                                {
                                    // A failed lookup is only logged; scenarioInfo stays null and
                                    // the name is shown as plain text, so one missing scenario
                                    // does not stop the list from rendering.
                                    scenarioInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetScenarioInfo(CMP.MachineInfo.Scenario);
                                }
                                catch (Exception e)
                                {
                                    ComputerUtility.logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", CMP.MachineInfo.Scenario, e);
                                }
                                if (scenarioInfo != null)
                                {
                                    // The tree node id combines the active server id with the
                                    // scenario's group id and the ScenarioGroup node type, so the
                                    // client script can select the scenario's group in the tree.
                                    string sceNodeId = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer.ID, scenarioInfo.ScenarioGroupId, TreeNodeType.ScenarioGroup);
                                    // The scenario name goes to the client script through
                                    // DPMUtility.ConvertToBase64String rather than as raw text,
                                    // together with the scenario detail page, its action page and
                                    // the node id.
                                    string href = string.Format("javascript:Utility.openScenarioDetailFromMachine(\"{0}\", \"{1}\", \"{2}\", \"{3}\");", "Resource/Scenario/ScenarioDetail.aspx", "Resource/Scenario/Action/ScenarioDetailAction.aspx", DPMUtility.ConvertToBase64String(CMP.MachineInfo.Scenario), sceNodeId);
                                    EditCell = SSCTableCell.CreateLinkCell(CMP.MachineInfo.Scenario, href);
                                }
                                else
                                {
                                    // The scenario could not be fetched, so its name is shown
                                    // without a link.
                                    EditCell = SSCTableCell.CreateTextCell(CMP.MachineInfo.Scenario);
                                }
                            }
                            else
                            {
                                // Built-in scenarios never get a detail link.
                                EditCell = SSCTableCell.CreateTextCell(CMP.MachineInfo.Scenario);
                            }
                        }
                        else
                        {
                            EditCell = SSCTableCell.CreateTextCell(string.Empty);
                        }
                        break;

                    case COL_EDIT:
                        // Both arguments go through HttpUtility.JavaScriptStringEncode because
                        // they are placed inside single-quoted JavaScript string literals; a quote
                        // in a computer name would otherwise end the literal.
                        string option = string.Format("javascript:editMachine('{0}','{1}');", HttpUtility.JavaScriptStringEncode(ComputerUtility.GetComputerDisplayName(CMP)), HttpUtility.JavaScriptStringEncode(DPMUtility.CreateComputerUuidMacString(CMP.MachineInfo.UUID, CMP.MachineInfo.PrimaryMACAddress.MacValue)));
                        EditCell = DPMUtility.CreatePropertyCell(option);
                        break;

                    default:
                        break;
                }
                // Null only if the column name matched no case.
                return EditCell;
            }




        }

        /// <summary>
        /// Information table definition
        /// </summary>
        public class InfoTableModel : SSCTableModel
        {

            /// <summary>
            /// Only column 0 ever gets content, so callers in this file pass a count of 1.
            /// </summary>
            public InfoTableModel(int columnCount)
                : base(columnCount)
            {
            }

            /// <summary>
            /// Convert a data object to table row
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Columns other than 0 return this empty cell unchanged.
                SSCTableCell cell = new SSCTableCell();
                // Anything that is not a string becomes null text in column 0.
                string text = obj as string;

                switch (column)
                {

                    case 0:
                        cell = SSCTableCell.CreateTextCell(text);
                        break;

                    default:
                        break;
                }

                return cell;
            }
        }

        /// <summary>
        /// A one-object table that expands a single computer into label/value rows for its detail
        /// view.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Convert a data object to table row
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IComputerInfo cmp = obj as IComputerInfo;
                // A host name is required even though the name row prefers ComputerName; a missing
                // host name throws, no matter what ComputerName holds.
                if (cmp == null || cmp.MachineInfo == null || string.IsNullOrEmpty(cmp.MachineInfo.HostName))
                {
                    throw InternalOperationException.ArgumentError;
                }

                // The rows always come out in this order: name, group, UUID, IP addresses, MAC
                // addresses, boot loader, OS name, service pack.
                List<SSCTableRow> rows = new List<SSCTableRow>();

                // Machine Name
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Name, ComputerUtility.GetComputerDisplayName(cmp)));

                // Group
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Group, cmp.MachineInfo.GroupName));

                // UUID
                if (string.IsNullOrEmpty(cmp.MachineInfo.UUID))
                {
                    // A missing UUID still gets a row, showing the blank-value text, so the layout
                    // does not shift.
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, cmp.MachineInfo.UUID));
                }

                // IP Add
                if (cmp.MachineInfo.IP == null || cmp.MachineInfo.IP.Length <= 0)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // Only the first address carries the label; later ones get an empty label so
                    // they read as continuation lines. For example, IPs [a, b] give ("IP address",
                    // a) and ("", b).
                    for (int i = 0; i < cmp.MachineInfo.IP.Length; i++)
                    {
                        if (i == 0)
                        {
                            rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, cmp.MachineInfo.IP[i]));
                        }
                        else
                        {
                            rows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, cmp.MachineInfo.IP[i]));
                        }
                    }
                }

                // MAC Add
                if (cmp.MachineInfo.MACAddress == null || cmp.MachineInfo.MACAddress.Length <= 0)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MACAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // MAC rows are gathered apart so Wake-on-LAN entries can be moved to the front
                    // and marked "(*)". Each such entry is inserted at index 0, so with several
                    // the last one ends up first. For example, [x normal, y WakeOnLAN] becomes
                    // [y(*), x].
                    List<SSCTableRow> macRows = new List<SSCTableRow>();
                    foreach (MacAddressInfo macInfo in cmp.MachineInfo.MACAddress)
                    {
                        if (macInfo.MacType == MacKind.WakeOnLAN)
                        {
                            macRows.Insert(0, DPMUtility.CreateKeyValueTableRow(string.Empty, macInfo.MacValue + "(*)"));
                        }
                        else
                        {
                            macRows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, macInfo.MacValue));
                        }
                    }
                    // The label is written after reordering, so it lands on whichever row ended up
                    // first; the list cannot be empty here because the array length was checked
                    // above.
                    macRows[0].cells[0].text = Resources.Messages.Text_MACAddress;
                    rows.AddRange(macRows);
                }

                // kernel
                if (cmp.MachineInfo.KernelInfo != null)
                {
                    // The display name wins; if it is empty the kernel id is used, and if that is
                    // empty too, the use-default text is shown. A null KernelInfo also shows the
                    // use-default text.
                    string kernel = cmp.MachineInfo.KernelInfo.SetDispName;
                    if (string.IsNullOrEmpty(kernel))
                    {
                        kernel = (string.IsNullOrEmpty(cmp.MachineInfo.KernelInfo.KernelID)) ? Resources.Messages.Text_UseDefaultValue : cmp.MachineInfo.KernelInfo.KernelID;
                    }
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_NetworkBootLoader, kernel));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_NetworkBootLoader, Resources.Messages.Text_UseDefaultValue));
                }

                // OS Name
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_OSName, cmp.MachineInfo.OSInfo.OSName));
                // The OS name and service pack are shown as stored, with no blank-value
                // substitution.
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ServicePack, cmp.MachineInfo.OSInfo.ServicePack));
                return rows.ToArray();
            }
        }
        #endregion

        #region method
        /// <summary>
        /// The header texts must follow tableColList's order, or headers and data columns will not
        /// match.
        /// </summary>
        private static string[] GetComputerListTableHead()
        {
            string[] headRow = { Resources.Messages.Text_Name, Resources.Messages.Text_IPAddress, Resources.Messages.Text_MACAddress, Resources.Messages.Text_Status, Resources.Messages.Text_PowerStatus, Resources.Messages.Text_ScenarioName, Resources.Messages.Text_Edit };
            return headRow;
        }

        /// <summary>
        /// Percentage widths passed together with the header texts to CreateCheckBoxTableHeadRow.
        /// </summary>
        private static string[] GetComputerListTableHeadSize()
        {
            string[] headRow = { "5%", "15%", "10%", "15%", "20%", "8%", "20%", "7%" };
            return headRow;
        }


        /// <summary>
        /// Entry point for the first display of the list. The delegate and its parameters must be
        /// saved before the delegate runs, because CMPTableDelegateMethod takes the group id and
        /// parent id only from that saved store, not from its own arguments.
        /// </summary>
        public static SSCTableView InitCMPListTableObj(string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc, string groupId, string parentID)
        {
            logger.Debug("Enter :ComputerUtility.InitCMPListTableObj");
            SSCPage.TableMultiPageSortDelegate tableDelegate = new SSCPage.TableMultiPageSortDelegate(CMPTableDelegateMethod);
            // Saved as a positional pair: index 0 is the group id for the server query, index 1 is
            // the parent id for the table model.
            object[] paraList = { groupId, parentID };
            DPMUtility.SaveTableViewHandler(tableViewId, tableDelegate, paraList);

            // The first page is produced by the same delegate that later paging and sorting calls
            // use, so all pages are built the same way.
            SSCTableView tableView = CMPTableDelegateMethod(SSCPage.TableViewOperation.Init, tableViewId, maxRows, currentPage, sortColumn, isAsc);
            logger.Debug("Exit :ComputerUtility.InitCMPListTableObj");
            return tableView;
        }

        /// <summary>
        /// Builds one page of the list each time: works out the server sort key and first record
        /// number, fetches that slice, fills a new model, sorts it and stores the resulting view.
        /// </summary>
        private static SSCTableView CMPTableDelegateMethod(SSCPage.TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            //set the sort Coloum
            int[] sortList = { 2, 8, 3, 0, 0, 5, 0 };
            // The table column index selects an entry of sortList, and
            // DPMUtility.GetCurrentColumnSortKey combines it with the direction to give the sort
            // key sent to the server.
            int currentSortColumn = DPMUtility.GetCurrentColumnSortKey(sortList, sortColumn, isAsc);

            // First record number of the requested page, worked out from the page size and page
            // number.
            int beginNum = DPMUtility.GetBeginNumber(maxRows, currentPage);

            // Reads back the {groupId, parentID} pair that InitCMPListTableObj saved; if nothing
            // was saved under this id, paraList is null and the next line throws.
            object[] paraList = DPMUtility.GetTableViewParameters(tableViewId) as object[];
            // Only one page of the group's direct computers is fetched; CountAll carries the
            // group's total for the pager.
            ComputerListInfo computerlist = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectCMPOfCMPGrp(paraList[0] as string, beginNum, currentSortColumn, maxRows);

            // A fresh model on every call, holding the parent id for the links and the group id.
            SSCTableModel tableObj = new ComputerListTableModel(paraList[1] as string);
            tableObj.head = DPMUtility.CreateCheckBoxTableHeadRow(GetComputerListTableHead(), GetComputerListTableHeadSize());

            // Row ids are built in the same order as the objects, so entry i of each array belongs
            // to the same computer.
            tableObj.SetObjects(computerlist.ComputerList.ToArray(), SetRowId(computerlist.ComputerList));
            // The fetched page is also sorted locally by the clicked column and direction.
            tableObj.Sort(sortColumn, isAsc);

            // The view gets the full CountAll rather than the page size, so the pager can offer
            // pages that have not been fetched yet.
            SSCTableView sscTableView = DPMUtility.CreateSSCTableView(tableObj, maxRows, computerlist.CountAll, currentPage);
            // The finished view is also saved under the same id through
            // CommonUtility.SaveDetailTableView.
            CommonUtility.SaveDetailTableView(sscTableView, tableViewId);

            return sscTableView;
        }

        /// <summary>
        /// Creating the auto update status for computer linked
        /// </summary>
        /// <param name="CMP"></param>
        /// <returns></returns>
        public static SSCTableCell CreateSnrAuStatusCell(IComputerInfo CMP)
        {

            //status
            SnrAuStatus status = CMP.MachineInfo.SnrAuStatus;
            // Always asks for the group form of the link, so the link carries MachineInfo.GroupId
            // and leaves UUID and MAC empty.
            string href = ComputerUtility.GetSnrExecURLByAuStatus(CMP, true);
            string auStatus = ComputerUtility.GetSnrAuStatusString(status);
            SSCTableCell cell = new SSCTableCell();
            // When no link exists for the status, the cell is plain text; either way the status
            // text is also the sort value.
            if (string.IsNullOrEmpty(href))
            {
                cell = DPMUtility.CreateTextSortCell(auStatus, auStatus);
            }
            else
            {
                cell = DPMUtility.CreateLinkSortCell(auStatus, href, auStatus);
            }

            return cell;
        }

        /// <summary>
        /// Get href according to auto update status
        /// </summary>
        /// <param name="CMP"></param>
        /// <returns></returns>
        public static string GetSnrExecURLByAuStatus(IComputerInfo CMP, bool isCMPGroup)
        {
            // Only SomethingEvent and the CheckEvent, ErrorEvent and ExecutingEvent statuses
            // produce a link; every other value, including ones with no case here, returns an
            // empty string, and callers treat that as "no link".
            SnrAuStatus status = CMP.MachineInfo.SnrAuStatus;
            string groupiD = string.Empty;
            string uuid = string.Empty;
            string mac = string.Empty;
            // Either the group id alone or the UUID and MAC pair goes into the parameters; the
            // fields not chosen stay empty strings.
            if (isCMPGroup)
            {
                groupiD = CMP.MachineInfo.GroupId;
            }
            else
            {
                uuid = CMP.MachineInfo.UUID;
                // The primary MAC address is read only in the single-computer form.
                mac = CMP.MachineInfo.PrimaryMACAddress.MacValue;
            }
            // Doubled braces are literal braces in string.Format, and the same four values fill
            // both the parameters and the actionParameters objects. For example, status "2" with
            // group "g1" gives
            // {parameters:{status:"2",groupId:"g1",uuid:"",mac:""},actionParameters:{status:"2",groupId:"g1",uuid:"",mac:""}}.
            string para = "{{parameters:{{status:\"{0}\",groupId:\"{1}\",uuid:\"{2}\",mac:\"{3}\"}},actionParameters:{{status:\"{0}\",groupId:\"{1}\",uuid:\"{2}\",mac:\"{3}\"}}}}";
            string href = string.Empty;
            switch (status)
            {
                case SnrAuStatus.SomethingEvent:
                    // Switches to the "Monitor" perspective and opens detail view "40000001", with
                    // status value "1" in both parameter sets.
                    href = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Monitor",
                       TreeID.Monitor_ScenarioExecuteListID,
                       ComputerUtility.GetOpenDetailViewUrl(TreeID.Monitor_ScenarioExecuteListID, string.Format(para, "1", groupiD, uuid, mac), "true"),
                       "true",
                       "null");
                    break;
                case SnrAuStatus.CheckEvent:
                case SnrAuStatus.ErrorEvent:
                case SnrAuStatus.ExecutingEvent:
                    // These three events share one link that differs from SomethingEvent's only in
                    // its status value, "2".
                    href = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Monitor",
                        TreeID.Monitor_ScenarioExecuteListID,
                        ComputerUtility.GetOpenDetailViewUrl(TreeID.Monitor_ScenarioExecuteListID, string.Format(para, "2", groupiD, uuid, mac), "true"),
                        "true",
                        "null");
                    break;
                case SnrAuStatus.None:
                    break;
                case SnrAuStatus.AU_PackageApping:
                    break;
                case SnrAuStatus.AU_FileTransferring:
                    break;
                case SnrAuStatus.AU_UserConfirming:
                    break;
                case SnrAuStatus.AU_RebootWating:
                    break;
                case SnrAuStatus.AU_Updating:
                    break;
                case SnrAuStatus.AU_AutoUpdateRunError:
                    break;
                case SnrAuStatus.AU_AutoUpdateTimeSetting:
                    break;
            }
            return href;
        }

        /// <summary>
        /// OpeningDetailView
        /// </summary>
        /// <param name="id"></param>
        /// <param name="options"></param>
        /// <param name="isSelect"></param>
        /// <returns></returns>
        private static string GetOpenDetailViewUrl(string id, string options, string isSelect)
        {
            // Produces the text of a JavaScript function expression. The id is quoted, while
            // options and isSelect are inserted raw, so options must already be an object literal.
            // For example, ("7", "{a:1}", "true") gives
            // function(){Utility.openDetailView("7",{a:1},true);}.
            string URL = @"function(){{Utility.openDetailView(""{0}"",{1},{2});}}";
            return string.Format(URL, id, options, isSelect);
        }

        /// <summary>
        /// Set the Id of all rows in table
        /// </summary>
        /// <param name="computerInfoList">The computer list.</param>
        /// <returns></returns>
        private static string[] SetRowId(IList<IComputerInfo> computerInfoList)
        {
            // A null list throws; every computer in the list must have a primary MAC address, or
            // the row id line below throws.
            if (computerInfoList == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            List<string> rowIdList = new List<string>();
            foreach (IComputerInfo computerInfo in computerInfoList)
            {
                // Same "UUID:MAC" form as the rowId in ConvertToCell, kept in list order so the
                // ids line up with the objects passed to SetObjects.
                rowIdList.Add(computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
            }

            return rowIdList.ToArray();
        }

        /// <summary>
        /// Getting the auto update status String for this Enum Code
        /// </summary>
        /// <param name="snrAuStatus"></param>
        /// <returns></returns>
        public static string GetSnrAuStatusString(SnrAuStatus snrAuStatus)
        {
            // Each listed status maps to one resource text; a value with no case returns an empty
            // string. This text is also the status column's sort value, so changing a mapping also
            // changes how that column sorts.
            string auStatus = string.Empty;
            switch (snrAuStatus)
            {
                case SnrAuStatus.None:
                    auStatus = Resources.Messages.Text_BlankValue;
                    break;
                case SnrAuStatus.SomethingEvent:
                    auStatus = Resources.Messages.Text_ComputerStatus_Execute;
                    break;
                case SnrAuStatus.CheckEvent:
                    auStatus = Resources.Messages.Text_ComputerStatus_SnrError;
                    break;
                case SnrAuStatus.ErrorEvent:
                    auStatus = Resources.Messages.Text_ComputerStatus_Stop;
                    break;
                case SnrAuStatus.ExecutingEvent:
                    auStatus = Resources.Messages.Text_ComputerStatus_WOLError;
                    break;
                case SnrAuStatus.AU_PackageApping:
                    auStatus = Resources.Messages.Text_AU_PackageApping;
                    break;
                case SnrAuStatus.AU_FileTransferring:
                    auStatus = Resources.Messages.Text_AU_FileTransferring;
                    break;
                case SnrAuStatus.AU_UserConfirming:
                    auStatus = Resources.Messages.Text_AU_UserConfirming;
                    break;
                case SnrAuStatus.AU_RebootWating:
                    auStatus = Resources.Messages.Text_AU_RebootWating;
                    break;
                case SnrAuStatus.AU_Updating:
                    auStatus = Resources.Messages.Text_AU_Updating;
                    break;
                case SnrAuStatus.AU_AutoUpdateRunError:
                    auStatus = Resources.Messages.Text_AU_AutoUpdateRunError;
                    break;
                case SnrAuStatus.AU_AutoUpdateTimeSetting:
                    auStatus = Resources.Messages.Text_AU_AutoUpdateTimeSetting;
                    break;
                case SnrAuStatus.AU_AutoUpdateSettingError:
                    auStatus = Resources.Messages.Text_AU_AutoUpdateSettingError;
                    break;
                default:
                    break;
            }
            return auStatus;
        }

        /// <summary>
        /// Get the icon depending on Computer status
        /// </summary>
        /// <param name="computerInfo"></param>
        /// <returns></returns>
        public static string GetComputerIcon(IComputerInfo computerInfo)
        {
            // The status icon takes priority; the power-based icon is used only when
            // GetCMPSnrAuStatusIcon returns an empty string.
            string snrAuStatusIcon = GetCMPSnrAuStatusIcon(computerInfo);

            string icon = snrAuStatusIcon;
            if (string.IsNullOrEmpty(icon))
            {
                PowerStatus powerStatus = computerInfo.MachineInfo.PowerStatus;
                // Only PowerOff gets the shutdown image; PowerOn, Unknown and any other value get
                // the boot image.
                if (powerStatus.Equals(PowerStatus.PowerOff))
                {
                    icon = Resources.Images.Img_Computer_ShutDown;
                }
                else
                {
                    icon = Resources.Images.Img_Computer_Boot;
                }
            }

            return icon;
        }

        /// <summary>
        /// Get the auto update status icon depending on Computer status
        /// </summary>
        /// <param name="computerInfo"></param>
        /// <returns></returns>
        public static string GetCMPSnrAuStatusIcon(IComputerInfo computerInfo)
        {
            // Maps running or updating states to the execution icon, CheckEvent, ExecutingEvent
            // and AU_AutoUpdateRunError to the error icon, and ErrorEvent to the interrupt icon.
            // None, AU_AutoUpdateSettingError and unlisted values return an empty string, which
            // GetComputerIcon reads as "no status icon".
            string icon = string.Empty;
            SnrAuStatus snrAuStatus = computerInfo.MachineInfo.SnrAuStatus;
            switch (snrAuStatus)
            {
                case SnrAuStatus.None:
                    break;
                case SnrAuStatus.SomethingEvent:
                case SnrAuStatus.AU_PackageApping:
                case SnrAuStatus.AU_FileTransferring:
                case SnrAuStatus.AU_UserConfirming:
                case SnrAuStatus.AU_RebootWating:
                case SnrAuStatus.AU_Updating:
                case SnrAuStatus.AU_AutoUpdateTimeSetting:
                    {
                        icon = Resources.Images.Img_Computer_Execution;
                    }
                    break;
                case SnrAuStatus.CheckEvent:
                case SnrAuStatus.ExecutingEvent:
                case SnrAuStatus.AU_AutoUpdateRunError:
                    {
                        icon = Resources.Images.Img_Computer_SnrError;
                    }
                    break;
                case SnrAuStatus.ErrorEvent:
                    {
                        icon = Resources.Images.Img_Computer_Interrupt;
                    }
                    break;
                default:
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Create computer name cell with status icon
        /// </summary>
        /// <param name="computer"></param>
        /// <returns></returns>
        public static SSCTableCell CreateComputerNameImageTextCell(IComputerInfo computer)
        {
            // Uses ComputerName directly, with no fallback to HostName as in the link version
            // below.
            if (computer == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            SSCTableCell cell = null;

            cell = SSCTableCell.CreateImageTextCell(computer.MachineInfo.ComputerName, GetComputerIcon(computer), computer.MachineInfo.ComputerName);
            // The sort value is the same name as the text.
            cell.SetSortValue(computer.MachineInfo.ComputerName);

            return cell;
        }

        public static SSCTableCell CreateComputerNameImageLinkCell(IComputerInfo computer, string href)
        {
            // Both the computer and a non-empty link are required.
            if (computer == null || string.IsNullOrEmpty(href))
            {
                throw InternalOperationException.ArgumentError;
            }

            // Uses ComputerName, or HostName when ComputerName is empty, as the text and for the
            // final two arguments of the call below.
            string cmpName = GetComputerDisplayName(computer);
            return DPMUtility.CreateImageLinkSortCell(cmpName, href, GetComputerIcon(computer), cmpName, cmpName);
        }

        /// <summary>
        /// set power status of one cmp to text
        /// </summary>
        /// <param name="computerInfo"></param>
        public static string GetComputerPowerStatus(IComputerInfo computerInfo)
        {
            // Returns an empty string for any value other than the three listed; ConvertToCell
            // treats that as invalid and logs a warning.
            string powerStatus = string.Empty;
            switch (computerInfo.MachineInfo.PowerStatus)
            {
                case PowerStatus.PowerOff:
                    powerStatus = Resources.Messages.Text_ComputerStatus_ShutDown;
                    break;
                case PowerStatus.PowerOn:
                    powerStatus = Resources.Messages.Text_ComputerStatus_Boot;
                    break;
                case PowerStatus.Unknown:
                    powerStatus = Resources.Messages.Text_ComputerStatus_Unknown;
                    break;
                default:
                    break;
            }
            return powerStatus;
        }

        /// <summary>
        /// set power status of one cmp to img
        /// </summary>
        /// <param name="computerInfo"></param>
        /// <returns></returns>
        public static string GetCMPPowerStatusImg(IComputerInfo computerInfo)
        {
            // Covers the same three values as GetComputerPowerStatus, returning an image path
            // instead of text, and an empty string otherwise.
            string powerStatus = string.Empty;
            switch (computerInfo.MachineInfo.PowerStatus)
            {
                case PowerStatus.PowerOff:

                    powerStatus = Resources.Images.Img_CMP_PowerOff;
                    break;
                case PowerStatus.PowerOn:

                    powerStatus = Resources.Images.Img_CMP_PowerOn;
                    break;
                case PowerStatus.Unknown:

                    powerStatus = Resources.Images.Img_CMP_Unknown;
                    break;
                default:

                    break;
            }
            return powerStatus;
        }

        /// <summary>
        /// setPowerState must be exactly "poweron" or "shutdown"; any other value is logged and
        /// nothing is sent. An empty selection throws InternalOperationException(7890).
        /// </summary>
        public void SetSelectedComputerPowerState(string setPowerState, string strSelected)
        {
            logger.Debug("Enter :ComputerUtility.SetSelectedComputerPowerState");
            if (string.IsNullOrEmpty(strSelected))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // Each comma-separated piece is passed unchanged to the ComputerIdentifier
            // constructor; a non-empty string always splits into at least one piece.
            string[] arSelectedCMPUuidMac = strSelected.Split(new char[] { ',' });

            IList<ComputerIdentifier> computerList = new List<ComputerIdentifier>();

            foreach (string cmpuuidmac in arSelectedCMPUuidMac)
            {
                ComputerIdentifier cmp = new ComputerIdentifier(cmpuuidmac);
                computerList.Add(cmp);
            }

            if (computerList.Count > 0)
            {
                switch (setPowerState)
                {
                    case "poweron":
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Power.PowerOn(computerList);
                        break;
                    case "shutdown":
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Power.PowerOff(computerList);
                        break;
                    default:
                        logger.Warn("setPowerState is error.");
                        break;
                }
            }
            logger.Debug("Exit :ComputerUtility.SetSelectedComputerPowerState");
        }

        /// <summary>
        /// Needs both a selection and a group name. stopsnr and executesnr pass the identifiers
        /// straight to the server; the other three actions first need each computer's full record,
        /// to check its scenario or status.
        /// </summary>
        public void ScenarioAction(string action, string strSelected, string groupName)
        {
            logger.Debug("Enter :ComputerUtility.ScenarioAction");
            if (string.IsNullOrEmpty(strSelected) || string.IsNullOrEmpty(groupName))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            string[] arSelectedCMPUuidMac = strSelected.Split(new char[] { ',' });

            List<ComputerIdentifier> computerList = new List<ComputerIdentifier>();

            foreach (string cmpuuidmac in arSelectedCMPUuidMac)
            {
                ComputerIdentifier cmp = new ComputerIdentifier(cmpuuidmac);
                computerList.Add(cmp);
            }
            List<IComputerInfo> moduleList = new List<IComputerInfo>();
            if ("removeerror".Equals(action) || "dispatchsnr".Equals(action) || "removeinterrupt".Equals(action))
            {
                // Loads the group's direct computers in a single request, using the fixed begin
                // number, sort key and row limit shown; a selected computer that is not in this
                // result is never acted on.
                IList<IComputerInfo> listAllCMP = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectCMPOfCMPGrp(groupName, 1, 2, 100000).ComputerList;
                foreach (ComputerIdentifier comIden in computerList)
                {
                    foreach (IComputerInfo comInfo in listAllCMP)
                    {
                        // A selection matches only when both its MAC and its UUID are equal to the
                        // record's; the break keeps only the first match for each selection.
                        if (comInfo.MachineInfo.PrimaryMACAddress.MacValue.Equals(comIden.MACAddress) && comInfo.MachineInfo.UUID.Equals(comIden.UUID))
                        {
                            moduleList.Add(comInfo);
                            break;
                        }
                    }
                }
            }
            if (computerList.Count > 0)
            {
                switch (action)
                {
                    case "dispatchsnr":
                        // Unassigning sends a fresh ComputerInfo that holds only the primary MAC,
                        // the UUID and an empty scenario for each matched computer that has a
                        // scenario. For example, three selected computers of which one has a
                        // scenario produce a list of one.
                        List<IComputerInfo> scenarioList = new List<IComputerInfo>();
                        foreach (IComputerInfo comInfo in moduleList)
                        {
                            if (!string.IsNullOrEmpty(comInfo.MachineInfo.Scenario))
                            {
                                IComputerInfo com = new ComputerInfo();
                                com.MachineInfo.MACAddress = new MacAddressInfo[] { comInfo.MachineInfo.PrimaryMACAddress };
                                com.MachineInfo.UUID = comInfo.MachineInfo.UUID;
                                com.MachineInfo.Scenario = string.Empty;
                                scenarioList.Add(com);
                            }
                        }
                        if (scenarioList.Count == 0)
                        {
                            // Thrown when none of the matched computers had a scenario, so no
                            // server call is made. Replace turns the two characters backslash and
                            // n in the resource text into real line breaks.
                            throw new InternalOperationException(Resources.Messages.Msg_Error_RemoveAssignScenarios.Replace("\\n", "\n"));
                        }
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.UpdateScenarioAssignment(scenarioList, AssignmentMode.DeleteAssignmentScenario);

                        break;
                    case "stopsnr":
                        // List<ComputerIdentifier> already implements IList<ComputerIdentifier>,
                        // so the cast changes nothing at run time.
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.StopScenario(computerList);
                        break;
                    case "executesnr":
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.StartScenario(computerList);
                        break;
                    case "removeerror":
                        // Counts the computers that were cleared; the exception below is thrown
                        // only when this stays 0, so it never follows a clear that already
                        // happened.
                        int errorNum = 0;
                        foreach (IComputerInfo comInfo in moduleList)
                        {
                            // Records with both UUID and MAC empty are skipped.
                            if (string.IsNullOrEmpty(comInfo.MachineInfo.UUID) && string.IsNullOrEmpty(comInfo.MachineInfo.PrimaryMACAddress.MacValue))
                            {
                                continue;
                            }
                            if (ComputerStatus.SnrError == comInfo.MachineInfo.iStatus ||
                                ComputerStatus.SnrAuError == comInfo.MachineInfo.iStatus)
                            {
                                errorNum++;
                                // SnrError is cleared with the Error kind and SnrAuError with the
                                // AuError kind, one server call per computer.
                                ClearsStastusKind kind = comInfo.MachineInfo.iStatus == ComputerStatus.SnrError ?
                                    ClearsStastusKind.Error : ClearsStastusKind.AuError;
                                DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(comInfo.MachineInfo.UUID,
                                    comInfo.MachineInfo.PrimaryMACAddress.MacValue, kind);
                            }
                        }
                        if (errorNum == 0)
                        {
                            throw new InternalOperationException(Resources.Messages.Msg_Error_RemoveErrors.Replace("\\n", "\n"));
                        }
                        break;
                    case "removeinterrupt":
                        // Same pattern as removeerror, but it acts only on computers whose status
                        // is Interrupted and clears them with the Interrupt kind.
                        int errorNum2 = 0;
                        foreach (IComputerInfo comInfo in moduleList)
                        {
                            if (string.IsNullOrEmpty(comInfo.MachineInfo.UUID) && string.IsNullOrEmpty(comInfo.MachineInfo.PrimaryMACAddress.MacValue))
                            {
                                continue;
                            }
                            if (ComputerStatus.Interrupted == comInfo.MachineInfo.iStatus)
                            {
                                errorNum2++;
                                DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(comInfo.MachineInfo.UUID,
                                    comInfo.MachineInfo.PrimaryMACAddress.MacValue, ClearsStastusKind.Interrupt);
                            }
                        }
                        if (errorNum2 == 0)
                        {
                            throw new InternalOperationException(Resources.Messages.Msg_Error_RemoveInterrupts.Replace("\\n", "\n"));
                        }
                        break;
                    default:
                        // An unknown action is only logged; the caller gets no exception.
                        logger.Warn("ScenarioAction is error.");
                        break;
                }
            }
            logger.Debug("Exit :ComputerUtility.ScenarioAction");
        }

        /// <summary>
        /// An empty selection throws InternalOperationException(7890); otherwise every piece of the
        /// comma-separated selection becomes an identifier for a single delete call.
        /// </summary>
        public void DeleteSeletedComputer(string strSelected)
        {
            logger.Debug("Enter :ComputerUtility.DeleteSeletedComputer");
            if (string.IsNullOrEmpty(strSelected))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            string[] arSelectedCMPUuidMac = strSelected.Split(new char[] { ',' });

            List<ComputerIdentifier> computerList = new List<ComputerIdentifier>();

            foreach (string cmpuuidmac in arSelectedCMPUuidMac)
            {
                ComputerIdentifier cmp = new ComputerIdentifier(cmpuuidmac);
                computerList.Add(cmp);
            }
            // Passes OperateMode.ResourceOnly and false as the delete options for every selected
            // computer.
            DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.DeleteComputer(computerList, OperateMode.ResourceOnly, false);
            logger.Debug("Exit :ComputerUtility.DeleteSeletedComputer");
        }

        /// <summary>
        /// Creating the information Table
        /// </summary>
        /// <param name="sArray"></param>
        /// <returns></returns>
        public static SSCTableView InfoTable(string[] sArray)
        {
            // Each string becomes one single-column row, and the page size equals the array
            // length, so all rows fit on one page; sArray must not be null because its Length is
            // read.
            logger.Debug("Enter :ComputerUtility.InfoTable");
            InfoTableModel tableObj = new InfoTableModel(1);
            tableObj.SetObjects(sArray);
            SSCTableView infoTable = DPMUtility.CreateSSCTableView(tableObj, sArray.Length);
            logger.Debug("Exit :ComputerUtility.InfoTable");
            return infoTable;
        }

        /// <summary>
        /// Initialize Base Info Table
        /// </summary>
        /// <param name="computerInfo"></param>
        public static SSCObjectTableView InitBaseInfoTable(IComputerInfo computerInfo)
        {
            // The model holds the computer; BaseInfoTableModel.ConvertToRows expands it into rows
            // and throws if the host name is missing.
            BaseInfoTableModel tableObj = new BaseInfoTableModel();
            tableObj.SetObject(computerInfo);
            return new SSCObjectTableView() { tableModel = tableObj };
        }
        /// <summary>
        /// Update the Computer assigned DPMClient Scenario
        /// </summary>
        /// <param name="computerInfo"></param>
        public static void SetScenario(IComputerInfo computerInfo)
        {
            // A null computer is ignored without error.
            if (computerInfo == null)
            {
                return;
            }
            // An absent form field yields null from the request indexer, so the scenario is
            // overwritten with null in that case.
            computerInfo.MachineInfo.Scenario = HttpContext.Current.Request["ScenarioName"];

            // The field only needs to be present, whatever its value; when it is absent the
            // schedule type is reset to 0 and the time to an empty string.
            if (HttpContext.Current.Request["SetScenarioScheduleAllowed"] != null)
            {
                computerInfo.ScenarioSchedule = CheckScheduleType(HttpContext.Current.Request);
                computerInfo.ScheduleTime = HttpContext.Current.Request["scheduleTime"];
            }
            else
            {
                computerInfo.ScenarioSchedule = 0;
                computerInfo.ScheduleTime = string.Empty;
            }
        }

        /// <summary>
        /// Check ScheduleType
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static int CheckScheduleType(HttpRequest request)
        {
            // Case-sensitive mapping: missing or empty gives -1, "Once" 0, "Daily" 10, "Weekly"
            // 20, and "Monthly" 30 or 40. Any other non-empty value falls through to 0, the same
            // as "Once".
            string scheduleType = request["ScheduleType"];
            int scheduleTypeNum = 0;
            if (string.IsNullOrEmpty(scheduleType))
            {
                scheduleTypeNum = -1;
            }
            else if (scheduleType.Equals("Once"))
            {
                scheduleTypeNum = 0;
            }
            else if (scheduleType.Equals("Daily"))
            {
                scheduleTypeNum = 10;
            }
            else if (scheduleType.Equals("Weekly"))
            {
                scheduleTypeNum = 20;
            }
            else if (scheduleType.Equals("Monthly"))
            {
                // Only an exact "EveryMonth" gives 30; any other or missing monthly type gives 40.
                // For example, "Monthly" with "EveryMonth" returns 30.
                if ("EveryMonth".Equals(request["Schedule_Monthly_Type"]))
                {
                    scheduleTypeNum = 30;
                }
                else
                {
                    scheduleTypeNum = 40;
                }
            }
            return scheduleTypeNum;
        }
        /// <summary>
        /// Update the Computer assigned Power on/off Schedule
        /// </summary>
        /// <param name="computerInfo"></param>
        public static void SetPowerSchedule(IComputerInfo computerInfo, string pageName)
        {
            // A null computer is ignored without error.
            if (computerInfo == null)
            {
                return;
            }

            // The field only needs to be present; when it is absent, every schedule field, whether
            // one-time or weekly, is cleared in the else branch.
            if (HttpContext.Current.Request["setScheduleAllowed"] != null)
            {
                computerInfo.ComputerSchedule = true;


                // When scheduling is allowed the radio field must be present, since Equals is
                // called on it. Only "once" and "week" are handled; any other value marks the
                // schedule on but leaves Timing and the times unchanged.
                if (HttpContext.Current.Request["ScheduleControl_scheduletyperadio"].Equals("once"))
                {
                    computerInfo.Timing = true;
                    // If any of the three fields is missing, the time is stored as an empty string
                    // rather than as a partial value.
                    if (HttpContext.Current.Request["poweron_shutdown_Date"] == null || HttpContext.Current.Request["poweron_shutdown_Hour"] == null || HttpContext.Current.Request["poweron_shutdown_Minute"] == null)
                    {
                        computerInfo.ExecutionTime.PoweronTime = string.Empty;
                    }
                    else
                    {
                        // Builds yyyyMMdd followed by a two-digit hour and a two-digit minute; for
                        // example, hour "7" and minute "5" append "0705". Convert.ToDateTime
                        // parses the date with the current culture, and a value that is not a
                        // number throws FormatException.
                        computerInfo.ExecutionTime.PoweronTime = Convert.ToDateTime(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "poweron_shutdown_Date", pageName)).ToString("yyyyMMdd") + Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "poweron_shutdown_Hour", pageName)).ToString("00") + Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "poweron_shutdown_Minute", pageName)).ToString("00");
                    }

                    if (HttpContext.Current.Request["shutdown_poweron_Date"] == null || HttpContext.Current.Request["shutdown_poweron_Hour"] == null || HttpContext.Current.Request["shutdown_poweron_Minute"] == null)
                    {
                        computerInfo.ExecutionTime.ShutDownTime = string.Empty;
                    }
                    else
                    {
                        // The same layout as the power-on time, built from the shutdown_poweron
                        // fields.
                        computerInfo.ExecutionTime.ShutDownTime = Convert.ToDateTime(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "shutdown_poweron_Date", pageName)).ToString("yyyyMMdd") + Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "shutdown_poweron_Hour", pageName)).ToString("00") + Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "shutdown_poweron_Minute", pageName)).ToString("00");
                    }

                    // A checkbox shows up in the form data only when ticked, so presence alone
                    // means true.
                    if (HttpContext.Current.Request["ScheduleControl_forcedtoshutdowncheckbox1"] != null)
                    {
                        computerInfo.ExecutionTime.ForceShutdown = true;
                    }
                    else
                    {
                        computerInfo.ExecutionTime.ForceShutdown = false;
                    }
                }
                else if (HttpContext.Current.Request["ScheduleControl_scheduletyperadio"].Equals("week"))
                {
                    // Only the WeekDay fields are written in this branch; the one-time
                    // ExecutionTime values keep whatever they held before.
                    computerInfo.Timing = false;

                    if (HttpContext.Current.Request["ScheduleControl_moncheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsMonday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsMonday = false;
                    }

                    if (HttpContext.Current.Request["ScheduleControl_tuecheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsTuesday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsTuesday = false;
                    }

                    if (HttpContext.Current.Request["ScheduleControl_wedcheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsWednesday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsWednesday = false;
                    }

                    if (HttpContext.Current.Request["ScheduleControl_thucheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsThursday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsThursday = false;
                    }

                    if (HttpContext.Current.Request["ScheduleControl_fricheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsFriday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsFriday = false;
                    }

                    if (HttpContext.Current.Request["ScheduleControl_satcheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsSaturday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsSaturday = false;
                    }

                    if (HttpContext.Current.Request["ScheduleControl_suncheckbox"] != null)
                    {
                        computerInfo.WeekDay.IsSunday = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.IsSunday = false;
                    }

                    // The weekly times have no date part, and a missing hour or minute leaves the
                    // time empty.
                    if (HttpContext.Current.Request["ScheduleControl_datesetpoweronHour"] == null || HttpContext.Current.Request["ScheduleControl_datesetpoweronMinute"] == null)
                    {
                        computerInfo.WeekDay.PoweronTime = string.Empty;
                    }
                    else
                    {
                        // Two-digit hour and minute joined together; for example, "9" and "30"
                        // give "0930".
                        computerInfo.WeekDay.PoweronTime = Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetpoweronHour", pageName)).ToString("00") + Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetpoweronMinute", pageName)).ToString("00");
                    }

                    if (HttpContext.Current.Request["ScheduleControl_datesetshutdownHour"] == null || HttpContext.Current.Request["ScheduleControl_datesetshutdownMinute"] == null)
                    {
                        computerInfo.WeekDay.ShutdownTime = string.Empty;
                    }
                    else
                    {
                        computerInfo.WeekDay.ShutdownTime = Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetshutdownHour", pageName)).ToString("00") + Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetshutdownMinute", pageName)).ToString("00");
                    }

                    // The weekly branch uses its own force-shutdown checkbox (…checkbox2),
                    // separate from the one-time branch's checkbox1.
                    if (HttpContext.Current.Request["ScheduleControl_forcedtoshutdowncheckbox2"] != null)
                    {
                        computerInfo.WeekDay.ForceShutdown = true;
                    }
                    else
                    {
                        computerInfo.WeekDay.ForceShutdown = false;
                    }
                }
            }
            else
            {
                // Clears both the one-time and the weekly fields so no stale schedule is kept;
                // Timing is not reset here.
                computerInfo.ComputerSchedule = false;
                computerInfo.ExecutionTime.PoweronTime = string.Empty;
                computerInfo.ExecutionTime.ShutDownTime = string.Empty;
                computerInfo.ExecutionTime.ForceShutdown = false;
                computerInfo.WeekDay.ForceShutdown = false;
                computerInfo.WeekDay.IsFriday = false;
                computerInfo.WeekDay.IsMonday = false;
                computerInfo.WeekDay.IsSaturday = false;
                computerInfo.WeekDay.IsSunday = false;
                computerInfo.WeekDay.IsThursday = false;
                computerInfo.WeekDay.IsTuesday = false;
                computerInfo.WeekDay.IsWednesday = false;
                computerInfo.WeekDay.PoweronTime = string.Empty;
                computerInfo.WeekDay.ShutdownTime = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Get the HostName if there is no ComputerName.
        /// </summary>
        /// <param name="cmp"></param>
        public static string GetComputerDisplayName(IComputerInfo cmp)
        {
            // Prefers ComputerName and falls back to HostName when it is null or empty; for
            // example, an empty ComputerName with host "pc01" gives "pc01".
            return string.IsNullOrEmpty(cmp.MachineInfo.ComputerName) ? cmp.MachineInfo.HostName : cmp.MachineInfo.ComputerName;
        }
    }
}
