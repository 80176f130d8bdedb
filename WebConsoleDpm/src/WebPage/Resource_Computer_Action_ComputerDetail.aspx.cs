/*
 * Serves the requests behind one computer's detail screen. It reads an "action" and a computer
 * identifier from the request, runs the matching operation through the DPM API looked up by the
 * current session ID, and in most cases then reloads the computer and writes one JSON object built
 * up in a Hashtable. The "delete" and "submit_movecomputer" actions return without writing
 * anything. The "movecomputer" and "delayLoad" actions write only a group tree. The reloaded
 * computer is turned into table rows by the nested table model, which hands the scenario and
 * power-schedule sections to helper methods and uses the page for resource-string lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.SessionState;
using WebConsole.Dpm.Util;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Implements IRequiresSessionState so the session is available, because every API call below
    /// is keyed by the session ID.
    /// </summary>
    public class Resource_Computer_Action_ComputerDetail : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// Casts Context.Profile to the generated profile type, so the cast fails if the runtime
        /// profile is of another type.
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        /// <summary>
        /// Casts the running application object to the generated global application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Used only as the page label in the entry and exit log lines, so they name this class
        /// even if it is renamed.
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ComputerDetail).Name;

        /// <summary>
        /// Dispatches on Request["action"] and runs one operation for the computer in
        /// Request["extensionData"]. Unless the action returns early, execution falls through to
        /// the reload step after the switch, so the reply reflects the computer's state after the
        /// action.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            // Dumps the incoming request to the log before any validation, so requests that are
            // later rejected are still logged.
            DPMUtility.DumpHttpReuest(Request, logger);
            // Accumulates every value of the reply under string keys, and it is serialized once
            // with JsonSerializer.
            Hashtable serializeObject = new Hashtable();

            IList<ComputerIdentifier> CMPIDList = new List<ComputerIdentifier>();

            // Default clear kind, used whenever removeerror or removeinterrupt receives a status
            // that has no specific mapping below.
            ClearsStastusKind clearsStastusKind = ClearsStastusKind.snrAuStatus;
            string computerID = Request["extensionData"];
            string actionName = Request["action"];
            // Only "movecomputer" and "delayLoad" may omit the computer ID, because they only
            // return group trees. Every other action with an empty ID stops here with an internal
            // error.
            if (String.IsNullOrEmpty(computerID) && !actionName.Equals("movecomputer")&& !actionName.Equals("delayLoad"))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            // Built before the switch so all cases share it. The two tree actions never read it.
            ComputerIdentifier CMPID = new ComputerIdentifier(computerID);
            switch (actionName)
            {
                //基本情報
                case "show":
                    SSCMenu subMenu = null;
                    // Both menus are filtered by the current license and stored under separate
                    // keys, so the client can render the configuration menu and the resource menu
                    // independently.
                    subMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerDetail", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializeObject.Add("ConfigurationMenu", subMenu);
                    subMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerDetail", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    serializeObject.Add("ResourceMenu", subMenu);
                    // The parent node ID from the request is turned into a group resource ID for
                    // the client.
                    serializeObject.Add("groupName", DPMUtility.GetObjectResourceId(Request["parentID"]));
                    break;
                case "delete":
                    // Returns before the reload step, so a successful delete sends an empty
                    // response body.
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.DeleteComputer(CMPID);
                    return;
                case "poweron":
                    // The power API takes a list, so the single computer is wrapped in a
                    // one-element list. The reload that follows reports the power status as
                    // fetched dynamically.
                    CMPIDList.Add(CMPID);
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Power.PowerOn(CMPIDList);
                    break;
                case "shutdown":
                    CMPIDList.Add(CMPID);
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Power.PowerOff(CMPIDList);
                    break;
                case "dispatchsnr":
                    //SNR配布
                    IComputerInfo cmpInfo = new ComputerInfo();
                    // Builds a computer description with exactly one MAC entry, typed PXE, taken
                    // from the identifier together with its UUID. It is passed with an empty
                    // scenario and manual assignment mode.
                    cmpInfo.MachineInfo.MACAddress = new MacAddressInfo[1];
                    MacAddressInfo MACAddressInfo = new MacAddressInfo();
                    MACAddressInfo.MacType = MacKind.PXE;
                    MACAddressInfo.MacValue = CMPID.MACAddress;
                    cmpInfo.MachineInfo.MACAddress[0] = MACAddressInfo;
                    cmpInfo.MachineInfo.UUID = CMPID.UUID;
                    cmpInfo.MachineInfo.Scenario = String.Empty;
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Execute.UpdateScenarioAssignment(cmpInfo, AssignmentMode.Manual_Assignment);
                    break;
                case "stopsnr":
                    // Stops the scenario for just this computer, using a one-element list.
                    List<ComputerIdentifier> cmpList = new List<ComputerIdentifier>();
                    cmpList.Add(CMPID);
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Execute.StopScenario(cmpList);
                    break;
                case "removeerror":
                    //remove错误状态
                    SnrAuStatus snrAuStatus;
                    try
                    {
                        // Enum.Parse throws on a null, empty or unknown name, and it also accepts
                        // numeric strings. Every parse failure is reported as an invalid-operation
                        // error instead of the raw exception.
                        snrAuStatus = (SnrAuStatus)Enum.Parse(typeof(SnrAuStatus), Request["snrAuStatus"]);
                    }
                    catch (Exception)
                    {
                        throw InternalOperationException.InvalidOperationError;
                    }
                    // SnrError maps to SnrError and SysError maps to SysError. Any other parsed
                    // status keeps the default snrAuStatus kind and is still sent to the clear
                    // call.
                    if (SnrAuStatus.SnrError == snrAuStatus)
                    {
                        clearsStastusKind = ClearsStastusKind.SnrError;
                    }
                    else if (SnrAuStatus.SysError == snrAuStatus)
                    {
                        clearsStastusKind = ClearsStastusKind.SysError;
                    }

                    // Identifies the computer to clear by both its UUID and its MAC address from
                    // the parsed identifier.
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(CMPID.UUID, CMPID.MACAddress, clearsStastusKind);
                    break;
                //remove中断状态
                case "removeinterrupt":
                    // Reuses the snrAuStatus local declared in the removeerror section, since C#
                    // switch sections share one scope. It is assigned again here before use.
                    try
                    {
                        snrAuStatus = (SnrAuStatus)Enum.Parse(typeof(SnrAuStatus), Request["snrAuStatus"]);
                    }
                    catch (Exception)
                    {
                        throw InternalOperationException.InvalidOperationError;
                    }
                    // Only Interrupt gets its own kind. Any other status clears with the default
                    // snrAuStatus kind.
                    if (SnrAuStatus.Interrupt == snrAuStatus)
                    {
                        clearsStastusKind = ClearsStastusKind.Interrupt;
                    }
                    DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Execute.ClearStatusInfoForComputer(CMPID.UUID, CMPID.MACAddress, clearsStastusKind);
                    break;
                case "movecomputer":
                    SSCTree treeModel;
                    // Sends the whole computer-group tree for the move dialog and returns before
                    // the reload, so no computer detail is included.
                    treeModel = GroupUtility.GetCMPGroupTree();
                    serializeObject.Add("tree", treeModel);
                    Response.Write(JsonSerializer.Instance.ToJson(serializeObject));
                    logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                    return;
                case "delayLoad":
                    // Sends only the children of the tree node in Request["id"], for lazy
                    // expansion of the tree.
                    serializeObject.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"]));
                    Response.Write(JsonSerializer.Instance.ToJson(serializeObject));
                    logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                    return;
                case "submit_movecomputer":
                    // Moves the single computer into the group resolved from
                    // Request["selGroupID"]. It returns with no body, like delete.
                    List<ComputerIdentifier> cmpIdsList = new List<ComputerIdentifier>();
                    cmpIdsList.Add(CMPID);
                    String groupName = DPMUtility.GetObjectResourceId(Request["selGroupID"]);
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.MoveComputer(groupName, cmpIdsList);
                    return;
                // Does nothing itself. It falls through to the reload so the client gets fresh
                // detail.
                case "refresh":

                    break;
                default:
                    // An unknown action is only logged as a warning. The reload below still runs,
                    // so the client receives the current detail anyway.
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            //update
            IComputerInfo cInfo = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.GetComputer(CMPID, GetPowerStatusKind.Dynamical, true);
            // A nonzero error code from the fetch becomes an OperationException carrying the
            // server's code and message, so no partial JSON is written.
            if (cInfo.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(cInfo.MachineInfo.ErrorCode, cInfo.MachineInfo.ErrorMessage);
            }
            // Builds the breadcrumb path from the parent node and the computer name, with
            // "void(0)" passed for the computer's own node.
            serializeObject.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], cInfo.MachineInfo.ComputerName,"void(0)"));
            SSCObjectTableView baseInfoTableView = InitBaseInfoTable(cInfo);
            serializeObject.Add("baseinformationtable", baseInfoTableView);
            serializeObject.Add("snrAuStatus", cInfo.MachineInfo.SnrAuStatus);
            serializeObject.Add("powerStatus", cInfo.MachineInfo.PowerStatus);
            // A null scenario is normalized to an empty string, so the client always receives a
            // string under scenarioName.
            if (String.IsNullOrEmpty(cInfo.MachineInfo.Scenario))
            {
                serializeObject.Add("scenarioName", String.Empty);
            }
            else
            {
                serializeObject.Add("scenarioName", cInfo.MachineInfo.Scenario);
            }
            serializeObject.Add("computerName", cInfo.MachineInfo.ComputerName);

            // Writes the single JSON reply and logs the exit. Early-returning actions log their
            // own exit or none at all.
            Response.Write(JsonSerializer.Instance.ToJson(serializeObject));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Wraps the computer in the nested table model. The page is passed in so the model can
        /// read global and local resources while building rows.
        /// </summary>
        private SSCObjectTableView InitBaseInfoTable(IComputerInfo computerInfo)
        {
            BaseInfoTableModel tableModel = new BaseInfoTableModel(this);
            tableModel.SetObject(computerInfo);
            return new SSCObjectTableView() { tableModel = tableModel };
        }

        /// <summary>
        /// Table model that converts one IComputerInfo into two-column key/value rows for the
        /// basic-information table.
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// The owning page, needed only for GetGlobalResourceObject and GetLocalResourceObject
            /// lookups.
            /// </summary>
            private SSCPage sscPage = null;
            public BaseInfoTableModel(SSCPage sscPage)
            {
                this.sscPage = sscPage;
            }

            /// <summary>
            /// Emits rows in a fixed order: name, group, UUID, IP addresses, MAC addresses, boot
            /// loader, status, power status, OS, service pack, hotfix, and package status. Four
            /// titled sections follow: scenario, power schedule, network, and auto-update settings.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IComputerInfo CMP = obj as IComputerInfo;
                // A computer without machine info or a computer name is rejected with an argument
                // error, and no rows are built.
                if (CMP == null || CMP.MachineInfo == null || String.IsNullOrEmpty(CMP.MachineInfo.ComputerName))
                {
                    throw InternalOperationException.ArgumentError;
                }
                List<SSCTableRow> rowsList = new List<SSCTableRow>();

                rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Name, CMP.MachineInfo.ComputerName));
                rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Group, CMP.MachineInfo.GroupName));
                if (String.IsNullOrEmpty(CMP.MachineInfo.UUID))
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, CMP.MachineInfo.UUID));
                }
                // The first IP row carries the label and later IPs get an empty label. For
                // example, two addresses give one labelled row and one unlabelled row below it.
                if (CMP.MachineInfo.IP == null || CMP.MachineInfo.IP.Length <= 0)
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    string[] ipList = CMP.MachineInfo.IP;
                    for (int ipIndex = 0; ipIndex < ipList.Length; ipIndex++)
                    {
                        if (ipIndex == 0)
                        {
                            rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, ipList[ipIndex]));
                        }
                        else
                        {
                            rowsList.Add(DPMUtility.CreateKeyValueTableRow(String.Empty, ipList[ipIndex]));
                        }
                    }
                }
                if (CMP.MachineInfo.MACAddress == null || CMP.MachineInfo.MACAddress.Length <= 0)
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MACAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // PXE MACs are inserted at the front and marked "(*)", while the others keep
                    // their order. For example, [A, B(PXE)] becomes "B(*)", "A". With several PXE
                    // entries, the last one seen ends up first.
                    List<SSCTableRow> macRowsList = new List<SSCTableRow>();
                    foreach (MacAddressInfo macInfo in CMP.MachineInfo.MACAddress)
                    {
                        if (macInfo.MacType == MacKind.PXE)
                        {
                            macRowsList.Insert(0, DPMUtility.CreateKeyValueTableRow(String.Empty, macInfo.MacValue + "(*)"));
                        }
                        else
                        {
                            macRowsList.Add(DPMUtility.CreateKeyValueTableRow(String.Empty, macInfo.MacValue));
                        }
                    }
                    // The label is set after sorting, so it sits on whichever row is first. That
                    // row is the PXE entry when one exists.
                    macRowsList[0].cells[0].text = Resources.Messages.Text_MACAddress;
                    rowsList.AddRange(macRowsList);
                }
                // Shows the kernel's display name, falls back to its KernelID, and shows the
                // default-value text when there is no kernel or its ID is empty.
                if (CMP.MachineInfo.KernelInfo != null && !String.IsNullOrEmpty(CMP.MachineInfo.KernelInfo.KernelID))
                {
                    String BootLoader = CMP.MachineInfo.KernelInfo.SetDispName;
                    if (String.IsNullOrEmpty(BootLoader))
                        BootLoader = CMP.MachineInfo.KernelInfo.KernelID;
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_NetworkBootLoader, BootLoader));
                }
                else
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_NetworkBootLoader, Resources.Messages.Text_UseDefaultValue));
                // The status becomes an image link only when both the icon and the URL are
                // non-empty. Otherwise it is plain text, using the status string as both the text
                // and the sort key.
                string icon = ComputerUtility.GetCMPSnrAuStatusIcon(CMP);
                string url = ComputerUtility.GetSnrExecURLByAuStatus(CMP,false);
                string snrAuStatus = ComputerUtility.GetSnrAuStatusString(CMP.MachineInfo.SnrAuStatus);
                SSCTableCell value;
                if (String.IsNullOrEmpty(icon)
                    || String.IsNullOrEmpty(url))
                {
                    value = DPMUtility.CreateTextSortCell(snrAuStatus, snrAuStatus);
                }
                else
                {
                    value = DPMUtility.CreateImageLinkSortCell(snrAuStatus, url, icon, snrAuStatus, snrAuStatus);
                }
                rowsList.Add(DPMUtility.CreateTableRow(Resources.Messages.Text_Status, value));
                // The power status row pairs the status text with its image.
                rowsList.Add(DPMUtility.CreateKeyValueImgTableRow(Resources.Messages.Text_PowerStatus, ComputerUtility.GetComputerPowerStatus(CMP), ComputerUtility.GetCMPPowerStatusImg(CMP)));
                // An empty OS name or service pack is shown as the blank-value text rather than an
                // empty cell.
                if (String.IsNullOrEmpty(CMP.MachineInfo.OSInfo.OSName))
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_OperationSystem, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_OperationSystem, CMP.MachineInfo.OSInfo.OSName));
                }
                rowsList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ServicePack, String.IsNullOrEmpty(CMP.MachineInfo.OSInfo.ServicePack) ? Resources.Messages.Text_BlankValue : CMP.MachineInfo.OSInfo.ServicePack));
                // A Detail link that runs the client's HotFixApp action is shown only when either
                // the hotfix list or the application list has entries. Otherwise the row shows the
                // blank value.
                if ((CMP.MachineInfo.HotfixInfo!=null && CMP.MachineInfo.HotfixInfo.Length>0) ||(CMP.MachineInfo.AppInfo!=null && CMP.MachineInfo.AppInfo.Length > 0))
                {
                    rowsList.Add(DPMUtility.CreateValueLinkTableRow((string)sscPage.GetGlobalResourceObject("Messages", "Text_HotfixApplication"), "javascript:ResourceAction('HotFixApp');", Resources.Messages.Text_Detail));
                }
                else
                {
                    rowsList.Add(DPMUtility.CreateKeyValueTableRow((string)sscPage.GetGlobalResourceObject("Messages", "Text_HotfixApplication"), Resources.Messages.Text_BlankValue));
                }
                // The package status row always gets a Detail link, whatever the computer's data.
                rowsList.Add(DPMUtility.CreateValueLinkTableRow(Resources.Messages.Text_PackageAppStatus, "javascript:ResourceAction('PackageAppStatus');", Resources.Messages.Text_Detail));
                // Section headers span both columns. Their titles come from the page's local
                // resources or from global messages.
                rowsList.Add(DPMUtility.CreateColSpanTableRow((string)sscPage.GetLocalResourceObject("Text_TableTitle_SnrAssignment"), 2));
                List<SSCTableRow> scenarioRows = GetSnrInfoOfCMPRows(CMP);
                rowsList.AddRange(scenarioRows);
                rowsList.Add(DPMUtility.CreateColSpanTableRow((string)sscPage.GetLocalResourceObject("Text_TableTitle_PowerMngSchedule"), 2));
                List<SSCTableRow> powerRows = GetPowerInfoOfCMPRows(CMP);
                rowsList.AddRange(powerRows);
                rowsList.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_Net_Set, 2));
                // Network rows reuse the group network formatter, fed with a NetworkInfo built
                // from this computer's sign, gateway and subnet mask.
                List<SSCTableRow> networkInfoRows = GroupUtility.GetGroupNetWorkInfoRows(new NetworkInfo(CMP.MachineInfo.Network.NetworkSign, CMP.MachineInfo.Network.DefaultGateway, CMP.MachineInfo.Network.SubnetMask));
                rowsList.AddRange(networkInfoRows);
                rowsList.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_RegisterComputerAUSetting, 2));
                // Auto-update rows likewise reuse the group formatter with this computer's AU time
                // settings.
                List<SSCTableRow> autoUpdateInfoRows = GroupUtility.GetGroupAutoUpdateInfoRows(CMP.MachineInfo.AUTimeSettingInfo);
                rowsList.AddRange(autoUpdateInfoRows);

                return rowsList.ToArray();
            }

            /// <summary>
            /// Always returns four rows: schedule type, power-on time, shutdown time and
            /// force-shutdown. Timing chooses between the one-time ExecutionTime data and the
            /// weekly WeekDay data.
            /// </summary>
            private List<SSCTableRow> GetPowerInfoOfCMPRows(IComputerInfo CMP)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();

                string powerSchedule = string.Empty;
                // With no computer schedule the type shows blank. Otherwise Timing means a
                // one-time schedule, and its absence means specific weekdays, listed in
                // parentheses, for example "(Mon Fri)".
                if (CMP.ComputerSchedule)
                {

                    if (CMP.Timing)
                    {
                        powerSchedule = Resources.Messages.Text_Schedule_Once;
                    }
                    else
                    {
                        powerSchedule = Resources.Messages.Text_Schedule_SpecifyDay;
                        powerSchedule = powerSchedule + "(" + getWeekDayText(CMP.WeekDay) + ")";
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_PowerSchedule, powerSchedule));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_PowerSchedule, Resources.Messages.Text_BlankValue));
                }

                string powerONTime = string.Empty;
                string powerOFFTime = string.Empty;
                // The times are formatted from Timing even when ComputerSchedule is false.
                // One-time values are read by position: characters 0-3, 4-5, 6-7, 8-9 and 10-11,
                // each followed by the year, month, day, hour and minute label. A value shorter
                // than 12 characters makes Substring throw.
                if (CMP.Timing)
                {
                    if (!string.IsNullOrEmpty(CMP.ExecutionTime.PoweronTime))
                    {
                        powerONTime = CMP.ExecutionTime.PoweronTime.Substring(0, 4) + Resources.Messages.Text_Schedule_Year + CMP.ExecutionTime.PoweronTime.Substring(4, 2) + Resources.Messages.Text_Schedule_Month +
                            CMP.ExecutionTime.PoweronTime.Substring(6, 2) + Resources.Messages.Text_Schedule_Day + " " + CMP.ExecutionTime.PoweronTime.Substring(8, 2) + Resources.Messages.Text_Schedule_Hour +
                            CMP.ExecutionTime.PoweronTime.Substring(10, 2) + Resources.Messages.Text_Schedule_Minute;
                    }

                    if (!string.IsNullOrEmpty(CMP.ExecutionTime.ShutDownTime))
                    {
                        powerOFFTime = CMP.ExecutionTime.ShutDownTime.Substring(0, 4) + Resources.Messages.Text_Schedule_Year + CMP.ExecutionTime.ShutDownTime.Substring(4, 2) + Resources.Messages.Text_Schedule_Month +
                            CMP.ExecutionTime.ShutDownTime.Substring(6, 2) + Resources.Messages.Text_Schedule_Day + " " + CMP.ExecutionTime.ShutDownTime.Substring(8, 2) + Resources.Messages.Text_Schedule_Hour +
                            CMP.ExecutionTime.ShutDownTime.Substring(10, 2) + Resources.Messages.Text_Schedule_Minute;
                    }


                }
                else
                {
                    // Weekly times are four characters: hours then minutes. For example, "0930"
                    // becomes "09" plus the hour label plus "30" plus the minute label.
                    if (!string.IsNullOrEmpty(CMP.WeekDay.PoweronTime))
                    {
                        powerONTime = CMP.WeekDay.PoweronTime.Substring(0, 2) + Resources.Messages.Text_Schedule_Hour + CMP.WeekDay.PoweronTime.Substring(2, 2) + Resources.Messages.Text_Schedule_Minute;
                    }

                    if (!string.IsNullOrEmpty(CMP.WeekDay.ShutdownTime))
                    {
                        powerOFFTime = CMP.WeekDay.ShutdownTime.Substring(0, 2) + Resources.Messages.Text_Schedule_Hour + CMP.WeekDay.ShutdownTime.Substring(2, 2) + Resources.Messages.Text_Schedule_Minute;
                    }
                }
                // A time that was not set or was empty shows the blank-value text.
                if (string.IsNullOrEmpty(powerONTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Schedule_PowerON, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Schedule_PowerON, powerONTime));
                }
                if (string.IsNullOrEmpty(powerOFFTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Schedule_Shutdown, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Schedule_Shutdown, powerOFFTime));
                }

                string isforceShutdown = string.Empty;
                // Force-shutdown is shown as Yes or No only for a scheduled computer. It is read
                // from ExecutionTime or from WeekDay according to Timing.
                if (CMP.ComputerSchedule)
                {
                    if (CMP.Timing)
                    {
                        if (CMP.ExecutionTime.ForceShutdown)
                        {
                            isforceShutdown = Resources.Messages.Text_Yes;
                        }
                        else
                        {
                            isforceShutdown = Resources.Messages.Text_NO;
                        }
                    }
                    else
                    {
                        if (CMP.WeekDay.ForceShutdown)
                        {
                            isforceShutdown = Resources.Messages.Text_Yes;
                        }
                        else
                        {
                            isforceShutdown = Resources.Messages.Text_NO;
                        }
                    }

                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Schedule_ForceShutdown, isforceShutdown));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Schedule_ForceShutdown, Resources.Messages.Text_BlankValue));
                }

                return rows;
            }

            /// <summary>
            /// Appends the label of each set day in Monday-to-Sunday order, each followed by a
            /// space, then trims the trailing space. With no days set it returns an empty string,
            /// so the caller shows "()".
            /// </summary>
            private string getWeekDayText(WeekDay weekDay)
            {
                string retStr = String.Empty;
                if (weekDay.IsMonday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Mon + " ";
                }
                if (weekDay.IsTuesday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Tue + " ";
                }
                if (weekDay.IsWednesday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Wed + " ";
                }
                if (weekDay.IsThursday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Thu + " ";
                }
                if (weekDay.IsFriday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Fri + " ";
                }
                if (weekDay.IsSaturday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Sat + " ";
                }
                if (weekDay.IsSunday)
                {
                    retStr = retStr + Resources.Messages.Text_AU_Sun + " ";

                }
                retStr = retStr.TrimEnd(' ');
                return retStr;
            }
            /// <summary>
            /// Returns three rows: scenario name, schedule type, and schedule time.
            /// </summary>
            private List<SSCTableRow> GetSnrInfoOfCMPRows(IComputerInfo CMP)
            {
                List<SSCTableRow> rows = new List<SSCTableRow>();

                #region ScenarioName
                if (!String.IsNullOrEmpty(CMP.MachineInfo.Scenario))
                {
                    // Built-in scenarios are shown as plain text. Others are looked up so the name
                    // can link to the scenario detail, and a failed lookup is only logged and
                    // falls back to plain text.
                    if (!ScenarioUtility.BuiltInScenarios.Contains(CMP.MachineInfo.Scenario))
                    {
                        IScenarioInfo scenarioInfo = null;
                        try
                        {
                            scenarioInfo = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.GetScenarioInfo(CMP.MachineInfo.Scenario);
                        }
                        catch (Exception e)
                        {
                            logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", CMP.MachineInfo.Scenario, e);
                        }
                        if (scenarioInfo != null)
                        {
                            // The link opens the scenario detail from the machine view. It passes
                            // both page paths, the Base64-encoded scenario name, and the tree node
                            // ID built from the active server ID, the scenario's group name and
                            // the ScenarioGroup node type.
                            string groupID = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).ActiveDpmServer.ID, scenarioInfo.ScenarioGroupName, TreeNodeType.ScenarioGroup);
                            string url = String.Format("javascript:Utility.openScenarioDetailFromMachine(\"{0}\", \"{1}\", \"{2}\", \"{3}\");"
                            , "Resource/Scenario/ScenarioDetail.aspx"
                            , "Resource/Scenario/Action/ScenarioDetailAction.aspx"
                            , DPMUtility.ConvertToBase64String(CMP.MachineInfo.Scenario), groupID);
                            rows.Add(DPMUtility.CreateValueLinkTableRow
                                (Resources.Messages.Text_ScenarioName
                                , url
                                , CMP.MachineInfo.Scenario));
                        }
                        else
                        {
                            rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioName, CMP.MachineInfo.Scenario));
                        }
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioName, CMP.MachineInfo.Scenario));
                    }
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioName, Resources.Messages.Text_BlankValue));
                }
                #endregion

                #region ScenarioSchedule
                // A type is shown only when ScheduleTime is non-empty. The code maps 0 to once, 10
                // to daily, 20 to weekly, and 30 or 40 to monthly, and any other value shows the
                // invalid-value text.
                if (String.IsNullOrEmpty(CMP.ScheduleTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioSchedule, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    if (CMP.ScenarioSchedule == 0)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioSchedule, Resources.Messages.Text_Schedule_Once));
                    }
                    else if (CMP.ScenarioSchedule == 10)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioSchedule, Resources.Messages.Text_ScheduleType_Daily));
                    }
                    else if (CMP.ScenarioSchedule == 20)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioSchedule, Resources.Messages.Text_ScheduleType_Weekly));
                    }
                    else if (CMP.ScenarioSchedule == 30 || CMP.ScenarioSchedule == 40)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioSchedule, Resources.Messages.Text_ScheduleType_Monthly));
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioSchedule, Resources.Messages.Text_InvaildValue));
                    }
                }
                #endregion

                #region Schedule
                string scheduleTime = string.Empty;
                ScheduleObject scheduleObject = null;
                // The schedule is parsed only when ScheduleTime is non-empty. An empty formatted
                // result shows the blank-value text.
                if (!String.IsNullOrEmpty(CMP.ScheduleTime))
                {
                    scheduleObject = ScheduleUtility.ParseScheduleContent(CMP);
                    scheduleTime = ScheduleUtility.GetScheduleContent(scheduleObject, CMP);
                }
                if (string.IsNullOrEmpty(scheduleTime))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioScheduleTime, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioScheduleTime, scheduleTime));
                }

                #endregion

                return rows;
            }
        }
    }
}
