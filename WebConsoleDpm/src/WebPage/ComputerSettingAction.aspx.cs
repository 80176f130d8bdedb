/*
 * Serves the add and edit dialogs for managed computers as a JSON endpoint. Page_Load reads the
 * "action" field and either builds the data a dialog starts with or saves a submitted form, and
 * each branch writes one JSON object to the response. The init branches gather computer or group
 * data, the boot loader kernel menu, network settings and AU settings through the session's DPM
 * API. The submit branches fill IComputerInfo records from form fields in a fixed chain: identity
 * and MAC fields first, then scenario, power schedule and kernel, then network, then AU settings.
 * They pass the records to AddComputer or UpdateComputer. A kernel choice travels between the menu
 * builders and GetSetKernelInfo as two Base64-converted parts joined by '_'.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebConsole.Common.Serialize;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;
using Resources;
using System.Collections.Generic;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ComputerSettingAction : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// 单例模式
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// 页面名称 
        /// </summary>
        readonly private static string pageName = typeof(Resource_Computer_Action_ComputerSettingAction).Name;


        /// <summary>
        /// Every branch writes its own JSON, so a request gets one JSON object back, or an empty
        /// body when the action is not recognised.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // A missing or unrecognised action falls to the default case, which only logs a
            // warning and leaves the response empty.
            string action = Request["action"];
            switch (action)
            {
                
                case "edit":
                    initEditComputer();
                    break;
                case "add":
                    initAddcomputer();
                    break;
                case "addNewComputer":
                    initAddNewComputer();
                    break;
                case "addMultiNewComputer":
                    initAddMultiNewComputer();
                    break;
                case "initSnrTree":
                    initScenarioTree();
                    break;
                case "delayLoad":
                    loadSubScenarioTree();
                    break;
                case "delayLoadCMP":
                    loadSubComputerTree();
                    break;
                case "submit_add":
                    // The single new computer is wrapped in a one-element list because AddComputer
                    // takes a list. The per-computer OperateResult list goes back under "result".
                    IComputerInfo computerInfo=AddWLComputer();
                    IList<IComputerInfo> addComputers=new List<IComputerInfo>();
                    addComputers.Add(computerInfo);
                    IList<OperateResult> operateResults=DpmAPIManager.GetAPI(Session.SessionID).Resource.AddComputer(addComputers,false,true, AssignmentMode.Parents);
                    Hashtable result = new Hashtable();
                    result.Add("result", operateResults);
                    Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));
                    break;
                case "submit_edit":
                    Hashtable edithash = new Hashtable();
                    // UpdateWLComputer fills the table itself. It holds either "result" plus the
                    // old identifier, or only the new identifier.
                    UpdateWLComputer(edithash);
                    Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(edithash));
                    break;
                case "submit_addNewComputer":
                    AddNewComputer();
                    break;
                case "submit_addMultiNewComputer":
                    AddMultiNewComputer();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// 初始化PC编辑画面数据Action
        /// </summary>
        private void initEditComputer()
        {
            
            Hashtable ht = new Hashtable();
            string extensionData = Request["extensionData"];
            // The identifier comes from the extensionData field. After a save, UpdateWLComputer
            // returns a value of the form uuid:mac for the client to use here.
            ComputerIdentifier ci=new ComputerIdentifier(extensionData);
            IComputerInfo computerInfo =DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(ci, GetPowerStatusKind.AllSucceeded, true);
            ht.Add("DistinctName", computerInfo.MachineInfo.ComputerName);
            ht.Add("ComputerName", computerInfo.MachineInfo.HostName);
            ht.Add("GroupName", computerInfo.MachineInfo.GroupName);        
            ht.Add("MAC", computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
            // GetMacType turns the primary MAC's kind into the code "0", "1" or "2". GetMACAndUUID
            // maps that code back to a MacKind when the form is submitted.
            ht.Add("MACType", GetMacType(computerInfo.MachineInfo));
            ht.Add("UUID", computerInfo.MachineInfo.UUID);
            ht.Add("IP", computerInfo.MachineInfo.CommunicationIP);

            //[Scenario]            
            ht.Add("ScenarioName", computerInfo.MachineInfo.Scenario);
            // ScenarioTreeId is sent only when a scenario is set, so the client must cope with the
            // key being absent.
            if (!string.IsNullOrEmpty(computerInfo.MachineInfo.Scenario))
            {
                string scenarioNodeID = DPMUtility.CreateTreeNodeId("ScenarioGroupTree", computerInfo.MachineInfo.Scenario, TreeNodeType.Scenario);
                ht.Add("ScenarioTreeId", scenarioNodeID);
            }

            // The assignment mode is always sent as Inheritance, whatever the stored record holds.
            ht.Add("ScenarioAssignment", AssignmentMode.Inheritance);
            ht.Add("ScenarioSchedule", ((int)computerInfo.ScenarioSchedule).ToString());
            ht.Add("ScheduleTime", computerInfo.ScheduleTime);

            //Computer schedule
            ht.Add("ComputerSchedule", computerInfo.ComputerSchedule);
            ht.Add("Timing", computerInfo.Timing);
            ht.Add("Execution_OnTime", computerInfo.ExecutionTime.PoweronTime);
            ht.Add("Execution_ShutDownTime", computerInfo.ExecutionTime.ShutDownTime);
            ht.Add("Execution_ForceShutDown", computerInfo.ExecutionTime.ForceShutdown);
            ht.Add("Weekday_Monday",computerInfo.WeekDay.IsMonday.ToString());
            ht.Add("Weekday_Tuesday",computerInfo.WeekDay.IsTuesday.ToString());
            ht.Add("Weekday_Wednesday",computerInfo.WeekDay.IsWednesday.ToString()); 
            ht.Add("Weekday_Thursday",computerInfo.WeekDay.IsThursday.ToString());
            ht.Add("Weekday_Friday", computerInfo.WeekDay.IsFriday.ToString());
            ht.Add("Weekday_Saturday",computerInfo.WeekDay.IsSaturday.ToString());
            ht.Add("Weekday_Sunday", computerInfo.WeekDay.IsSunday.ToString());
            
            ht.Add("Weekday_OnTime", computerInfo.WeekDay.PoweronTime);
            ht.Add("Weekday_ShutDownTime", computerInfo.WeekDay.ShutdownTime);
            ht.Add("Weekday_ForceShutDown", computerInfo.WeekDay.ForceShutdown);
            //kernel信息
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetKernelInfoList();
            string deletedKernelID = string.Empty;
            // Itanium machines pass "ipf" and all others pass "ia32". The overload marks the
            // stored kernel as selected. When no matching architecture entry exists, it adds one
            // and reports the encoded kernel value through deletedKernelID.
            ht.Add("networkBootLoader", InitNetworkBootLoader(kernelList, computerInfo.MachineInfo.KernelInfo, (computerInfo.MachineInfo.Architecture == TargetArch.Itanium ? "ipf" : "ia32"), ref deletedKernelID));
            // deletedKernelID stays empty unless a new architecture entry had to be added for the
            // stored kernel, so the key appears only in that case.
            if (!string.IsNullOrEmpty(deletedKernelID))
            {
                ht.Add("deletedKernelID", deletedKernelID);   
            }

            //network  information
            ht.Add("wl_network", computerInfo.MachineInfo.Network.NetworkSign);
            // Gateway and subnet mask are sent only when the stored network flag is set.
            if (computerInfo.MachineInfo.Network.NetworkSign)
            {
                ht.Add("defaultgateway", computerInfo.MachineInfo.Network.DefaultGateway);
                ht.Add("subnetmask", computerInfo.MachineInfo.Network.SubnetMask);
            }
            //AU情报 Option
           GroupUtility.InitAuOption(computerInfo.MachineInfo.AUTimeSettingInfo, ht);


            // The node path joins the parent tree node from parentID with the computer's display
            // name.
            ht.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"],
                                          ComputerUtility.GetComputerDisplayName(computerInfo),
                                                    "javascript:void(0);"));

            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(ht));
        }

        /// <summary>
        /// 初始化PC新建画面数据Action
        /// </summary>
        private void initAddcomputer()
        {
            // The new computer's form starts from the selected group: its network flag, gateway,
            // mask and AU options are copied into the reply.
            Hashtable ht = new Hashtable();        
            //获取node path
            string nodepath = Resources.Message.DPM.Global.Title_AddComputer;

            //init group Information
            string objectID = DPMUtility.GetObjectResourceId(Request["GId"]);
            //取得组名
            IGroupInfo groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(objectID);
            ht.Add("GroupName", groupInfo.Name);

            //network  information
            ht.Add("wl_network", groupInfo.Network);
            // As with editing, gateway and mask are added only when the group's network flag is
            // set.
            if (groupInfo.Network)
            {
                ht.Add("defaultgateway", groupInfo.DefaultGateway);
                ht.Add("subnetmask", groupInfo.SubnetMask);
            }
            //AU情报 Option
            GroupUtility.InitAuOption(groupInfo.AUTimeSettingInfo, ht);

            ht.Add("nodepath", DPMUtility.GetNodepath(Request["GId"], nodepath,
                                            "javascript:void(0);"));
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetKernelInfoList();
            // Adding a computer uses the plain kernel menu: the default item plus one entry per
            // listed kernel, with nothing marked selected by this code.
            ht.Add("networkBootLoader", InitNetworkBootLoader(kernelList));
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(ht));
        }

        /// <summary>
        /// 初始化WOL新建画面数据Action
        /// </summary>
        private void initAddNewComputer()
        {

            // Builds the form for registering a computer whose UUID, MAC and IP are already known.
            // The group tree is sent so a group can be picked.
            Hashtable result = new Hashtable();
            string nodepath = string.Empty;
            nodepath = Resources.Message.DPM.Global.Title_AddNewComputer;
            SSCTree tree = GroupUtility.GetCMPGroupTree();
            result.Add("tree", tree);

            //extensionData:UUID:MAC:IP
            string extensionData = Request["extensionData"];
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            string[] computerIDs = extensionData.Split(':');
            if (computerIDs.Length != 3)
            {
                logger.Error("computerID is error.");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            result.Add("UUID", computerIDs[0]);
            result.Add("MAC", computerIDs[1]);
            result.Add("IP", computerIDs[2]);

            result.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nodepath,
                                                   "javascript:void(0);"));      
            // The network flag always starts off for this form.
            result.Add("wl_network", false);


            // The AU defaults come from the server-wide AU option rather than from a group.
            AutoUpdateTimeSetting timeSetting = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUOption.AuTimeSetting;

            GroupUtility.InitAuOption(timeSetting, result);
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetKernelInfoList();
            result.Add("networkBootLoader", InitNetworkBootLoader(kernelList));
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));
        }

        /// <summary>
        /// 新建多个WOL时，初始化PC编辑画面数据Action
        /// </summary>
        private void initAddMultiNewComputer()
        {
            // Handles the same form for one or several known computers. extensionData is a list
            // that CommonUtility.StringSplit breaks into UUID:MAC:IP entries.
            Hashtable result = new Hashtable();
            string nodepath=string.Empty;
            nodepath = Resources.Message.DPM.Global.Title_AddNewComputer;
            SSCTree tree=GroupUtility.GetCMPGroupTree();
            result.Add("tree", tree);

            //extensionData:UUID:MAC:IP
            string extensionData = Request["extensionData"];
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // With a single entry the reply matches initAddNewComputer, and three parts are
            // required.
            if (CommonUtility.StringSplit(extensionData).Length == 1)
            {
                string[] computerIDs = extensionData.Split(':');
                if (computerIDs.Length != 3)
                {
                    logger.Error("computerID is error.");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }

                result.Add("UUID", computerIDs[0]);
                result.Add("MAC", computerIDs[1]);
                result.Add("IP", computerIDs[2]);
            }
            else
            {
                // With several entries the raw list is returned unchanged under IdentifyList. A
                // combo box of generated computer names is returned under ComputerList.
                result.Add("IdentifyList", extensionData);
                result.Add("ComputerList", initComputerNameCombbox(extensionData));
            }

            result.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nodepath,
                                                   "javascript:void(0);"));

            result.Add("wl_network", false);

            //init AU 
            AutoUpdateTimeSetting timeSetting = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUOption.AuTimeSetting;
            GroupUtility.InitAuOption(timeSetting, result);
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetKernelInfoList();
            result.Add("networkBootLoader", InitNetworkBootLoader(kernelList));
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));
        }

        /// <summary>
        /// 初始化SNR编辑画面数据Action
        /// </summary>
        private void initScenarioTree()
        {
            Hashtable result = new Hashtable();
            // Builds the scenario group tree for the dialog, passing the scenario named in the
            // request to GetScenarioGroupTree.
            SSCTree tree = ScenarioUtility.GetScenarioGroupTree(true, Request["scenario"]);
            result.Add("tree", tree);
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));
        }

        /// <summary>
        /// Scenario树的延迟加载
        /// </summary>
        private void loadSubScenarioTree()
        {
            Hashtable result = new Hashtable();
            // Delayed loading returns only the children of the tree node given in the id field,
            // under "subTree".
            result.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"], true));
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));
        }
 
        /// <summary>
        /// Computer树的延迟加载
        /// </summary>
        private void loadSubComputerTree()
        {
            Hashtable result = new Hashtable();
            // Does the same for the computer group tree, again returning the children under
            // "subTree".
            result.Add("subTree", GroupUtility.GetSubCMPGroupTree(Request["id"]));
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));
        }

        /// <summary>
        /// get old mac, old UUID, new mac, new UUID
        /// </summary>
        /// <param name="computerInfo"></param>
        /// <param name="strOldMAC"></param>
        /// <param name="strOldUUID"></param>
        private void GetMACAndUUID(IComputerInfo computerInfo, string strOldMAC, string strOldUUID)
        {
            logger.InfoFormat("Enter : {0} :: GetMACAndUUID", pageName);

            // UpdateKey takes the old MAC when the record has one, and otherwise the old UUID. The
            // old values stay in UUID and MACAddress, while the form's values go into NEWUUID and
            // NEWMACAddress.
            if (!string.IsNullOrEmpty(strOldMAC))
            {
                computerInfo.MachineInfo.UpdateKey = strOldMAC;
            }
            else
            {
                computerInfo.MachineInfo.UpdateKey = strOldUUID;
            }
            // MACType codes are "0" for Usb and "1" for OnBoard. Anything else, including a
            // missing field, gives Prime. This is the reverse of GetMacType, and the same kind is
            // applied to both the old and the new MAC entry.
            MacKind kind = MacKind.Prime;
            if (!string.IsNullOrEmpty(Request["MACType"]))
            {
                switch (Request["MACType"])
                {
                    case "0":
                        kind = MacKind.Usb;
                        break;
                    case "1":
                        kind = MacKind.OnBoard;
                        break;
                    case "2":
                        kind = MacKind.Prime;
                        break;
                    default:
                        kind = MacKind.Prime;
                        break;
                }
            }
            string newUUID = Request["uuid"];
            if (!string.IsNullOrEmpty(newUUID))
            {
                // The all-F pattern is compared after ToUpper, so case does not matter, while the
                // all-zero pattern is compared as is. Either one is sent as an empty NEWUUID.
                if (newUUID.ToUpper() == "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF" || newUUID == "00000000-0000-0000-0000-000000000000")
                {
                    newUUID = string.Empty;
                }
            }
            // Both MAC arrays are replaced by single entries, so any further MACs of the record
            // are dropped from the object sent. UpdateWLComputer copies the list before calling
            // this.
            computerInfo.MachineInfo.UUID = strOldUUID;
            computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];
            computerInfo.MachineInfo.MACAddress[0] = new MacAddressInfo();
            computerInfo.MachineInfo.MACAddress[0].MacType = kind;
            computerInfo.MachineInfo.MACAddress[0].MacValue = strOldMAC;

            computerInfo.MachineInfo.NEWUUID = newUUID;
            computerInfo.MachineInfo.NEWMACAddress = new MacAddressInfo[1];
            computerInfo.MachineInfo.NEWMACAddress[0] = new MacAddressInfo();
            computerInfo.MachineInfo.NEWMACAddress[0].MacType = kind;
            // The new MAC is taken from the mac field unchanged and may be empty or null.
            computerInfo.MachineInfo.NEWMACAddress[0].MacValue = Request["mac"];          
            logger.InfoFormat("Exit : {0} :: GetMACAndUUID", pageName);
        }

        /// <summary>
        /// Update WLComputer
        /// </summary>
        /// <param name="dataSerializer"></param>
        private void UpdateWLComputer(Hashtable dataSerializer)
        {

            logger.InfoFormat("Enter : {0} :: UpdateWLComputer", pageName);

            // Reloads the stored record by the identifier in extensionData, so fields the form
            // does not set keep their stored values.
            string extensionData = Request["extensionData"];
            ComputerIdentifier ci = new ComputerIdentifier(extensionData);
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetComputer(ci, GetPowerStatusKind.AllSucceeded, true);
            //判断当前机器是否处于使用中的自动更新状态
            if (computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Download
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.DownloadCompleted
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.DownloadFailed
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.DownloadError
                 || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Applying
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.ApplyFailed
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.ApplyCompleted)
            {
                // Editing is refused while SnrAuStatus is in any download or apply state,
                // including the failed and completed ones.
                throw new InternalOperationException(Messages.Msg_Error_EditMachine);
            }

            //get old mac, old UUID, new mac, new UUID
            string strOldMAC = computerInfo.MachineInfo.PrimaryMACAddress.MacValue;
            string strOldUUID = computerInfo.MachineInfo.UUID;
            List<MacAddressInfo> macAddressList=new List<MacAddressInfo>();
            // The MAC list must be copied before GetMACAndUUID, which replaces MACAddress with a
            // one-element array. The copy is used later to pick a fallback MAC for the identifier
            // that is returned.
            macAddressList.AddRange(computerInfo.MachineInfo.MACAddress);
            // After this call, MachineInfo.UUID still holds the old UUID, so SetAuOption below
            // copies the old UUID into the AU settings.
            GetMACAndUUID(computerInfo, strOldMAC, strOldUUID);    

            computerInfo.MachineInfo.ComputerName = Request["DistinctName"];
            computerInfo.MachineInfo.HostName = Request["MachineName"];
            computerInfo.MachineInfo.IP = new string[1];
            // Any further stored IP addresses are replaced by the single address from the form.
            computerInfo.MachineInfo.IP[0] = Request["IpAddress"];
            //network information
            SetNetwork(computerInfo);
            //set AU信息
            SetAuOption(computerInfo.MachineInfo); 

            // SetScenario also replaces the kernel with the one chosen in the boot loader combo
            // box.
            computerInfo = SetScenario(computerInfo);
            IList<OperateResult> operateResults=DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateComputer(computerInfo);
            // When UpdateComputer returns any results, they are passed on and the identifier stays
            // the old uuid:mac. When the list is null or empty, the identifier is built from the
            // new values instead.
            if (operateResults != null && operateResults.Count > 0)
            {
                dataSerializer.Add("result", operateResults);
                dataSerializer.Add("extensionData", strOldUUID + ":" + strOldMAC);
            }
            else
            {
                string macAddress = Request["mac"];
                // If the mac field is empty and the record had more than one MAC, the first MAC
                // that differs from the old primary is used. For example, with old primary A, list
                // [A, B] and an empty mac field, the result is uuid:B.
                if (string.IsNullOrEmpty(macAddress) && macAddressList.Count > 1)
                {
                    foreach (MacAddressInfo macInfo in macAddressList)
                    {
                        if (macInfo.MacValue != strOldMAC)
                        {
                            macAddress = macInfo.MacValue;
                            break;
                        }
                    }
                }

                // The raw uuid field is used here, not the value GetMACAndUUID may have cleared.
                dataSerializer.Add("extensionData", Request["uuid"] + ":" + macAddress);
            }

            logger.InfoFormat("Exit : {0} :: UpdateWLComputer", pageName);
        } 

        /// <summary>
        /// Add WLComputer
        /// </summary>
        private IComputerInfo AddWLComputer()
        {

            logger.InfoFormat("Enter : {0} :: AddWLComputer", pageName);


            IComputerInfo computerInfo =new ComputerInfo();
            // Builds a record from the form fields shared by the add actions; AddNewComputer
            // reuses it and then overrides some fields.
            computerInfo.MachineInfo.ComputerName = Request["DistinctName"];
            computerInfo.MachineInfo.HostName = Request["MachineName"];  
            // GroupId is taken unchanged from the id field, whereas the other add paths pass their
            // group field through GetObjectResourceId.
            computerInfo.MachineInfo.GroupId = Request["id"];  
            computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1] { new MacAddressInfo()};
            computerInfo.MachineInfo.MACAddress[0].MacValue = Request["mac"];
            // The MAC added here is always of kind Prime, and MACType is not read on this path.
            computerInfo.MachineInfo.MACAddress[0].MacType = MacKind.Prime;
            //计算机手动编制时发送到ServerAPI的UUID由‘-’分隔符组成。
            string uuid = Request["uuid"];
            // Only a 32-character UUID is reformatted. Each insert index counts the hyphens
            // already added, so "aaaaaaaabbbbccccddddeeeeeeeeeeee" becomes
            // "aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee". Other lengths and null pass through
            // unchanged.
            if (uuid != null && uuid.Length == 32)
            {
                //为了导入手动编制时UUID的格式修改工具。
                uuid = uuid.Insert(8, "-")
                    .Insert(13, "-")
                    .Insert(18, "-")
                    .Insert(23, "-");
            }
            computerInfo.MachineInfo.UUID = uuid;
            computerInfo.MachineInfo.IP = new string[1];
            computerInfo.MachineInfo.IP[0] = Request["IpAddress"];
            //SNR
            computerInfo = SetScenario(computerInfo);
            //network information
            computerInfo =SetNetwork(computerInfo);
            // AU settings come last because SetAuOption copies UUID and the primary MAC out of
            // MachineInfo, which the lines above fill in.
            computerInfo.MachineInfo = SetAuOption(computerInfo.MachineInfo);  

            logger.InfoFormat("Exit : {0} :: AddWLComputer", pageName);
            return computerInfo;
        } 

        /// <summary>
        /// Add MultiWLComputer
        /// </summary>
        /// <param name="UUIDMacIP"></param>
        private IList<IComputerInfo> AddMultiComputer(string[] UUIDMacIP)
        {
            logger.InfoFormat("Enter : {0} :: AddMultiComputer", pageName);

            // Every entry must be UUID:MAC:IP. One malformed entry throws before any record
            // reaches AddComputer, so the whole batch is refused.
            IList<IComputerInfo> ciList = new List<IComputerInfo>();
            foreach (string uuidmac in UUIDMacIP)
            {
                IComputerInfo computerInfo = new ComputerInfo();
                string[] ums = uuidmac.Split(':');
                if (ums.Length != 3)
                {
                    logger.Error("Parameter(UUID-MAC) is not correct");
                    throw InternalOperationException.ArgumentError;
                }

                computerInfo.MachineInfo.HostName = "PC-" + ums[2].Replace(".", "_") + "(" + ums[1] + ")";
                computerInfo.MachineInfo.UUID =ums[0];
                computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1] { new MacAddressInfo()};
                computerInfo.MachineInfo.MACAddress[0].MacValue = ums[1];
                computerInfo.MachineInfo.MACAddress[0].MacType = MacKind.Prime;
                computerInfo.MachineInfo.IP = new string[1];
                computerInfo.MachineInfo.IP[0] = ums[2];
                // Every computer in the batch gets the same group from the GroupId field.
                computerInfo.MachineInfo.GroupId = DPMUtility.GetObjectResourceId(Request["GroupId"]);
                //SNR
                computerInfo = SetScenario(computerInfo);
                //network情报
                computerInfo = SetNetwork(computerInfo);
                // Scenario, network and AU options are read from the one submitted form, so all
                // computers in the batch share them.
                computerInfo.MachineInfo = SetAuOption(computerInfo.MachineInfo);      
                ciList.Add(computerInfo);
            }
            logger.InfoFormat("Exit : {0} :: AddMultiComputer", pageName);
            return ciList;
        }


        /// <summary>
        /// set NetWork信息
        /// </summary>
        /// <param name="computerInfo"></param>
        /// <returns></returns>
        private IComputerInfo SetNetwork(IComputerInfo computerInfo)
        {

            bool networkSign = false;        

            // Only "1" turns the network flag on; "0", any other value or a missing field leaves
            // it off.
            switch (Request["selectnetwork"])
            {
                case "0":
                    networkSign = false;
                    break;
                case "1":
                    networkSign = true;
                    break;
                default:
                    break;
            }
            string defGateway = Request["defaultgateway"];
            string subNet = Request["subnetmask"];
            // Gateway and mask are stored even when the flag is off, as whatever the form sent.
            computerInfo.MachineInfo.Network = new NetworkInfo(networkSign, defGateway, subNet);

            return computerInfo;
        }

        /// <summary>
        /// set Scenario and timingData信息
        /// </summary>
        /// <param name="computerInfo"></param>
        /// <returns></returns>
        private IComputerInfo SetScenario(IComputerInfo computerInfo)
        {
            //set scenario基础信息
            logger.InfoFormat("Enter : {0} :: SetScenario", pageName);
            // The scenario and the power schedule are written into the same instance. The kernel
            // is then replaced from the combo box, and that same instance is returned.
            ComputerUtility.SetScenario(computerInfo);

            //set power schedule基础信息
            ComputerUtility.SetPowerSchedule(computerInfo, pageName);
            //kernel information
            computerInfo.MachineInfo.KernelInfo = GetSetKernelInfo();

            logger.InfoFormat("Exit : {0} :: SetScenario", pageName);

            return computerInfo;
        }


        /// <summary>
        /// New AddWLComputer
        /// </summary>
        private void AddNewComputer()
        {

            logger.InfoFormat("Enter : {0} :: AddNewComputer", pageName);
            Hashtable result = new Hashtable();
            string newNodepath = string.Empty;
            // The shared fields are built first. Then group, UUID and MAC are overwritten from the
            // GroupId, UUID and MAC fields, which differ from the uuid and mac fields read by
            // AddWLComputer. This UUID is not reformatted with hyphens.
            IComputerInfo computerInfo=AddWLComputer();
            computerInfo.MachineInfo.GroupId = DPMUtility.GetObjectResourceId(Request["GroupId"]);
            computerInfo.MachineInfo.UUID = Request["UUID"];
            computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1] { new MacAddressInfo()};
            computerInfo.MachineInfo.MACAddress[0].MacValue = Request["MAC"];
            computerInfo.MachineInfo.MACAddress[0].MacType = MacKind.Prime;
            IList<IComputerInfo> list = new List<IComputerInfo>();
            list.Add(computerInfo);
            // A single AddComputer call is made with a one-element list, using the same flags and
            // mode as submit_add.
            IList<OperateResult> operateResults=DpmAPIManager.GetAPI(Session.SessionID).Resource.AddComputer(list,false,true,AssignmentMode.Parents);

            result.Add("result", operateResults);
            // The manager part of the id field's tree node, combined with the group id, gives the
            // ComputerGroup node id returned under "id".
            string tempID = getManagerID(Request["id"]);
            newNodepath = DPMUtility.CreateTreeNodeId(tempID, computerInfo.MachineInfo.GroupId, TreeNodeType.ComputerGroup);
            result.Add("id", newNodepath);
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));

            logger.InfoFormat("Exit : {0} :: AddNewComputer", pageName);
        }

        /// <summary>
        /// New AddWLComputer
        /// </summary>
        private void AddMultiNewComputer()
        {
            logger.InfoFormat("Enter : {0} :: AddMultiNewComputer", pageName);
            Hashtable result = new Hashtable();
            string newNodepath = string.Empty;

            // A missing or empty UUID-MAC field is refused before any parsing.
            if (string.IsNullOrEmpty(Request["UUID-MAC"]))
            {
                logger.Error("Parameter(UUID-MAC) is null");
                throw InternalOperationException.ArgumentError;
            }
            // Each piece from StringSplit is one UUID:MAC:IP entry, parsed and validated by
            // AddMultiComputer.
            string[] uuids = CommonUtility.StringSplit(Request["UUID-MAC"]);
            IList<IComputerInfo> computerInfos = AddMultiComputer(uuids);
            string groupId = DPMUtility.GetObjectResourceId(Request["GroupId"]);
            // The group id is required for the records and to build the returned node id, so a
            // batch without it is refused before any record reaches the server.
            if (string.IsNullOrEmpty(groupId))
            {
                logger.Error("Parameter(groupId) is null");
                throw InternalOperationException.ArgumentError;
            }
 
            // All records go to the server in one AddComputer call, and the reply carries one
            // result list for the batch.
            IList<OperateResult> operateResults=DpmAPIManager.GetAPI(Session.SessionID).Resource.AddComputer(computerInfos,false,true,AssignmentMode.Parents);

            result.Add("result", operateResults);
            string tempID = getManagerID(Request["id"]);
            newNodepath = DPMUtility.CreateTreeNodeId(tempID, groupId, TreeNodeType.ComputerGroup);
            result.Add("id", newNodepath);
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(result));

            logger.InfoFormat("Exit : {0} :: AddMultiNewComputer", pageName);
        }

        /// <summary>
        /// 获取manaerID
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        private string getManagerID(string resourceID)
        {
            logger.InfoFormat("Enter : {0} :: getManagerID", pageName);
            string tempID = string.Empty;
            // The resource id is parsed as a TreeNodeID, and only its ManagerID part is returned.
            TreeNodeID treeNodeID= new TreeNodeID(resourceID);
            logger.InfoFormat("Exit : {0} :: getManagerID", pageName);
            return treeNodeID.ManagerID;
        }

        /// <summary>
        /// Create 组combibox
        /// </summary>
        /// <param name="groupInfos"></param>
        /// <returns></returns>
        private SSCMenu CreateGroupNameCombBox(IList<IGroupInfo> groupInfos)
        {
            logger.InfoFormat("Enter : {0} :: CreateGroupNameCombBox", pageName);

            // A null list gives no names at all. Otherwise the first entry is empty and the group
            // names follow in list order, so groups "A" and "B" give ["", "A", "B"].
            string[] groupNames = new string[] { };
            if (groupInfos != null)
            {
                groupNames = new string[groupInfos.Count + 1];
                groupNames[0] = string.Empty;
                int i = 1;
                foreach (IGroupInfo ginfo in groupInfos)
                {
                    groupNames[i] = ginfo.Name;
                    i++;
                }
            }

            logger.InfoFormat("Exit : {0} :: CreateGroupNameCombBox", pageName);
            // The actions come from GetGroupNameActionArray, which holds the same names, so each
            // item's action is its own name.
            return CommonUtility.CreateActionCombBox("GroupNameCombBox", groupNames, GetGroupNameActionArray(groupInfos));
        }

        /// <summary>
        /// 初始化候选机器的名字的Combbox
        /// </summary>
        /// <param name="macList"></param>
        /// <returns></returns>
        private SSCMenu initComputerNameCombbox(string macList)
        {
            logger.InfoFormat("Enter : {0} :: initComputerNameCombbox", pageName);
            // An empty list is refused because every entry is needed to build a name.
            if (string.IsNullOrEmpty(macList))
            {
                throw InternalOperationException.ArgumentError;
            }

            string[] uuidmacips = CommonUtility.StringSplit(macList);
            string[] machinenames = new string[uuidmacips.Length];
            for (int i = 0; i < uuidmacips.Length; i++)
            {
                // Each entry is split on ':' with index 1 as the MAC and index 2 as the IP. The
                // name follows the same rule as AddMultiComputer, so the names offered match the
                // host names later given to the added computers.
                string[] ums = CommonUtility.StringSplit(uuidmacips[i], ':');
                machinenames[i] = "PC-" + ums[2].Replace(".", "_") + "(" + ums[1] + ")";
            }

            logger.InfoFormat("Exit : {0} :: initComputerNameCombbox", pageName);
            // The generated names serve as both the labels and the actions of the combo box items.
            return CommonUtility.CreateActionCombBox("ComputerNamesCombBox", machinenames, machinenames);
        }


        /// <summary>
        /// get 组combibox action array
        /// </summary>
        /// <param name="groupInfos"></param>
        /// <returns></returns>
        private string[] GetGroupNameActionArray(IList<IGroupInfo> groupInfos)
        {
            logger.InfoFormat("Enter : {0} :: GetGroupNameActionArray", pageName);

            string[] groupNames = new string[] { };
            // Besides null, an empty list also gives an empty array here. With groups present, it
            // holds an empty first entry followed by the names.
            if (groupInfos != null && groupInfos.Count > 0)
            {
                groupNames = new string[groupInfos.Count + 1];
                groupNames[0] = string.Empty;
                int i = 1;
                foreach (IGroupInfo ginfo in groupInfos)
                {
                    groupNames[i] = ginfo.Name;
                    i++;
                }
            }

            logger.InfoFormat("Exit : {0} :: GetGroupNameActionArray", pageName);

            return groupNames;
        }
        #region NetworkBootLoader
        /// <summary>
        /// Each part is Base64-converted on its own, and an empty part stays empty. For example,
        /// kernel "K1" with no display name gives the encoded id followed by a trailing '_'.
        /// GetSetKernelInfo splits the value at the last '_'.
        /// </summary>
        private string GetEncodeKernelValue(string kernelID, string dispName)
        {
            string kernelIDBase64 = string.IsNullOrEmpty(kernelID) ? string.Empty : DPMUtility.ConvertToBase64String(kernelID);
            string dispNameBase64 = string.IsNullOrEmpty(dispName) ? string.Empty : DPMUtility.ConvertToBase64String(dispName);
            return string.Format("{0}_{1}", kernelIDBase64, dispNameBase64);
            
        }

        /// <summary>
        /// Decodes one half of an encoded kernel value; GetSetKernelInfo calls it once for the
        /// kernel id and once for the display name.
        /// </summary>
        private string GetDecodeKernelValue(string kernelValue)
        {
            return DPMUtility.GetStringByBase64Code(kernelValue);
        }

        /// <summary>
        /// init Kernel
        /// </summary>
        /// <param name="kernelList"></param>
        private SSCMenu InitNetworkBootLoader(IList<IKernelInfo> kernelList)
        {
            // The default item's action "_" gives GetSetKernelInfo two empty halves, the same as
            // an encoded pair of two empty parts.
            SSCMenu networkBootLoaderMenu = new SSCMenu();
            networkBootLoaderMenu.id = "networkBootLoaderComboBox";
            SSCMenuItem defalultMenu = new SSCMenuItem();
            defalultMenu.name = Messages.Text_UseDefaultValue;
            defalultMenu.action = "_";
            defalultMenu.id = "kernel_default";
            networkBootLoaderMenu.Add(defalultMenu);
            if (kernelList != null)
            {
                for (int i = 0; i < kernelList.Count; i++)
                {
                    SSCMenuItem childMenu = new SSCMenuItem();
                    // Parent names are the lower-cased architecture followed by the kernel id, so
                    // "IA32" and "k1" give "ia32k1". The selection lookup in the other overload
                    // depends on this form. Parent ids follow the list index, kernel_0, kernel_1
                    // and so on.
                    childMenu.name = string.Format("{0}{1}", kernelList[i].Architecture.ToLower(), kernelList[i].KernelID);
                    childMenu.action = string.Empty;
                    childMenu.id = string.Format("kernel_{0}", i);
                    childMenu.type = SSCMenuItemType.Parent;
                    // Each display name becomes a child whose action encodes the kernel id with
                    // that name. A kernel without display names gets a single child named by its
                    // kernel id, with an empty display part.
                    if (kernelList[i].DispNames != null && kernelList[i].DispNames.Count > 0)
                    {
                        for (int j = 0; j < kernelList[i].DispNames.Count; j++)
                        {
                            childMenu.Add(new SSCMenuItem() { name = kernelList[i].DispNames[j], action = GetEncodeKernelValue(kernelList[i].KernelID, kernelList[i].DispNames[j]), id = string.Format("{0}_{1}", childMenu.id, j) });
                        }
                    }
                    else
                    {
                        childMenu.Add(new SSCMenuItem() { name = kernelList[i].KernelID, action = GetEncodeKernelValue(kernelList[i].KernelID, string.Empty), id = string.Format("{0}_0", childMenu.id) });
                    }
                    networkBootLoaderMenu.Add(childMenu);
                }
            }
            

            return networkBootLoaderMenu;
        }

        /// <summary>
        /// init Kernel
        /// </summary>
        /// <param name="kernelList"></param>
        private SSCMenu InitNetworkBootLoader(IList<IKernelInfo> kernelList, IKernelInfo setKernel, string architecture, ref string deletedKernelID)
        {
            // Starts from the plain menu and then only marks or adds the computer's stored kernel.
            // Without a stored kernel id, the menu is returned unchanged.
            SSCMenu networkBootLoaderMenu = InitNetworkBootLoader(kernelList);

            if (setKernel != null && !string.IsNullOrEmpty(setKernel.KernelID))
            {
                architecture = string.IsNullOrEmpty(architecture) ? string.Empty : architecture.ToLower();
                bool isSetKernelChecked = false;
                SSCMenuItem setKernelArchitecture = null;
                // index counts every top-level item, including the default one, so ipfIndex is a
                // position that Insert can use directly.
                int ipfIndex = -1;
                int index =0;
                foreach (SSCMenuItem childMenu in networkBootLoaderMenu.menuitems)
                {
                    if (childMenu.type == SSCMenuItemType.Parent)
                    {
                        // Remembers the first parent whose name starts with "ipf", so a new ia32
                        // entry can be placed before it.
                        if (childMenu.name.IndexOf("ipf", StringComparison.OrdinalIgnoreCase)==0 && ipfIndex ==-1)
                        {
                            ipfIndex = index;
                        }

                        // A parent matches in either its ia32 or its ipf form, whatever the
                        // computer's own architecture. The first match is kept as the place to add
                        // a missing child.
                        if (childMenu.name.Equals(string.Format("{0}{1}", "ia32", setKernel.KernelID), StringComparison.OrdinalIgnoreCase) || childMenu.name.Equals(string.Format("{0}{1}", "ipf", setKernel.KernelID), StringComparison.OrdinalIgnoreCase) )
                        {
                            if (setKernelArchitecture == null)
                            {
                                setKernelArchitecture = childMenu;
                            }

                            foreach (SSCMenuItem child in childMenu.menuitems)
                            {
                                // With no stored display name, the child named by the kernel id
                                // matches, as built for kernels without display names. Otherwise
                                // the display name must match, ignoring case.
                                if (string.IsNullOrEmpty(setKernel.SetDispName))
                                {
                                    if (!setKernel.KernelID.Equals(child.name, StringComparison.OrdinalIgnoreCase))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        child.selected = true;
                                        isSetKernelChecked = true;
                                        break;
                                    }
                                }
 
                                if (setKernel.SetDispName.Equals(child.name, StringComparison.OrdinalIgnoreCase))
                                {
                                    child.selected = true;
                                    isSetKernelChecked = true;
                                    break;
                                }
                            }
                            // Stops the outer loop once an item is selected. ipfIndex may then be
                            // incomplete, but it is read only when nothing was selected, in which
                            // case the loop ran over all items.
                            if (isSetKernelChecked)
                            {
                                break;
                            }
                        }
                    }
                    index++;
                }

                //若未找到引用的kernel表示当前机器已引用的内核已删除，需要作为选中项显示到相应体系菜单下，同时再添加下拉列表末尾
                if (!isSetKernelChecked)
                {
                    // The parent exists but the stored display name is no longer listed, so a
                    // selected child is added under that parent. deletedKernelID is not set on
                    // this path.
                    if (setKernelArchitecture != null)
                    {
                        setKernelArchitecture.Add(new SSCMenuItem() { name = string.IsNullOrEmpty(setKernel.SetDispName) ? setKernel.KernelID : setKernel.SetDispName, action = GetEncodeKernelValue(setKernel.KernelID, setKernel.SetDispName), id = string.Format("{0}_{1}", setKernelArchitecture.id, setKernelArchitecture.GetItemCount()), selected=true });
                    }
                    else
                    {
                        // No parent matched, so a new one is named from the computer's own
                        // architecture ("ia32" or "ipf") plus the kernel id, holding a single
                        // selected child.
                        SSCMenuItem kernelArchitectureMenu = new SSCMenuItem();
                        kernelArchitectureMenu.name = string.Format("{0}{1}", architecture, setKernel.KernelID);
                        kernelArchitectureMenu.action = string.Empty;
                        kernelArchitectureMenu.id = string.Format("kernel_{0}", networkBootLoaderMenu.GetItemCount() - 1);
                        kernelArchitectureMenu.type = SSCMenuItemType.Parent;
                        kernelArchitectureMenu.Add(new SSCMenuItem() { name = string.IsNullOrEmpty(setKernel.SetDispName) ? setKernel.KernelID : setKernel.SetDispName, action = GetEncodeKernelValue(setKernel.KernelID, setKernel.SetDispName), id = string.Format("{0}_{1}", kernelArchitectureMenu.id, kernelArchitectureMenu.GetItemCount()), selected = true});
                        //对于ia32和ipf的内核，若没有手动选择，则确保ia32在ipf之前显示
                        if ("ia32".Equals(architecture, StringComparison.OrdinalIgnoreCase) && (ipfIndex > -1))
                        {
                            // An ia32 entry goes in front of the first ipf entry when there is
                            // one; any other entry is appended to the end.
                            networkBootLoaderMenu.Insert(kernelArchitectureMenu, ipfIndex);  
                        }
                        else
                        {
                             networkBootLoaderMenu.Add(kernelArchitectureMenu); 
                        }
                        // The value returned is the same encoding as the new child's action.
                        deletedKernelID = GetEncodeKernelValue(setKernel.KernelID, setKernel.SetDispName); 
                    }
                }
            }
            return networkBootLoaderMenu;
        }


        /// <summary>
        /// 画面取得kernel
        /// </summary>
        /// <returns></returns>
        private KernelInfo GetSetKernelInfo()
        {
            KernelInfo kernel = null;

            if (!string.IsNullOrEmpty(Request["networkBootLoaderComboBox"]))
            {
                // The value is split at its last '_', so "X_Y" gives "X" and "Y", decoded as
                // kernel id and display name. A non-empty value with no '_' makes index -1, and
                // Substring throws.
                int index = Request["networkBootLoaderComboBox"].LastIndexOf('_');
                kernel = new KernelInfo(string.Empty, GetDecodeKernelValue(Request["networkBootLoaderComboBox"].Substring(0, index)));
                kernel.SetDispName = GetDecodeKernelValue(Request["networkBootLoaderComboBox"].Substring(index + 1));
            }
            else
            {
                // An empty combo value yields a kernel with an empty id and name, the same as the
                // default item "_" gives after splitting.
                kernel = new KernelInfo(string.Empty, string.Empty);
            }
   
            return kernel;
        }
        #endregion

        #region AutoUpdate

        /// <summary>
        /// set AU数据
        /// </summary>
        /// <returns></returns>
        private IMachineInfo SetAuOption(IMachineInfo machineInfo)
        {
            string auModel = Request["autoUpdateCombBox"];
            // The mode comes from the autoUpdateCombBox string. The RelyOn check below compares
            // that same string, not the converted enum.
            machineInfo.AUTimeSettingInfo.AuMode = (AuMode)CommonUtility.ConvertStringToEnum(typeof(AuMode), auModel);

            if (auModel != CommonUtility.ConvertEnumTypeToString(AuMode.RelyOn))
            {
                string week = Request["autoUpdateTimeCombBox"];
                // The week field is turned into the AU week-day setting by
                // AutoUpdateUtility.SetWeekDay.
                machineInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(week);
                // The hour is set only when both the week and the hour fields are present;
                // otherwise Time keeps its earlier value.
                if (!string.IsNullOrEmpty(week) && !string.IsNullOrEmpty(Request["auHoursCombBox"]))
                {
                    // Only the part before ':' is kept, so "13:00" gives 13.
                    machineInfo.AUTimeSettingInfo.Time = Convert.ToInt32(Request["auHoursCombBox"].Split(':')[0]);
                }
                machineInfo.AUTimeSettingInfo.SetupMode = (AuSetupMode)CommonUtility.ConvertStringToEnum(typeof(AuSetupMode), Request["auApplayTimingCombBox"]);
                // A missing retry field converts to 0, while non-numeric text throws
                // FormatException.
                machineInfo.AUTimeSettingInfo.RetryCount = Convert.ToInt32(Request["auRetryCountCombBox"]);
                string RetryInterval = Request["auRetryIntervalCombBox"];
                if (!string.IsNullOrEmpty(RetryInterval))
                {
                    machineInfo.AUTimeSettingInfo.InternalTime = Convert.ToInt32(RetryInterval);
                }
            }
            else
            {
                // RelyOn resets every schedule field to fixed values: an empty week, hour 0,
                // SpecifiedValue, 1 retry and an interval of 5.
                machineInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay("");
                machineInfo.AUTimeSettingInfo.Time = 0;
                machineInfo.AUTimeSettingInfo.SetupMode = AuSetupMode.SpecifiedValue;
                machineInfo.AUTimeSettingInfo.RetryCount = 1;
                machineInfo.AUTimeSettingInfo.InternalTime = 5;
            }

            // Only the exact value "1" sets the log-on and log-off flags; anything else, including
            // a missing field, clears them.
            if (Request["AUlogOnNoExecute"] == "1")
            {
                machineInfo.AUTimeSettingInfo.LogOnNoExectue = true;
            }
            else
            {
                machineInfo.AUTimeSettingInfo.LogOnNoExectue = false;
            }

            if (Request["AULogOffWait"] == "1")
            {
                machineInfo.AUTimeSettingInfo.LogOffWait = true;
            }
            else
            {
                machineInfo.AUTimeSettingInfo.LogOffWait = false;
            }

            if (Request["ExecuteTimeCheckbox"] == "1")
            {
                machineInfo.AUTimeSettingInfo.ExecuteTimeFlag = true;
                // Both the from and to fields are required when the checkbox is "1". Each keeps
                // only the hour before ':', so "08:30" gives 8.
                machineInfo.AUTimeSettingInfo.StartTime = Convert.ToInt32(Request["auHoursCombBoxFrom"].Split(':')[0]);
                machineInfo.AUTimeSettingInfo.EndTime = Convert.ToInt32(Request["auHoursCombBoxTo"].Split(':')[0]);
            }
            else
            {
                machineInfo.AUTimeSettingInfo.ExecuteTimeFlag = false;
                machineInfo.AUTimeSettingInfo.StartTime = 0;
                machineInfo.AUTimeSettingInfo.EndTime = 0;
            }
            // Copies UUID and the primary MAC from MachineInfo, so callers must set those before
            // calling this.
            machineInfo.AUTimeSettingInfo.UUID = machineInfo.UUID;
            machineInfo.AUTimeSettingInfo.MacAddress = machineInfo.PrimaryMACAddress;
            return machineInfo;
        }

        #endregion

        /// <summary>
        /// Returns the code for the kind of entry whose value equals the primary MAC, and "2" when
        /// no entry matches. The loop does not stop at a match, so the last matching entry decides.
        /// </summary>
        private string GetMacType(IMachineInfo machineInfo)
        {
            string macType="2";
            foreach (MacAddressInfo macInfo in machineInfo.MACAddress)
            {
                if (machineInfo.PrimaryMACAddress.MacValue == macInfo.MacValue)
                {
                    switch (macInfo.MacType)
                    {
                        case MacKind.Usb:
                            macType = "0";
                            break;
                        case MacKind.OnBoard:
                            macType = "1";
                            break;
                        case MacKind.Prime:
                            macType = "2";
                            break;
                        default:
                            macType = "2";
                            break;
                    }
                }
            }
            return macType;
        }
    }
}
