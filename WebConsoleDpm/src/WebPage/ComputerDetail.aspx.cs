/*
 * Serves one managed computer's detail page through JSON-returning actions chosen by the action
 * request parameter, with extensionData carrying the computer identifier. Page_Load checks that an
 * identifier is present, makes the requested server call through the API object bound to the
 * session, and for most actions then calls Action4RefreshPage. That method re-reads the computer,
 * fills a shared Hashtable and writes it to the response as one JSON object. The main table in
 * that JSON comes from the nested BaseInfoTableModel, which turns the computer record into
 * key/value rows and hands the scenario and power-schedule sections to its helper methods.
 * Failures reach the client as exceptions, not as JSON error fields.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web;
    using Caltetix.Dpm;
    using Caltetix.Dpm.Model;
    using WebConsole.Common.Serialize;
    using WebConsole.Common.Util;
    using WebConsole.Dpm.Business;
    using WebConsole.Dpm.Util;
    using Messages = Resources.Messages;

    /// <summary>
    ///
    ///                           ComputerDetail action of Resource view.
    /// 
    ///  --Function:
    /// show, delete, poweron, shutdown, dispatchsnr, stopsnr,
    /// removeerror, removeinterrupt, movecomputer, delayLoad,
    /// submit_movecomputer, EditComputer, refresh, checkshwSenario
    /// 
    ///</summary>
    public partial class Resource_Computer_Action_ComputerDetail : SSCPage
    {
        /// <summary>
        /// log
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// name of page
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ComputerDetail).Name;

        #region Page_Load.

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">Typically refers to the object that is calling this method.</param>
        /// <param name="e">Encapsulating the run-time state of the object.(explain:events).</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Logs entry and dumps the request, so each action call can be traced by its
            // parameters.
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // One Hashtable collects every value sent back. Hashtable.Add throws on a repeated
            // key, so each action path calls Action4RefreshPage at most once, and the menu keys
            // added by show differ from the keys that method adds.
            Hashtable serializerData = new Hashtable();
            IList<ComputerIdentifier> idList = new List<ComputerIdentifier>();
            // Default clear kind. removeerror and removeinterrupt replace it only for the statuses
            // they recognise, so any other parsed status is cleared with CleanStatusBase.
            ClearsStastusKind kind = ClearsStastusKind.CleanStatusBase;
            // The computer identifier string from which ComputerIdentifier is built; later actions
            // use its UUID and MACAddress.
            string id = Request["extensionData"];
            string action = Request["action"];

            // An identifier is required for every action except movecomputer and delayLoad, which
            // only return group trees. Any other action without one is logged and rejected with
            // InternalOperationException 7890.
            if (string.IsNullOrEmpty(id)
                &&! action.Equals("movecomputer"))
            {
                if(!action.Equals("delayLoad"))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }
            }

            // Built for every action, including the two tree actions, which never use it.
            ComputerIdentifier ide = new ComputerIdentifier(id);

            // The action string is matched case-sensitively. Each case makes its server call
            // through the API object for the current session ID, and an unrecognised value is only
            // logged.
            switch (action)
            {
                case "show":
                {
                    // Both menus are filtered by the current license and localized through the
                    // Messages resources. They are added before Action4RefreshPage so they go out
                    // in the same JSON object as the detail data.
                    SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerDetail", "Configuration", CurrentLicenseValue, Messages.ResourceManager);
                    serializerData.Add("ConfigurationMenu", menu);
                    menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerDetail", "Resource", CurrentLicenseValue, Messages.ResourceManager);
                    serializerData.Add("ResourceMenu", menu);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "delete":
                {
                    // Deletes without writing a response body, since there is no computer left to
                    // refresh; the second argument is passed as false.
                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.DeleteComputer(ide, false);
                    break;
                }

                case "poweron":
                {
                    // PowerOn takes a list, so the single computer is wrapped in one; the page
                    // data is then re-read and returned.
                    idList.Add(ide);
                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Power.PowerOn(idList);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "shutdown":
                {
                    idList.Add(ide);
                    // Same pattern as poweron, using PowerOff on a one-element list.
                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Power.PowerOff(idList);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "dispatchsnr":
                {
                    // The assignment call gets a minimal record: the computer's UUID and a single
                    // primary MAC entry, with Scenario left empty. AssignmentMode.OriginalScenario
                    // selects what is applied.
                    IComputerInfo computerInfo = new ComputerInfo();
                    computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];
                    MacAddressInfo macAddressInfo = new MacAddressInfo();
                    macAddressInfo.MacType = MacKind.Primary;
                    macAddressInfo.MacValue = ide.MACAddress;
                    computerInfo.MachineInfo.MACAddress[0] = macAddressInfo;
                    computerInfo.MachineInfo.UUID = ide.UUID;
                    computerInfo.MachineInfo.Scenario = string.Empty;
                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.UpdateScenarioAssignment(computerInfo, AssignmentMode.OriginalScenario);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "stopsnr":
                {
                    // StopScenario also takes a collection, so the one identifier is wrapped
                    // before the call.
                    IList<ComputerIdentifier> idCollection = new List<ComputerIdentifier>();
                    idCollection.Add(ide);
                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.StopScenario(idCollection);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "removeerror":
                {
                    SnrAuStatus status;
                    try
                    {
                        // The status comes from the client as an enum name, or as a numeric value,
                        // which Enum.Parse also accepts. A missing or unknown value raises
                        // InvalidOperationError in place of the parse exception.
                        status = (SnrAuStatus)Enum.Parse(typeof(SnrAuStatus), Request["snrAuStatus"]);
                    }
                    catch (Exception)
                    {
                        throw InternalOperationException.InvalidOperationError;
                    }

                    // Only CriticalError and ScenarioError pick a specific clear kind. For
                    // example, a parsed Executing leaves kind at CleanStatusBase.
                    if (SnrAuStatus.CriticalError == status)
                    {
                        kind = ClearsStastusKind.CleanStatusCriticalError;
                    }
                    else if (SnrAuStatus.ScenarioError == status)
                    {
                        kind = ClearsStastusKind.CleanStatusScenarioError;
                    }

                    // Clears by the UUID and MAC from the request identifier, then returns
                    // refreshed data so the client sees the new status.
                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(ide.UUID, ide.MACAddress, kind);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "removeinterrupt":
                {
                    SnrAuStatus status;
                    try
                    {
                        status = (SnrAuStatus)Enum.Parse(typeof(SnrAuStatus), Request["snrAuStatus"]);
                    }
                    catch (Exception)
                    {
                        throw InternalOperationException.InvalidOperationError;
                    }

                    // Only Interrupted selects the interrupt-specific kind; any other status uses
                    // the default set at the start of Page_Load.
                    if (SnrAuStatus.Interrupted == status)
                    {
                        kind = ClearsStastusKind.CleanStatusInterrup;
                    }

                    DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(ide.UUID, ide.MACAddress, kind);
                    Action4RefreshPage(serializerData, ide);
                    break;
                }

                case "movecomputer":
                {
                    // Returns the whole computer group tree for the move dialog; no computer data
                    // is loaded here.
                    SSCTree treeGroup = GroupUtility.GetCMPGroupTree();
                    serializerData.Add("tree", treeGroup);
                    Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    break;
                }

                case "delayLoad":
                    // Returns only the children of the node named by the id parameter, so deeper
                    // branches of the tree are fetched on demand.
                    serializerData.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"]));
                    Response.Write(JsonSerializer.Instance.ToJson(serializerData));
                    break;

                case "submit_movecomputer":
                {
                    // Both group IDs pass through GetObjectResourceId before they are compared, so
                    // the check compares resource IDs, not the raw node strings sent by the
                    // client.
                    string selGroup = DPMUtility.GetObjectResourceId(Request["selGroupID"]);
                    string parentGroup = DPMUtility.GetObjectResourceId(Request["id"]);

                    // Moving a computer into the group it came from is rejected with a localized
                    // message. Otherwise the single computer is moved and no response body is
                    // written.
                    if (selGroup.Equals(parentGroup))
                    {
                        throw new InternalOperationException(Messages.Msg_Error_InvalidateSelectForMove);
                    }
                    else
                    {
                        List<ComputerIdentifier> ComputerList = new List<ComputerIdentifier>();
                        ComputerList.Add(ide);
                        DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveComputer(selGroup, ComputerList, false);
                    }

                    break;
                }

                case "EditComputer":
                {
                    // Rebuilds the identifier from the same extensionData value already parsed
                    // into ide.
                    string computerId = Request["extensionData"];
                    ComputerIdentifier computerIde = new ComputerIdentifier(computerId);

                    // Reads the computer with GetPowerStatusKind.NotExecute, unlike
                    // Action4RefreshPage, because only the scenario status is checked here.
                    IComputerInfo li = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(computerIde, GetPowerStatusKind.NotExecute, true);

                    // Editing is refused while a scenario is executing, a backup is estimated, or
                    // the computer is in any of the listed error states. When the check passes
                    // nothing is written, so an empty successful response means editing may go
                    // ahead.
                    if (li.MachineInfo.SnrAuStatus == SnrAuStatus.Executing
                        || li.MachineInfo.SnrAuStatus == SnrAuStatus.CriticalError
                        || li.MachineInfo.SnrAuStatus == SnrAuStatus.Interrupted
                        || li.MachineInfo.SnrAuStatus == SnrAuStatus.ScenarioError
                        || li.MachineInfo.SnrAuStatus == SnrAuStatus.BackupError
                        || li.MachineInfo.SnrAuStatus == SnrAuStatus.EstimatedBackup
                        || li.MachineInfo.SnrAuStatus == SnrAuStatus.TransferError)
                    {
                        throw new InternalOperationException(Messages.Msg_Error_EditMachine);
                    }

                    break;
                }

                case "refresh":
                    Action4RefreshPage(serializerData, ide);
                    break;

                case "checkshwSenario":
                {
                    // A missing scenarios parameter becomes an empty string, so
                    // CheckHWScenarioName never receives null. A failed check raises
                    // OperationException 7932 with its looked-up message.
                    String strHwSenarioName = string.IsNullOrEmpty(Request["scenarios"]) ? string.Empty : Request["scenarios"];
                    if (!CommonUtility.CheckHWScenarioName(strHwSenarioName))
                    {
                        String szErrmsg = ErrorMessage.GetErrorMessage(7932);
                        throw new OperationException(7932, szErrmsg);
                    }
                }

                    break;

                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // Reached only when no exception was thrown; a failing action leaves the method before
            // this log line.
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion

        /// <summary>
        /// If excute suceess
        /// reload page.
        /// </summary>
        /// <param name="serializerData">Hashtable object.</param>
        /// <param name="ide">Computer ID.</param>
        private void Action4RefreshPage(Hashtable serializerData, ComputerIdentifier ide)
        {
            // Re-reads the computer with GetPowerStatusKind.Execute. A nonzero ErrorCode in the
            // returned record is thrown as OperationException with the server's message before
            // anything is added or written, so the client never gets partial JSON.
            IComputerInfo cmp = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetComputer(ide, GetPowerStatusKind.Execute, true);
            if (cmp.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(cmp.MachineInfo.ErrorCode, cmp.MachineInfo.ErrorMessage);
            }

            // The breadcrumb path is built from the parentID request parameter and the computer's
            // display name, with void(0) as its link target.
            serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(cmp), "void(0)"));
            SSCObjectTableView baseInfoTableView = this.InitBaseInfoTable(cmp);
            serializerData.Add("baseinformationtable", baseInfoTableView);
            // Scenario status and power status are sent as separate fields alongside the table.
            serializerData.Add("snrAuStatus", cmp.MachineInfo.SnrAuStatus);
            serializerData.Add("powerStatus", cmp.MachineInfo.PowerStatus);
            // A null scenario becomes an empty string, so scenarioName always holds a string in
            // the JSON.
            if (string.IsNullOrEmpty(cmp.MachineInfo.Scenario))
            {
                serializerData.Add("scenarioName", string.Empty);
            }
            else
            {
                serializerData.Add("scenarioName", cmp.MachineInfo.Scenario);
            }

            serializerData.Add("computerName", ComputerUtility.GetComputerDisplayName(cmp));
            serializerData.Add("groupName", cmp.MachineInfo.GroupName);
            serializerData.Add("computerId", cmp.MachineInfo.ComputerId); // for SID getting in page of ComputerDetail.aspx
            // Writes the whole Hashtable as one JSON object, including any menus the caller added
            // earlier.
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
        }

        /// <summary>
        /// Init tableCols and tableRows.
        /// </summary>
        /// <param name="computerInfo">Computer object.</param>
        /// <returns>SSCObjectTableView object.</returns>
        private SSCObjectTableView InitBaseInfoTable(IComputerInfo computerInfo)
        {
            // The model keeps this page for resource lookups; SetObject gives it the computer
            // record that ConvertToRows turns into rows.
            BaseInfoTableModel tableModel = new BaseInfoTableModel(this);
            tableModel.SetObject(computerInfo);

            return new SSCObjectTableView
            {
                tableModel = tableModel
            };
        }

        /// <summary>
        /// BaseInfoTableModel
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Page that owns the table.
            /// </summary>
            private SSCPage sscPage;

            /// <summary>
            /// Keeps the owning page because some labels are read through its
            /// GetGlobalResourceObject and GetLocalResourceObject, not through the Messages class.
            /// </summary>
            public BaseInfoTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Builds the detail table in a fixed order: identity, addresses, hardware, boot
            /// loader, status, OS, detail links, then four sections that each open with a title row
            /// spanning two columns. Missing values are shown as Text_BlankValue.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(Object obj)
            {
                IComputerInfo cmp = obj as IComputerInfo;

                // A record without MachineInfo or a host name is rejected with ArgumentError, so
                // every later row can rely on MachineInfo being present.
                if (cmp == null || cmp.MachineInfo == null || string.IsNullOrEmpty(cmp.MachineInfo.HostName))
                {
                    throw InternalOperationException.ArgumentError;
                }

                List<SSCTableRow> rows = new List<SSCTableRow>();
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_MachineName, cmp.MachineInfo.HostName));
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ComputerName, cmp.MachineInfo.ComputerName));
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Group, cmp.MachineInfo.GroupName));
                
                if (string.IsNullOrEmpty(cmp.MachineInfo.UUID))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_UUID, Messages.Text_BlankValue));
                }
                else
                {
                     rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_UUID, cmp.MachineInfo.UUID));
                }

                // Each address gets its own row, and only the first row carries the label. For IPs
                // [a, b] the rows are (IP address label, a) and (empty, b).
                if (cmp.MachineInfo.IP != null && cmp.MachineInfo.IP.Length > 0)
                {
                    for (int i = 0; i < cmp.MachineInfo.IP.Length; i++)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(i == 0 ? Messages.Text_IPAddress : string.Empty, cmp.MachineInfo.IP[i]));
                    }
                }
                else
                {
                     rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_IPAddress, Messages.Text_BlankValue));
                }

                // IPv6 addresses follow the same one-row-per-address rule, with the label only on
                // the first row.
                if (cmp.MachineInfo.IPv6 != null && cmp.MachineInfo.IPv6.Length > 0)
                {
                    for (int i = 0; i < cmp.MachineInfo.IPv6.Length; i++)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(i == 0 ? Messages.Text_IPv6Address : string.Empty, cmp.MachineInfo.IPv6[i]));
                    }
                }
                else
                {
                     rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_IPv6Address, Messages.Text_BlankValue));
                }

                if (cmp.MachineInfo.MACAddress != null && cmp.MachineInfo.MACAddress.Length > 0)
                {
                    List<SSCTableRow> tempList = new List<SSCTableRow>();
                    foreach (MacAddressInfo macInfo in cmp.MachineInfo.MACAddress)
                    {
                        if (macInfo.MacType == MacKind.Primary)
                        {
                            // Primary MACs are moved to the front and marked with (*); secondary
                            // MACs keep their order. For [A secondary, B primary, C secondary] the
                            // rows are B(*), A, C. If several entries are primary, the last one
                            // seen ends up first.
                            tempList.Insert(0, DPMUtility.CreateKeyValueTableRow(string.Empty, macInfo.MacValue + "(*)"));
                        }
                        else
                        {
                            tempList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, macInfo.MacValue));
                        }
                    }

                    // Only the first MAC row gets the label. tempList cannot be empty here because
                    // the array had at least one entry.
                    tempList[0].cells[0].text = Messages.Text_MACAddress;
                    rows.AddRange(tempList);
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_MACAddress, Messages.Text_BlankValue));
                }

                // A null model or serial number shows the blank value; an empty string is shown as
                // it is.
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ModelName, cmp.MachineInfo.ModelNumber ?? Messages.Text_BlankValue));
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_SerialNumber, cmp.MachineInfo.SerialNumber ?? Messages.Text_BlankValue));

                // A kernel with a KernelID is shown by its SetDispName, or by the ID when no
                // display name is set. No kernel, or an empty ID, shows Text_UseDefaultValue.
                if (cmp.MachineInfo.KernelInfo != null && !string.IsNullOrEmpty(cmp.MachineInfo.KernelInfo.KernelID))
                {
                    string kernelDispName = cmp.MachineInfo.KernelInfo.SetDispName;
                    if (string.IsNullOrEmpty(kernelDispName))
                    {
                        kernelDispName = string.IsNullOrEmpty(cmp.MachineInfo.KernelInfo.KernelID) ? Messages.Text_UseDefaultValue : cmp.MachineInfo.KernelInfo.KernelID;
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_NetworkBootLoader, kernelDispName));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_NetworkBootLoader, Messages.Text_UseDefaultValue));
                }

                string statusImgName = ComputerUtility.GetCMPSnrAuStatusIcon(cmp);
                string statusExecURL = ComputerUtility.GetSnrExecURLByAuStatus(cmp, false);
                string statusText = ComputerUtility.GetSnrAuStatusString(cmp.MachineInfo.SnrAuStatus);
                SSCTableCell statusCell;
                // The status becomes a clickable image only when both an icon name and an action
                // URL exist; otherwise it is plain text. In both cases the status text is also the
                // sort value.
                if (string.IsNullOrEmpty(statusImgName) || string.IsNullOrEmpty(statusExecURL))
                {
                    statusCell = DPMUtility.CreateTextSortCell(statusText, statusText);
                }
                else
                {
                    statusCell = DPMUtility.CreateImageLinkSortCell(statusText, statusExecURL, statusImgName, statusText, statusText);
                }

                rows.Add(DPMUtility.CreateTableRow(Messages.Text_Status, statusCell));
                rows.Add(DPMUtility.CreateKeyValueImgTableRow(Messages.Text_PowerStatus, ComputerUtility.GetComputerPowerStatus(cmp), ComputerUtility.GetCMPPowerStatusImg(cmp)));

                if (string.IsNullOrEmpty(cmp.MachineInfo.OSInfo.OSName))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_OperationSystem, Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_OperationSystem, cmp.MachineInfo.OSInfo.OSName));
                }

                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ServicePack, string.IsNullOrEmpty(cmp.MachineInfo.OSInfo.ServicePack) ? Messages.Text_BlankValue : cmp.MachineInfo.OSInfo.ServicePack));
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_OSLanguage, string.IsNullOrEmpty(cmp.MachineInfo.OSInfo.OSLanguage) ? Messages.Text_BlankValue : cmp.MachineInfo.OSInfo.OSLanguage));

                // The hotfix/application row becomes a Detail link when hotfixes exist, or when
                // application info exists and ManifestInfo.IsDraviriaEdtion() returns false.
                // Otherwise it shows the blank value.
                if ((cmp.MachineInfo.HotfixInfo != null && cmp.MachineInfo.HotfixInfo.Length > 0) || (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion() && cmp.MachineInfo.AppInfo != null && cmp.MachineInfo.AppInfo.Length > 0))
                {
                    rows.Add(DPMUtility.CreateValueLinkTableRow((string)sscPage.GetGlobalResourceObject("Messages","Text_HotfixApplication"), "javascript:ResourceAction('HotFixApp');", Messages.Text_Detail));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow((string)sscPage.GetGlobalResourceObject("Messages","Text_HotfixApplication"), Messages.Text_BlankValue));
                }

                // These two rows are always links, whether or not the computer has data behind
                // them.
                rows.Add(DPMUtility.CreateValueLinkTableRow(Messages.Text_PackageAppStatus, "javascript:ResourceAction('PackageAppStatus');", Messages.Text_Detail));
                rows.Add(DPMUtility.CreateValueLinkTableRow(Messages.Text_DiskViewer, "javascript:ResourceAction('ShowDiskViewer');", Messages.Text_Detail));

                // Snr Assignment
                rows.Add(DPMUtility.CreateColSpanTableRow((string)sscPage.GetLocalResourceObject("Text_TableTitle_SnrAssignment"), 2));
                List<SSCTableRow> snrRows = this.GetSnrInfoOfCMPRows(cmp);
                rows.AddRange(snrRows);

                // Schedule
                rows.Add(DPMUtility.CreateColSpanTableRow((string)sscPage.GetLocalResourceObject("Text_TableTitle_PowerMngSchedule"), 2));
                var powerRows = this.GetPowerInfoOfCMPRows(cmp);
                rows.AddRange(powerRows);

                // Network Info
                rows.Add(DPMUtility.CreateColSpanTableRow(Messages.Text_Net_Set, 2));
                // The network rows reuse the group formatter by wrapping the computer's network
                // sign, gateway and subnet mask in a NetworkInfo.
                var netRows = GroupUtility.GetGroupNetWorkInfoRows(new NetworkInfo(cmp.MachineInfo.Network.NetworkSign, cmp.MachineInfo.Network.DefaultGateway, cmp.MachineInfo.Network.SubnetMask));
                rows.AddRange(netRows);

                // Auto Update Info
                rows.Add(DPMUtility.CreateColSpanTableRow(Messages.Text_RegisterComputerAUSetting, 2));
                // Auto-update rows likewise reuse the group formatter, fed with the computer's
                // AUTimeSettingInfo.
                var auRows = GroupUtility.GetGroupAutoUpdateInfoRows(cmp.MachineInfo.AUTimeSettingInfo);
                rows.AddRange(auRows);

                return rows.ToArray();
            }

            /// <summary>
            /// Produces the schedule-type, power-on, shutdown and force-shutdown rows.
            /// ComputerSchedule controls the type and force-shutdown rows, while Timing alone
            /// decides which time source is read, so times are formatted even when ComputerSchedule
            /// is false.
            /// </summary>
            private List<SSCTableRow> GetPowerInfoOfCMPRows(IComputerInfo CMP)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();
                string scheduleType = string.Empty;
                // Timing selects a one-time schedule. Otherwise the type is the specify-day text
                // followed by the chosen days in parentheses, for example (Mon Wed) when Monday
                // and Wednesday are set.
                if (CMP.ComputerSchedule)
                {
                    if (CMP.Timing)
                    {
                        scheduleType = Messages.Text_Schedule_Once;
                    }
                    else
                    {
                        scheduleType = Messages.Text_Schedule_SpecifyDay;
                        scheduleType = scheduleType + "(" + this.getWeekDayText(CMP.WeekDay) + ")";
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_PowerSchedule, scheduleType));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_PowerSchedule, Messages.Text_BlankValue));
                }

                string poweronTime = string.Empty;
                string shutdownTime = string.Empty;

                if (CMP.Timing)
                {
                    // One-time values are read as fixed-width digit strings: characters 0-3 are
                    // the year, 4-5 the month, 6-7 the day, 8-9 the hour and 10-11 the minute,
                    // each followed by its localized unit text. A non-empty string shorter than
                    // twelve characters makes Substring throw.
                    if (!string.IsNullOrEmpty(CMP.ExecutionTime.PoweronTime))
                    {
                        poweronTime = CMP.ExecutionTime.PoweronTime.Substring(0, 4) + Messages.Text_Schedule_Year + CMP.ExecutionTime.PoweronTime.Substring(4, 2) + Messages.Text_Schedule_Month + CMP.ExecutionTime.PoweronTime.Substring(6, 2) + Messages.Text_Schedule_Day + " " + CMP.ExecutionTime.PoweronTime.Substring(8, 2) + Messages.Text_Schedule_Hour + CMP.ExecutionTime.PoweronTime.Substring(10, 2) + Messages.Text_Schedule_Minute;
                    }

                    if (!string.IsNullOrEmpty(CMP.ExecutionTime.ShutDownTime))
                    {
                        shutdownTime = CMP.ExecutionTime.ShutDownTime.Substring(0, 4) + Messages.Text_Schedule_Year + CMP.ExecutionTime.ShutDownTime.Substring(4, 2) + Messages.Text_Schedule_Month + CMP.ExecutionTime.ShutDownTime.Substring(6, 2) + Messages.Text_Schedule_Day + " " + CMP.ExecutionTime.ShutDownTime.Substring(8, 2) + Messages.Text_Schedule_Hour + CMP.ExecutionTime.ShutDownTime.Substring(10, 2) + Messages.Text_Schedule_Minute;
                    }
                }
                else
                {
                    // Weekday times hold only hour and minute, so "0830" becomes 08, the hour
                    // text, 30 and the minute text.
                    if (!string.IsNullOrEmpty(CMP.WeekDay.PoweronTime))
                    {
                        poweronTime = CMP.WeekDay.PoweronTime.Substring(0, 2) + Messages.Text_Schedule_Hour + CMP.WeekDay.PoweronTime.Substring(2, 2) + Messages.Text_Schedule_Minute;
                    }

                    if (!string.IsNullOrEmpty(CMP.WeekDay.ShutdownTime))
                    {
                        shutdownTime = CMP.WeekDay.ShutdownTime.Substring(0, 2) + Messages.Text_Schedule_Hour + CMP.WeekDay.ShutdownTime.Substring(2, 2) + Messages.Text_Schedule_Minute;
                    }
                }

                // An empty formatted time is shown as the blank value, so the row is always
                // present.
                if (string.IsNullOrEmpty(poweronTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Schedule_PowerON, Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Schedule_PowerON, poweronTime));
                }

                if (string.IsNullOrEmpty(shutdownTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Schedule_Shutdown, Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Schedule_Shutdown, shutdownTime));
                }

                // Force shutdown is read from the same source as the times: ExecutionTime for
                // one-time schedules, WeekDay otherwise.
                string forceShutdown = string.Empty;
                if (CMP.ComputerSchedule)
                {
                    if (CMP.Timing)
                    {
                        if (CMP.ExecutionTime.ForceShutdown)
                        {
                            forceShutdown = Messages.Text_Yes;
                        }
                        else
                        {
                            forceShutdown = Messages.Text_NO;
                        }
                    }
                    else
                    {
                        if (CMP.WeekDay.ForceShutdown)
                        {
                            forceShutdown = Messages.Text_Yes;
                        }
                        else
                        {
                            forceShutdown = Messages.Text_NO;
                        }
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Schedule_ForceShutdown, forceShutdown));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Schedule_ForceShutdown, Messages.Text_BlankValue));
                }

                return rows;
            }

            /// <summary>
            /// Appends each selected day's short label and a space in Monday-to-Sunday order, then
            /// trims the trailing space. Monday and Friday give "Mon Fri" in the localized labels;
            /// no days give an empty string.
            /// </summary>
            private string getWeekDayText(WeekDay weekDay)
            {
                string weekDayValue = string.Empty;

                if (weekDay.IsMonday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Mon + " ";
                }

                if (weekDay.IsTuesday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Tue + " ";
                }

                if (weekDay.IsWednesday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Wed + " ";
                }

                if (weekDay.IsThursday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Thu + " ";
                }

                if (weekDay.IsFriday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Fri + " ";
                }

                if (weekDay.IsSaturday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Sat + " ";
                }

                if (weekDay.IsSunday)
                {
                    weekDayValue = weekDayValue + Messages.Text_AU_Sun + " ";
                }

                weekDayValue = weekDayValue.TrimEnd(new char[] { ' ' });

                return weekDayValue;
            }

            /// <summary>
            /// Returns three rows: scenario name, schedule type and schedule time.
            /// </summary>
            private List<SSCTableRow> GetSnrInfoOfCMPRows(IComputerInfo CMP)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();
                if (!string.IsNullOrEmpty(CMP.MachineInfo.Scenario))
                {
                    // Built-in scenarios are shown as plain text with no server lookup. Other
                    // names are looked up so the row can link to the scenario's group in the tree.
                    if (!ScenarioUtility.BuiltInScenarios.Contains(CMP.MachineInfo.Scenario))
                    {
                        IScenarioInfo scenario = null;
                        // A failed lookup is logged and swallowed so the detail page still
                        // renders; the name then falls back to plain text.
                        try
                        {
                            scenario = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetScenarioInfo(CMP.MachineInfo.Scenario);
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", CMP.MachineInfo.Scenario, ex);
                        }

                        if (scenario != null)
                        {
                            string treeNodeId = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer.ID, scenario.ScenarioGroupId, TreeNodeType.ScenarioGroup);
                            // The client-side CheckScenarioName link receives the scenario name
                            // both raw and Base64-encoded, the tree node ID of the scenario's
                            // group on the active server, and the computer's UUID/primary-MAC
                            // string.
                            string url = string.Format("javascript:CheckScenarioName(\"{0}\", \"{1}\", \"{2}\", \"{3}\");", CMP.MachineInfo.Scenario, DPMUtility.ConvertToBase64String(CMP.MachineInfo.Scenario), treeNodeId, DPMUtility.CreateComputerUuidMacString(CMP.MachineInfo.UUID, CMP.MachineInfo.PrimaryMACAddress.MacValue));
                            rows.Add(DPMUtility.CreateValueLinkTableRow(Messages.Text_ScenarioName, url, CMP.MachineInfo.Scenario));
                        }
                        else
                        {
                            rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioName, CMP.MachineInfo.Scenario));
                        }
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioName, CMP.MachineInfo.Scenario));
                    }
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioName, Messages.Text_BlankValue));
                }

                // The schedule type is shown only when a schedule time exists. Codes map as 0
                // once, 10 daily, 20 weekly, and 30 or 40 monthly; any other code shows
                // Text_InvaildValue.
                if (string.IsNullOrEmpty(CMP.ScheduleTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioSchedule, Messages.Text_BlankValue));
                }
                else
                {
                    if (CMP.ScenarioSchedule == 0)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioSchedule, Messages.Text_Schedule_Once));
                    }
                    else if (CMP.ScenarioSchedule == 10)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioSchedule, Messages.Text_ScheduleType_Daily));
                    }
                    else if (CMP.ScenarioSchedule == 20)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioSchedule, Messages.Text_ScheduleType_Weekly));
                    }
                    else if (CMP.ScenarioSchedule == 30 || CMP.ScenarioSchedule == 40)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioSchedule, Messages.Text_ScheduleType_Monthly));
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioSchedule, Messages.Text_InvaildValue));
                    }
                }

                string scenarioScheduleTime = string.Empty;
                ScheduleObject scheduleObject = null;

                // The schedule time text comes from parsing the computer's schedule into a
                // ScheduleObject and formatting it. An empty result is shown as the blank value.
                if (!string.IsNullOrEmpty(CMP.ScheduleTime))
                {
                    scheduleObject = ScheduleUtility.ParseScheduleContent(CMP);
                    scenarioScheduleTime = ScheduleUtility.GetScheduleContent(scheduleObject, CMP);
                }

                if (string.IsNullOrEmpty(scenarioScheduleTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioScheduleTime, Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ScenarioScheduleTime, scenarioScheduleTime));
                }

                return rows;
            }
        }
    }
}
