using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web.UI;
using WebConsole.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using System.Security;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Web;
using log4net;

namespace WebConsole.Dpm.Util
{
	public class ComputerUtility
	{
		private static ILog logger = DpmLog.WebConsole;

		private static string[] GetComputerListTableHead()
		{
            return new string[] { Resources.Messages.Text_Name, Resources.Messages.Text_IPAddress, Resources.Messages.Text_MACAddress, Resources.Messages.Text_Status, Resources.Messages.Text_PowerStatus, Resources.Messages.Text_ScenarioName, Resources.Messages.Text_Edit };
		}

		private static string[] GetComputerListTableHeadSize()
		{
            // Eight widths against seven head texts: the first width is for the checkbox column
            // added by CreateCheckBoxTableHeadRow.
            return new string[] { "5%", "15%", "10%", "15%", "20%", "8%", "20%", "7%" };
		}
				
        public static SSCTableView InitCMPListTableObj(string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc,
            string groupName, string parentID)
        {
            logger.Debug("Enter :ComputerUtility.InitCMPListTableObj");

            // Save the function handle.
            SSCPage.TableMultiPageSortDelegate tableHandler = CMPTableDelegateMethod;

            // Create Parameters.
            object[] createParameter = { groupName, parentID };
            // The handler and its parameters are stored under the table view id so that later page
            // or sort requests replay CMPTableDelegateMethod with the same group name and parent
            // ID. Index 0 is the group name and index 1 is the parent ID; CMPTableDelegateMethod
            // reads them by those positions.
            DPMUtility.SaveTableViewHandler(tableViewId, tableHandler, createParameter);

            // The first render goes through the same delegate as later paging, so both paths build
            // the table identically.
            SSCTableView tableObj = CMPTableDelegateMethod(SSCPage.TableViewOperation.Init, tableViewId, maxRows, currentPage, sortColumn, isAsc);

            logger.Debug("Exit :ComputerUtility.InitCMPListTableObj");
            return tableObj;
        }

        private static SSCTableView CMPTableDelegateMethod(
            SSCPage.TableViewOperation tableViewOperation, string tableViewId, int maxRows, int currentPage, int sortColumn, bool isAsc)
        {
            // One sort key per data column, in the same order as the head (name, IP, MAC, status,
            // power, scenario, edit). The checkbox column has no entry. The key for the clicked
            // column is passed to the server, so these positions must stay aligned with the head
            // and with tableColList.
            int[] columnKeys = { 2, 8, 3, 0, 0, 5, 0 };
            int currentColumnKey = DPMUtility.GetCurrentColumnSortKey(columnKeys, sortColumn, isAsc);
            // The server returns only the requested page, starting at beginNumber, with at most
            // maxRows rows. CountAll still gives the total for the pager.
            int beginNumber = DPMUtility.GetBeginNumber(maxRows, currentPage);
            object[] parameter = DPMUtility.GetTableViewParameters(tableViewId) as object[];

            ComputerListInfo cmpList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectCMPOfCMPGrp(parameter[0] as string, beginNumber, currentColumnKey, maxRows);

            //create table rows
            SSCTableModel tableModel = new ComputerListTableModel(parameter[1] as string);
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(GetComputerListTableHead(), GetComputerListTableHeadSize());
            // Row ids are "UUID:MAC", the same format ConvertToCell builds for rowID. Selected ids
            // come back joined by commas and are parsed by ComputerIdentifier in the action
            // methods.
            tableModel.SetObjects(cmpList.ComputerList.ToArray(), SetRowId(cmpList.ComputerList));
            // This sort only reorders the rows already fetched for this page. Ordering across
            // pages comes from currentColumnKey on the server call.
            tableModel.Sort(sortColumn, isAsc);
            SSCTableView tableObj = DPMUtility.CreateSSCTableView(tableModel, maxRows, cmpList.CountAll, currentPage);
            CommonUtility.SaveDetailTableView(tableObj, tableViewId);

            return tableObj;
        }

		public static SSCTableCell CreateSnrAuStatusCell(IComputerInfo CMP)
		{
            SnrAuStatus status = CMP.MachineInfo.SnrAuStatus;
            string statusExecURL = GetSnrExecURLByAuStatus(CMP, true);
            string statusString = GetSnrAuStatusString(status);

			SSCTableCell cell = new SSCTableCell();

			// A link is made only when the status has a URL; otherwise the cell is plain text with
			// the same sort value.
			if (string.IsNullOrEmpty(statusExecURL))
			{
				cell = DPMUtility.CreateTextSortCell(statusString, statusString);
			}
			else
			{
				cell = DPMUtility.CreateLinkSortCell(statusString, statusExecURL, statusString);
			}

			return cell;
		}

		public static string GetSnrExecURLByAuStatus(IComputerInfo CMP, bool isCMPGroup)
		{
            SnrAuStatus status = CMP.MachineInfo.SnrAuStatus;
            string groupName = string.Empty;
            string uuid = string.Empty;
            string mac = string.Empty;

			// Group rows identify the target by group name; single computers identify it by UUID
			// and primary MAC.
			if (isCMPGroup)
			{
				groupName = EncodeJsString(CMP.MachineInfo.GroupName);
			}
			else
			{
				uuid = EncodeJsString(CMP.MachineInfo.UUID);
				mac  = EncodeJsString(CMP.MachineInfo.PrimaryMACAddress.MacValue);
			}

			// Doubled braces are literal braces for string.Format. {0} is the status code, {1} the
			// group name, {2} the UUID and {3} the MAC. Only the group name, or only UUID and MAC,
			// is filled, depending on isCMPGroup; the rest stay empty strings.
			string optionStr = "{{parameters:{{status:\"{0}\",groupName:\"{1}\",uuid:\"{2}\",mac:\"{3}\"}},actionParameters:{{status:\"{0}\",groupName:\"{1}\",uuid:\"{2}\",mac:\"{3}\"}}}}";

			string jsHref = string.Empty;

            // Only running, stopped or error scenario states get a link: code "1" while running,
            // "2" for error, stop and WOL error. Every other status returns an empty string, and
            // callers then render plain text.
            switch (status)
            {
                case SnrAuStatus.Execute:
					// S&R double activate.
					jsHref = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Monitor",
                        "40000001", GetOpenDetailViewUrl("40000001", string.Format(optionStr, "1", groupName, uuid, mac), "true"),
						"true", "null");

					break;
				case SnrAuStatus.SnrError:
				case SnrAuStatus.Stop:
				case SnrAuStatus.WOLError:
					// S&R status.
					jsHref = DPMUtility.GetChangePerspectiveAndOpenDetailViewUrl("Monitor",
						"40000001", GetOpenDetailViewUrl("40000001", string.Format(optionStr, "2", groupName, uuid, mac), "true"),
						"true", "null");

					break;
				case SnrAuStatus.None:
				case SnrAuStatus.AU_PackageApping:
				case SnrAuStatus.AU_FileTransferring:
				case SnrAuStatus.AU_UserConfirming:
				case SnrAuStatus.AU_RebootWating:
                case SnrAuStatus.AU_AUExecuting:
					break;
				case SnrAuStatus.AU_AutoUpdateRunError:
				case SnrAuStatus.AU_AutoUpdateTimeSetting:
					// AU error.
					
					break;
			}

			return jsHref;
		}
		
		private static string GetOpenDetailViewUrl(string id, string options, string isSelect)
		{
            // Builds a JavaScript function literal, not a call. options is inserted raw, so it
            // must already be a valid object literal with encoded strings.
            string temp = "function(){{Utility.openDetailView(\"{0}\",{1},{2});}}";
            return string.Format(temp, id, options, isSelect);
        }

		private static string EncodeJsString(string value)
		{
			return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
		}

		private static string[] SetRowId(IList<IComputerInfo> computerInfoList)
		{
			if (computerInfoList == null)
			{
				throw InternalOperationException.ArgumentError;
			}

			List<string> list = new List<string>();
			foreach (IComputerInfo computerInfo in computerInfoList)
			{
				// Keep this format identical to rowID in ConvertToCell and to what
				// ComputerIdentifier parses.
				list.Add(computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
			}

			return list.ToArray();
		}

		/// <summary>
		/// Any status not listed returns an empty string.
		/// </summary>
		public static string GetSnrAuStatusString(SnrAuStatus snrAuStatus)
        {
            string statusString = string.Empty;

            switch (snrAuStatus)
            {
                case SnrAuStatus.None:
                    statusString = Resources.Messages.Text_BlankValue;
                    break;
                case SnrAuStatus.Execute:
                    statusString = Resources.Messages.Text_ComputerStatus_Execute;
                    break;
                case SnrAuStatus.SnrError:
                    statusString = Resources.Messages.Text_ComputerStatus_SnrError;
                    break;
                case SnrAuStatus.Stop:
                    statusString = Resources.Messages.Text_ComputerStatus_Stop;
                    break;
                case SnrAuStatus.WOLError:
                    statusString = Resources.Messages.Text_ComputerStatus_WOLError;
                    break;
                case SnrAuStatus.AU_PackageApping:
                    statusString = Resources.Messages.Text_AU_PackageApping;
                    break;
                case SnrAuStatus.AU_FileTransferring:
                    statusString = Resources.Messages.Text_AU_FileTransferring;
                    break;
                case SnrAuStatus.AU_UserConfirming:
                    statusString = Resources.Messages.Text_AU_UserConfirming;
                    break;
                case SnrAuStatus.AU_RebootWating:
                    statusString = Resources.Messages.Text_AU_RebootWating;
                    break;
                case SnrAuStatus.AU_AUExecuting:
                    statusString = Resources.Messages.Text_AU_Updating;
                    break;
                case SnrAuStatus.AU_AutoUpdateRunError:
                    statusString = Resources.Messages.Text_AU_AutoUpdateRunError;
                    break;
                case SnrAuStatus.AU_AutoUpdateTimeSetting:
                    statusString = Resources.Messages.Text_AU_AutoUpdateTimeSetting;
                    break;
                case SnrAuStatus.AU_AutoUpdateSettingError:
                    statusString = Resources.Messages.Text_AU_AutoUpdateSettingError;
                    break;
            }
            return statusString;
        }
		
        public static string GetComputerIcon(IComputerInfo computerInfo)
        {
            string imgString = GetCMPSnrAuStatusIcon(computerInfo);
            // A status icon (running, error, interrupted) takes priority. The power icon is used
            // only when the status has none.
            if (string.IsNullOrEmpty(imgString))
            {
                PowerStatus power = computerInfo.MachineInfo.PowerStatus;
                // Every state other than PowerOff, including unknown ones, shows the boot icon.
                if (PowerStatus.PowerOff.Equals(power))
                {
                    imgString = Resources.Images.Img_Computer_ShutDown;
                }
                else
                {
                    imgString = Resources.Images.Img_Computer_Boot;
                }
            }

            return imgString;
        }

		public static string GetCMPSnrAuStatusIcon(IComputerInfo computerInfo)
        {
            string imgString = string.Empty;

            SnrAuStatus status = computerInfo.MachineInfo.SnrAuStatus;
            switch (status)
            {
                case SnrAuStatus.Execute:
                case SnrAuStatus.AU_PackageApping:
                case SnrAuStatus.AU_FileTransferring:
                case SnrAuStatus.AU_UserConfirming:
                case SnrAuStatus.AU_RebootWating:
                case SnrAuStatus.AU_AUExecuting:
                case SnrAuStatus.AU_AutoUpdateTimeSetting:
                    imgString = Resources.Images.Img_Computer_Execution;
                    break;
                case SnrAuStatus.SnrError:
                case SnrAuStatus.WOLError:
                case SnrAuStatus.AU_AutoUpdateRunError:
                    imgString = Resources.Images.Img_Computer_SnrError;
                    break;
                case SnrAuStatus.Stop:
                    imgString = Resources.Images.Img_Computer_Interrupt;
                    break;
                case SnrAuStatus.None:
                    break;
            }
            return imgString;
        }

        /// <summary>
        /// Create computer cell. Add the computer image to computer name cell.
        /// </summary>
        /// <returns>Computer cell.</returns>
        public static SSCTableCell CreateComputerNameImageTextCell(IComputerInfo computer)
        {
            if (computer == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            SSCTableCell cell = null;
            cell = SSCTableCell.CreateImageTextCell(computer.MachineInfo.ComputerName, ComputerUtility.GetComputerIcon(computer), computer.MachineInfo.ComputerName);
            cell.SetSortValue(computer.MachineInfo.ComputerName);

            return cell;
        }

        public static SSCTableCell CreateComputerNameImageLinkCell(IComputerInfo computer, string href)
        {
            if (computer == null || string.IsNullOrEmpty(href))
            {
                throw InternalOperationException.ArgumentError;
            }

            SSCTableCell cell = DPMUtility.CreateImageLinkSortCell(computer.MachineInfo.ComputerName, href, GetComputerIcon(computer), computer.MachineInfo.ComputerName, computer.MachineInfo.ComputerName);

            return cell;
        }

        /// <summary>
        /// Returns an empty string for any state other than PowerOff and PowerOn. The power column
        /// treats that as an invalid value.
        /// </summary>
        public static string GetComputerPowerStatus(IComputerInfo computerInfo)
        {
            string status = string.Empty;
            switch (computerInfo.MachineInfo.PowerStatus)
            {
                case PowerStatus.PowerOff:
                    status = Resources.Messages.Text_ComputerStatus_ShutDown;
                    break;
                case PowerStatus.PowerOn:
                    status = Resources.Messages.Text_ComputerStatus_Boot;
                    break;
            }
            return status;
        }

        public static string GetCMPPowerStatusImg(IComputerInfo computerInfo)
        {
            string status = string.Empty;
            switch (computerInfo.MachineInfo.PowerStatus)
            {
                case PowerStatus.PowerOff:
                    status = Resources.Images.Img_CMP_PowerOff;
                    break;
                case PowerStatus.PowerOn:
                    status = Resources.Images.Img_CMP_PowerOn;
                    break;
            }
            return status;
        }
		
        /// <summary>
        /// Instance methods, unlike the static helpers, so a caller needs a ComputerUtility object.
        /// </summary>
        public void SetSelectedComputerPowerState(string setPowerState, string strSelected)
        {
            logger.Debug("Enter :ComputerUtility.SetSelectedComputerPowerState");
            if (string.IsNullOrEmpty(strSelected))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(7890);
            }
            // Each comma-separated item is one "UUID:MAC" id. A non-empty string always gives at
            // least one item, so the count check below is true whenever this point is reached.
            string[] arraySelected = strSelected.Split(',');
            IList<ComputerIdentifier> computerList = new List<ComputerIdentifier>();
            foreach (string uuidAndMacaddress in arraySelected)
            {
                ComputerIdentifier computer = new ComputerIdentifier(uuidAndMacaddress);
                computerList.Add(computer);
            }
            if (computerList.Count > 0)
            {
                // Unknown actions only log a warning, and no API call is made.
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

        public void ScenarioAction(string action, string strSelected, string groupName)
        {
            logger.Debug("Enter :ComputerUtility.ScenarioAction");
            if (string.IsNullOrEmpty(strSelected) || string.IsNullOrEmpty(groupName))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(7890);
            }
            string[] arraySelected = strSelected.Split(',');
            List<ComputerIdentifier> computerList = new List<ComputerIdentifier>();
            foreach (string uuidAndMacaddress in arraySelected)
            {
                ComputerIdentifier computer = new ComputerIdentifier(uuidAndMacaddress);
                computerList.Add(computer);
            }
            List<IComputerInfo> selectComputers = new List<IComputerInfo>();
            //select ComputerInfos by groupName
            if ("removeerror".Equals(action) || "dispatchsnr".Equals(action) || "removeinterrupt".Equals(action))
            {
				// Loads the whole group (start 1, sort key 2, up to 100000 rows) to get current
				// status and scenario for the selected ids. Computers past that limit cannot be
				// matched.
				IList<IComputerInfo> computerInfos = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectCMPOfCMPGrp(groupName, 1, 2, 100000).ComputerList;
                foreach (ComputerIdentifier computer in computerList)
                {
                    foreach (IComputerInfo info in computerInfos)
                    {
                        // Matching uses only the primary MAC. The first computer with that MAC
                        // wins, and ids with no match are dropped without notice.
                        if (info.MachineInfo.PrimaryMACAddress.MacValue.Equals(computer.MACAddress))
                        {
                            selectComputers.Add(info);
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
                        List<IComputerInfo> standardSelectedComputers = new List<IComputerInfo>();
                        foreach (IComputerInfo info in selectComputers)
                        {
                            // Only computers that currently have a scenario are sent. Each one is
                            // rebuilt with its primary MAC, UUID and an empty scenario, so
                            // ClearOldScenario removes the assignment.
                            if (!string.IsNullOrEmpty(info.MachineInfo.Scenario))
                            {
                                IComputerInfo computerInfo = new ComputerInfo();
                                computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];
                                computerInfo.MachineInfo.MACAddress[0] = info.MachineInfo.PrimaryMACAddress;
                                computerInfo.MachineInfo.UUID = info.MachineInfo.UUID;
                                computerInfo.MachineInfo.Scenario = string.Empty;
                                standardSelectedComputers.Add(computerInfo);
                            }
                        }

                        //Show error message to user when this value is 0.
                        if (standardSelectedComputers.Count == 0)
                        {
                            // The message resource holds a literal backslash-n, which is turned
                            // into a real line break for display.
                            throw new InternalOperationException(Resources.Messages.Msg_Error_RemoveAssignScenarios.Replace("\\n", "\n"));
                        }
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.UpdateScenarioAssignment(standardSelectedComputers, AssignmentMode.ClearOldScenario);
                        break;
                    case "stopsnr":
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.StopScenario(computerList);
                        break;
                    case "executesnr":
                        DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.StartScenario(computerList);
                        break;
                    case "removeerror":
						int removeError = 0;
                        foreach (IComputerInfo computer in selectComputers)
                        {
                            // Entries with neither UUID nor MAC cannot be addressed by the clear
                            // call, so they are skipped and not counted.
                            if (string.IsNullOrEmpty(computer.MachineInfo.UUID) && string.IsNullOrEmpty(computer.MachineInfo.PrimaryMACAddress.MacValue))
                            {
                                continue;
                            }

							if (ComputerStatus.Error == computer.MachineInfo.iStatus
								|| ComputerStatus.ExecuteError == computer.MachineInfo.iStatus)
							{
								removeError++;

								// The clear kind follows the current status, so only the state the
								// computer is actually in is cleared.
								ClearsStastusKind targetStatus 
									= (computer.MachineInfo.iStatus == ComputerStatus.Error) ? ClearsStastusKind.OnlyError : ClearsStastusKind.OnlyExecuteError;
								DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(
									computer.MachineInfo.UUID, computer.MachineInfo.PrimaryMACAddress.MacValue, targetStatus);
							}
                        }

						// Throws when none of the selection was in an error state. Computers
						// cleared before this point stay cleared.
						if (removeError == 0)
						{
							throw new InternalOperationException(Resources.Messages.Msg_Error_RemoveErrors.Replace("\\n", "\n"));
						}

                        break;
                    case "removeinterrupt":
						int removeInterrupt = 0;
                        foreach (IComputerInfo computer in selectComputers)
                        {
                            if (string.IsNullOrEmpty(computer.MachineInfo.UUID) && string.IsNullOrEmpty(computer.MachineInfo.PrimaryMACAddress.MacValue))
                            {
                                continue;
                            }

							if (ComputerStatus.Interrupt == computer.MachineInfo.iStatus) 
							{
								removeInterrupt++;

								DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(
									computer.MachineInfo.UUID, computer.MachineInfo.PrimaryMACAddress.MacValue, ClearsStastusKind.OnlyInterrupt);
							}
                        }

						// Same rule as removeerror: throws only when no selected computer was
						// interrupted.
						if (removeInterrupt == 0)
						{
							throw new InternalOperationException(Resources.Messages.Msg_Error_RemoveInterrupts.Replace("\\n", "\n"));
						}

                        break;
                    default:
                        logger.Warn("ScenarioAction is error.");
                        break;
                }
            }
            logger.Debug("Exit :ComputerUtility.ScenarioAction");
        }

        public void DeleteSeletedComputer(string strSelected)
        {
            logger.Debug("Enter :ComputerUtility.DeleteSeletedComputer");
            if (string.IsNullOrEmpty(strSelected))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(7890);
            }
            string[] arraySelected = strSelected.Split(',');
            List<ComputerIdentifier> computerList = new List<ComputerIdentifier>();
            foreach (string uuidAndMacaddress in arraySelected)
            {
                ComputerIdentifier computer = new ComputerIdentifier(uuidAndMacaddress);
                computerList.Add(computer);
            }
            
            // HardDelete is passed for every selected id in a single call.
            DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.DeleteComputer(computerList, OperateMode.HardDelete);
            logger.Debug("Exit :ComputerUtility.DeleteSeletedComputer");
        }

		public class ComputerListTableModel : SSCTableModel
		{
			private const string COL_COMPUTERNAME = "Name";
			private const string COL_MAC = "MAC";
			private const string COL_IP = "IP";
			private const string COL_SNRAUSTATUS = "SnrAuStatus";
			private const string COL_POWER = "Power";
			private const string COL_SCENARIONAME = "ScenarioName";
			private const string COL_EDIT = "Edit";

            /// <summary>
            /// The column index from the table model indexes this array. The order must match the
            /// head texts and the sort keys in CMPTableDelegateMethod.
            /// </summary>
            private static string[] tableColList = { COL_COMPUTERNAME, COL_IP, COL_MAC, COL_SNRAUSTATUS, COL_POWER, COL_SCENARIONAME, COL_EDIT };

			private string _parentID = string.Empty;

			/// <summary>
			/// parentID is required because the name column links use it to build the detail URL.
			/// </summary>
			public ComputerListTableModel(string parentID) : base(tableColList.Length, TableModelType.ListCheckBox)
			{
                if (string.IsNullOrEmpty(parentID))
				{
					throw InternalOperationException.ArgumentError;
				}

				_parentID = parentID;
			}
			
			public override SSCTableCell ConvertToCell(object obj, int column)
			{
								
				// Anything that is not a computer renders as an empty cell, not an error.
				if (!(obj is IComputerInfo))
				{
					return new SSCTableCell();
				}
				
				IComputerInfo computer = obj as IComputerInfo;
                string rowID = computer.MachineInfo.UUID + ":" + computer.MachineInfo.PrimaryMACAddress.MacValue;
				string computerName = computer.MachineInfo.ComputerName;
				
				string colName = tableColList[column];
				SSCTableCell cell = null;
				
				switch (colName)
				{
					case COL_COMPUTERNAME:
						// Name.
						cell = ComputerUtility.CreateComputerNameImageLinkCell(computer, DPMUtility.GetActinSelectedUrl(computerName, _parentID, rowID,
                            "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx"));
						break;
					case COL_MAC:
						// MAC.
						cell = DPMUtility.CreateTextSortCell(computer.MachineInfo.PrimaryMACAddress.MacValue, computer.MachineInfo.PrimaryMACAddress.MacValue);
						break;
					case COL_IP:
						// IP.
						cell = DPMUtility.CreateTextSortCell(computer.MachineInfo.CommunicationIP, computer.MachineInfo.CommunicationIP);
						break;
					case COL_SNRAUSTATUS:
						// Status.
						cell = ComputerUtility.CreateSnrAuStatusCell(computer);
						break;
					case COL_POWER:
						// Power.
                        string power = ComputerUtility.GetComputerPowerStatus(computer);
						if (string.IsNullOrEmpty(power))
						{
							cell = DPMUtility.CreateTextSortCell(Resources.Messages.Text_InvaildValue, Resources.Messages.Text_InvaildValue);
							logger.Warn("computerStatus is wrong. : ComputerListTableModel.ConvertToCell");
							// Unknown power states show the invalid-value text and skip the icon.
							break;
                        }

                        cell = SSCTableCell.CreateImageTextCell(power, ComputerUtility.GetCMPPowerStatusImg(computer), power);
						cell.SetSortValue(power);
						break;
					case COL_SCENARIONAME:
						// Scenario name.
                        if (!string.IsNullOrEmpty(computer.MachineInfo.Scenario))
                        {
                            // Built-in scenarios are shown as plain text with no server lookup or
                            // link.
                            if (ScenarioUtility.BuiltInScenarios.Contains(computer.MachineInfo.Scenario))
                            {
                                cell = SSCTableCell.CreateTextCell(computer.MachineInfo.Scenario);
                            }
                            else
                            {
                                IScenarioInfo scenarioDetail = null;
                                try
                                {
                                    scenarioDetail = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetScenarioInfo(computer.MachineInfo.Scenario);
                                }
                                catch (Exception ex)
                                {
                                    logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", computer.MachineInfo.Scenario, ex);
                                }

                                if (scenarioDetail != null)
                                {
                                    string treeNodeId = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer.ID, scenarioDetail.ScenarioGroupName, Business.TreeNodeType.ScenarioGroup);
                                    // The scenario name is passed Base64-encoded, so quotes in it
                                    // cannot break this script string. The tree node id points at
                                    // the scenario's group on the active server.
                                    string href = string.Format("javascript:Utility.openScenarioDetailFromMachine(\"{0}\", \"{1}\", \"{2}\", \"{3}\");", "Resource/Scenario/ScenarioDetail.aspx", "Resource/Scenario/Action/ScenarioDetailAction.aspx", DPMUtility.ConvertToBase64String(computer.MachineInfo.Scenario), treeNodeId);
                                    cell = SSCTableCell.CreateLinkCell(computer.MachineInfo.Scenario, href);
                                }
                                else
                                {
                                    cell = SSCTableCell.CreateTextCell(computer.MachineInfo.Scenario);
                                }
                            }
                        }
                        else
                        {
                            cell = SSCTableCell.CreateTextCell(string.Empty);
                        }
						break;
					case COL_EDIT:
						// Edit.
						string editHref = string.Format("javascript:editMachine('{0}','{1}');", ComputerUtility.EncodeJsString(computer.MachineInfo.ComputerName), ComputerUtility.EncodeJsString(DPMUtility.CreateComputerUuidMacString(computer.MachineInfo.UUID, computer.MachineInfo.PrimaryMACAddress.MacValue)));
						cell = DPMUtility.CreatePropertyCell(editHref);
						break;
				}
				return cell;

			}
			
		}

		public class InfoTableModel : SSCTableModel
		{
            public InfoTableModel(int columnCount) : base(columnCount) { }
			
			/// <summary>
			/// Only column 0 is filled; other columns get empty cells.
			/// </summary>
			public override SSCTableCell ConvertToCell(object obj, int column)
			{
				SSCTableCell cell = new SSCTableCell();
				string value = obj as string;
				
				switch (column)
				{
					case 0:
						cell = SSCTableCell.CreateTextCell(value);
						break;
				}
				
				return cell;
			}
		}

		/// <summary>
		/// SSCObjectTableModel implementing class for BaseInfo table
		/// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
		{
			public override SSCTableRow[] ConvertToRows(object obj)
			{
				IComputerInfo computerInfo = obj as IComputerInfo;
				// Rows need a computer name; a missing name or missing machine info is treated as
				// an argument error.
				if (computerInfo == null || computerInfo.MachineInfo == null || string.IsNullOrEmpty(computerInfo.MachineInfo.ComputerName))
				{
					throw InternalOperationException.ArgumentError;
				}

				List<SSCTableRow> rows = new List<SSCTableRow>();
				rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Name, computerInfo.MachineInfo.ComputerName));
				rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Group, computerInfo.MachineInfo.GroupName));

                if (string.IsNullOrEmpty(computerInfo.MachineInfo.UUID))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, computerInfo.MachineInfo.UUID));
                }

                if (computerInfo.MachineInfo.IP == null || computerInfo.MachineInfo.IP.Length <= 0)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
					string[] ips = computerInfo.MachineInfo.IP;
					// The first IP row carries the label; later IPs get an empty label so they
					// read as a continuation.
					for (int i = 0; i < ips.Length; i++)
					{
						if (i == 0)
						{
							rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, ips[i]));
						}
						else
						{
							rows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, ips[i]));
						}
					}
                }

                if (computerInfo.MachineInfo.MACAddress == null || computerInfo.MachineInfo.MACAddress.Length <= 0)
                {
					rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MACAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
					List<SSCTableRow> lstRows = new List<SSCTableRow>();
                    foreach (MacAddressInfo mai in computerInfo.MachineInfo.MACAddress)
                    {
						// PXE MACs are inserted at the front and marked "(*)". With several PXE
						// MACs, the last one found comes first.
						if (mai.MacType == MacKind.PxeMac)
						{
							// PXE Mac Address is displayed first.
						    lstRows.Insert(0, DPMUtility.CreateKeyValueTableRow(string.Empty, mai.MacValue + "(*)"));
						}
						else
						{
							lstRows.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, mai.MacValue));
						}
                    }

					// The label is set after ordering so it lands on whichever row ends up first.
					// The list is not empty here because MACAddress has at least one entry.
					lstRows[0].cells[0].text = Resources.Messages.Text_MACAddress;
					rows.AddRange(lstRows);
                }

                if (computerInfo.MachineInfo.KernelInfo != null)
                {
                    string kernelName = computerInfo.MachineInfo.KernelInfo.SetDispName;
                    if (string.IsNullOrEmpty(kernelName))
                    {
                        // Display name first, then the kernel ID, then the default-value text.
                        kernelName = string.IsNullOrEmpty(computerInfo.MachineInfo.KernelInfo.KernelID) ? Resources.Messages.Text_UseDefaultValue : computerInfo.MachineInfo.KernelInfo.KernelID;
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_NetworkBootLoader, kernelName));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_NetworkBootLoader, Resources.Messages.Text_UseDefaultValue));
                }
                    
                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_OSName, computerInfo.MachineInfo.OSInfo.OSName));
				rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ServicePack, computerInfo.MachineInfo.OSInfo.ServicePack));

				return rows.ToArray();
			}
		}
		
		/// <summary>
		/// Page size equals the array length, so every row shows on one page.
		/// </summary>
		public static SSCTableView InfoTable(string[] sArray)
		{
			logger.Debug("Enter :ComputerUtility.InfoTable");
			InfoTableModel tableModel = new InfoTableModel(1);
			tableModel.SetObjects(sArray);
			// sArray must not be null; its length is read directly.
			SSCTableView retView = DPMUtility.CreateSSCTableView(tableModel, sArray.Length);
			
			logger.Debug("Exit :ComputerUtility.InfoTable");
			return retView;
		}
		
		public static SSCObjectTableView InitBaseInfoTable(IComputerInfo computerInfo)
        {
			BaseInfoTableModel model = new BaseInfoTableModel();
			model.SetObject(computerInfo);
			
            SSCObjectTableView retView = new SSCObjectTableView();
            retView.tableModel = model;

            return retView;
        }
		
		public static void SetScenario(IComputerInfo computerInfo)
        {
            if (computerInfo == null)
            {
                return;
            }
			
			// The scenario name is copied from the form even when scheduling is off. A missing
			// field gives null.
			computerInfo.MachineInfo.Scenario = HttpContext.Current.Request["ScenarioName"];
			
			// Deployment schedule.
            if (HttpContext.Current.Request["SetScenarioScheduleAllowed"] != null)
            {
                // Deployment schedule type.
				computerInfo.ScenarioSchedule = CheckScheduleType(HttpContext.Current.Request);
                // Deployment schedule.
                computerInfo.ScheduleTime = HttpContext.Current.Request["scheduleTime"];
            }
            else
            {
                // With scheduling off, the type is reset to 0 and the time to empty.
                computerInfo.ScenarioSchedule = 0;
                computerInfo.ScheduleTime = string.Empty;
            }
        }
		
		/// <summary>
		/// An empty or missing ScheduleType gives -1. Any other unrecognized text gives 0.
		/// </summary>
		private static int CheckScheduleType(HttpRequest request)
        {
            string text = request["ScheduleType"];

			int type = 0;
			if (string.IsNullOrEmpty(text))
            {
                type = -1;
            }
            else if (text.Equals("Once"))
            {
                type = (int)DeploymentScheduleType.Once;
            }
            else if (text.Equals("Daily"))
            {
                type = (int)DeploymentScheduleType.Daily;
            }
            else if (text.Equals("Weekly"))
            {
                type = (int)DeploymentScheduleType.Weekly;
            }
            else if (text.Equals("Monthly"))
            {
                // "EveryMonth" selects Monthly1; any other monthly subtype, including a missing
                // one, selects Monthly2.
                if ("EveryMonth".Equals(request["Schedule_Monthly_Type"]))
                {
					type = (int)DeploymentScheduleType.Monthly1;
                }
                else
                {
					type = (int)DeploymentScheduleType.Monthly2;
                }
            }

			return type;
        }

		public static void SetPowerSchedule(IComputerInfo computerInfo, string pageName)
        {
            if (computerInfo == null)
            {
                return;
            }

            if (HttpContext.Current.Request["setScheduleAllowed"] != null)
            {
				// Power control schedule.
				computerInfo.ComputerSchedule = true;
                if (HttpContext.Current.Request["ScheduleControl_scheduletyperadio"].Equals("once"))
                {
					// Once.
					computerInfo.Timing = true;
					
					// Power on & shut down.
					if ((HttpContext.Current.Request["poweron_shutdown_Date"] == null)
					 || (HttpContext.Current.Request["poweron_shutdown_Hour"] == null)
					 || (HttpContext.Current.Request["poweron_shutdown_Minute"] == null))
					{
						computerInfo.ExecutionTime.PoweronTime = string.Empty;
					}
					else
					{
						// The time is yyyyMMdd followed by a two-digit hour and minute, for
						// example hour 7 and minute 5 append "0705". All three fields must be
						// present, or the time stays empty.
						computerInfo.ExecutionTime.PoweronTime = Convert.ToDateTime(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "poweron_shutdown_Date", pageName)).ToString("yyyyMMdd") 
							+ Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "poweron_shutdown_Hour", pageName)).ToString("00")
							+ Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "poweron_shutdown_Minute", pageName)).ToString("00");
					}

					// Shut down & Power on.
					if ((HttpContext.Current.Request["shutdown_poweron_Date"] == null)
					 || (HttpContext.Current.Request["shutdown_poweron_Hour"] == null)
					 || (HttpContext.Current.Request["shutdown_poweron_Minute"] == null))
					{
						computerInfo.ExecutionTime.ShutDownTime = string.Empty;
					}
					else
					{
						computerInfo.ExecutionTime.ShutDownTime = Convert.ToDateTime(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "shutdown_poweron_Date", pageName)).ToString("yyyyMMdd")
							+ Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "shutdown_poweron_Hour", pageName)).ToString("00")
							+ Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "shutdown_poweron_Minute", pageName)).ToString("00");
					}

					// Forcibly shut down.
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
					// Week.
					computerInfo.Timing = false;

					// Mon.
                    if (HttpContext.Current.Request["ScheduleControl_moncheckbox"] != null)
					{
						computerInfo.WeekDay.IsMonday = true;
					}
					else
					{
						computerInfo.WeekDay.IsMonday = false;
					}

					// Tue.
                    if (HttpContext.Current.Request["ScheduleControl_tuecheckbox"] != null)
					{
						computerInfo.WeekDay.IsTuesday = true;
					}
					else
					{
						computerInfo.WeekDay.IsTuesday = false;
					}

					// Wed.
                    if (HttpContext.Current.Request["ScheduleControl_wedcheckbox"] != null)
					{
						computerInfo.WeekDay.IsWednesday = true;
					}
					else
					{
						computerInfo.WeekDay.IsWednesday = false;
					}

					// Thu.
                    if (HttpContext.Current.Request["ScheduleControl_thucheckbox"] != null)
					{
						computerInfo.WeekDay.IsThursday = true;
					}
					else
					{
						computerInfo.WeekDay.IsThursday = false;
					}

					// Fri.
                    if (HttpContext.Current.Request["ScheduleControl_fricheckbox"] != null)
					{
						computerInfo.WeekDay.IsFriday = true;
					}
					else
					{
						computerInfo.WeekDay.IsFriday = false;
					}

					// Sat.
                    if (HttpContext.Current.Request["ScheduleControl_satcheckbox"] != null)
					{
						computerInfo.WeekDay.IsSaturday = true;
					}
					else
					{
						computerInfo.WeekDay.IsSaturday = false;
					}

					// Sun.
                    if (HttpContext.Current.Request["ScheduleControl_suncheckbox"] != null)
					{
						computerInfo.WeekDay.IsSunday = true;
					}
					else
					{
						computerInfo.WeekDay.IsSunday = false;
					}

					// Power on.
                    if ((HttpContext.Current.Request["ScheduleControl_datesetpoweronHour"] == null)
					 || (HttpContext.Current.Request["ScheduleControl_datesetpoweronMinute"] == null))
					{
						computerInfo.WeekDay.PoweronTime = string.Empty;
					}
					else
					{
						// Weekly times have no date part: hour 7 and minute 5 become "0705".
						computerInfo.WeekDay.PoweronTime = Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetpoweronHour", pageName)).ToString("00")
							+ Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetpoweronMinute", pageName)).ToString("00");
					}

					// Shut down.
                    if ((HttpContext.Current.Request["ScheduleControl_datesetshutdownHour"] == null)
					 || (HttpContext.Current.Request["ScheduleControl_datesetshutdownMinute"] == null))
					{
						computerInfo.WeekDay.ShutdownTime = string.Empty;
					}
					else
					{
						computerInfo.WeekDay.ShutdownTime = Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetshutdownHour", pageName)).ToString("00")
							+ Convert.ToInt32(DPMUtility.GetParameterWithNULLCheck(HttpContext.Current.Request, "ScheduleControl_datesetshutdownMinute", pageName)).ToString("00");
					}

					// Forcibly shut down.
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
				// Not use power control schedule.
				computerInfo.ComputerSchedule = false;

				// Once.
				computerInfo.ExecutionTime.PoweronTime = string.Empty;
				computerInfo.ExecutionTime.ShutDownTime = string.Empty;
				computerInfo.ExecutionTime.ForceShutdown = false;

				// Week.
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
    }
}
