using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;
using WebConsole.Common.Serialize.JScript;
using WebConsole.Common.Util;
using WebConsole.Common.Serialize.Json;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_Computer_Action_ComputerSettingAction : WebConsole.Dpm.Util.SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        private static readonly ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Resource_Computer_Action_ComputerSettingAction).Name;
        #region "Property"

        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application", "1.0.0.0")]
        protected new ASP.global_asax ApplicationInstance
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            DPMUtility.DumpHttpReuest(Request, logger);

            string action = Request["action"];

            switch (action)
            {
                case "edit":
                    this.initEditComputer();
                    break;
                case "add":
                    this.initAddcomputer();
                    break;
                case "addNewComputer":
                    this.initAddNewComputer();
                    break;
                case "addMultiNewComputer":
                    this.initAddMultiNewComputer();
                    break;
                case "initSnrTree":
                    this.initScenarioTree();
                    break;
                case "delayLoad":
                    this.loadSubScenarioTree();
                    break;
                case "submit_add":
                    IComputerInfo compInfo = this.AddWLComputer();
                    IList<IComputerInfo> compInfoList = new List<IComputerInfo>();
                    compInfoList.Add(compInfo);
                    var OpResults = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.AddComputer(compInfoList, false, true, AssignmentMode.FriendsOrder);
                    Hashtable OpResultTable = new Hashtable();
                    OpResultTable.Add("result", OpResults);
                    string data = JsonSerializer.Instance.ToJson(OpResultTable);
                    Response.Write(data);
                    break;
                case "submit_edit":
                    this.UpdateWLComputer();
                    break;
                case "submit_addNewComputer":
                    this.AddNewComputer();
                    break;
                case "submit_addMultiNewComputer":
                    this.AddMultiNewComputer();
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    return;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// init AddMultiNewComputer's variables
        /// </summary>
        private void initAddMultiNewComputer()
        {
            Hashtable result = new Hashtable();
            string nodePathText = string.Empty;
            nodePathText = Resources.Message.DPM.Global.Title_AddNewComputer;

            IList<IGroupInfo> groups = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetAllComputerGroup();
            result.Add("GroupNames", CreateGroupNameCombBox(groups));

            string computerID = Request["extensionData"];
            if (string.IsNullOrEmpty(computerID))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            string[] IdentifyInfo;
            string[] arrIdentifyList = CommonUtility.StringSplit(computerID);
            //MAC address
            if (arrIdentifyList.Length == 1)
            {

                IdentifyInfo = computerID.Split(':');
                if (IdentifyInfo.Length != 3)
                {
                    logger.Error("computerID is error.");
                    throw new InternalOperationException(7890);
                }
                result.Add("UUID", IdentifyInfo[0]);
                result.Add("MAC", IdentifyInfo[1]);
                result.Add("IP", IdentifyInfo[2]);
            }
            else
            {
                result.Add("IdentifyList", computerID);
                result.Add("ComputerList", this.initComputerNameCombbox(computerID));
            }
            result.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nodePathText, "javascript:void(0);"));
            result.Add("wl_network", false);

            #region Au Option
            AutoUpdateTimeSetting autoUpdateParams = DpmAPIManager.GetAPI(this.Session.SessionID).AutoUpdate.AUOption.AuTimeSetting;

            GroupUtility.InitAuOption(autoUpdateParams, result);
            #endregion

            #region netBootLoader
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetKernelInfoList();
            result.Add("networkBootLoader", InitNetworkBootLoader(kernelList));
            #endregion

            string data = JsonSerializer.Instance.ToJson(result);
            Response.Write(data);
        }


        /// <summary>
        /// init AddNewComputer's variables
        /// </summary>
        private void initAddNewComputer()
        {
            #region grouplist
            Hashtable result = new Hashtable();
            string nodePathText = string.Empty;
            nodePathText = Resources.Message.DPM.Global.Title_AddNewComputer;

            IList<IGroupInfo> groups = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetAllComputerGroup();
            result.Add("GroupNames", CreateGroupNameCombBox(groups));
            string computerID = Request["extensionData"];
            if (string.IsNullOrEmpty(computerID))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }
            string[] IdentifyInfo = computerID.Split(':');
            if (IdentifyInfo.Length != 3)
            {
                logger.Error("computerID is error.");
                throw new InternalOperationException(7890);
            }
            result.Add("UUID", IdentifyInfo[0]);
            result.Add("MAC", IdentifyInfo[1]);
            result.Add("IP", IdentifyInfo[2]);
            string parentId = Request["id"];
            result.Add("nodepath", DPMUtility.GetNodepath(parentId, nodePathText, "javascript:void(0);"));
            #region Network
            result.Add("wl_network", false);
            #endregion

            #region Au Option
            AutoUpdateTimeSetting autoUpdateParams = DpmAPIManager.GetAPI(this.Session.SessionID).AutoUpdate.AUOption.AuTimeSetting;

            GroupUtility.InitAuOption(autoUpdateParams, result);

            #endregion

            #region netBootLoader
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetKernelInfoList();
            result.Add("networkBootLoader", InitNetworkBootLoader(kernelList));
            #endregion

            string data = JsonSerializer.Instance.ToJson(result);
            Response.Write(data);
            #endregion
        }

        private void initEditComputer()
        {
            Hashtable result = new Hashtable();
            string computerId = Request["extensionData"];
            ComputerIdentifier identifier = new ComputerIdentifier(computerId);
            IComputerInfo computer = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetComputer(identifier, GetPowerStatusKind.None, true);
            result.Add("ComputerName", computer.MachineInfo.ComputerName);
            result.Add("GroupName", computer.MachineInfo.GroupName);
            result.Add("MAC", computer.MachineInfo.PrimaryMACAddress.MacValue);
            result.Add("UUID", computer.MachineInfo.UUID);
            result.Add("ScenarioName", computer.MachineInfo.Scenario);
            if (!string.IsNullOrEmpty(computer.MachineInfo.Scenario))
            {
                string ScenarioTreeId = DPMUtility.CreateTreeNodeId("ScenarioGroupTree", computer.MachineInfo.Scenario, TreeNodeType.Scenario);
                result.Add("ScenarioTreeId", ScenarioTreeId);
            }
            result.Add("ScenarioAssignment", AssignmentMode.LikeScenario);
            result.Add("ScenarioSchedule", ((int)computer.ScenarioSchedule).ToString());
            result.Add("ScheduleTime", computer.ScheduleTime);
            result.Add("ComputerSchedule", computer.ComputerSchedule);
            result.Add("Timing", computer.Timing);
            result.Add("Execution_OnTime", computer.ExecutionTime.PoweronTime);
            result.Add("Execution_ShutDownTime", computer.ExecutionTime.ShutDownTime);
            result.Add("Execution_ForceShutDown", computer.ExecutionTime.ForceShutdown);
            result.Add("Weekday_Monday", computer.WeekDay.IsMonday.ToString());
            result.Add("Weekday_Tuesday", computer.WeekDay.IsTuesday.ToString());
            result.Add("Weekday_Wednesday", computer.WeekDay.IsWednesday.ToString());
            result.Add("Weekday_Thursday", computer.WeekDay.IsThursday.ToString());
            result.Add("Weekday_Friday", computer.WeekDay.IsFriday.ToString());
            result.Add("Weekday_Saturday", computer.WeekDay.IsSaturday.ToString());
            result.Add("Weekday_Sunday", computer.WeekDay.IsSunday.ToString());
            result.Add("Weekday_OnTime", computer.WeekDay.PoweronTime);
            result.Add("Weekday_ShutDownTime", computer.WeekDay.ShutdownTime);
            result.Add("Weekday_ForceShutDown", computer.WeekDay.ForceShutdown);
            #region Kernel
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetKernelInfoList();
            string deletedKernelID = string.Empty;
            result.Add("networkBootLoader",
                InitNetworkBootLoader(kernelList, computer.MachineInfo.KernelInfo,
                computer.MachineInfo.Architecture == TargetArch.ItaniumBaseProcessors ? "ipf" : "ia32",
                ref deletedKernelID));
            if (!string.IsNullOrEmpty(deletedKernelID))
            {
                result.Add("deletedKernelID", deletedKernelID);
            }
            #endregion

            #region Network
            result.Add("wl_network", computer.MachineInfo.Network.NetworkSign);
            if (computer.MachineInfo.Network.NetworkSign)
            {
                result.Add("defaultgateway", computer.MachineInfo.Network.DefaultGateway);
                result.Add("subnetmask", computer.MachineInfo.Network.SubnetMask);
            }
            #endregion

            #region Au Option
            GroupUtility.InitAuOption(computer.MachineInfo.AUTimeSettingInfo, result);

            #endregion
            result.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], computer.MachineInfo.ComputerName, "javascript:void(0);"));
            string data = JsonSerializer.Instance.ToJson(result);
            Response.Write(data);
        }

        private void initAddcomputer()
        {
            Hashtable result = new Hashtable();
            string nodePathText = Resources.Message.DPM.Global.Title_AddComputer;
            string GrpId = DPMUtility.GetObjectResourceId(Request["GId"]);
            IGroupInfo groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(GrpId);
            result.Add("GroupName", groupInfo.Name);
            #region Network
            result.Add("wl_network", groupInfo.Network);
            if (groupInfo.Network)
            {
                result.Add("defaultgateway", groupInfo.DefaultGateway);
                result.Add("subnetmask", groupInfo.SubnetMask);
            }
            #endregion

            #region Au Option
            GroupUtility.InitAuOption(groupInfo.AUTimeSettingInfo, result);

            #endregion

            result.Add("nodepath", DPMUtility.GetNodepath(Request["GId"], nodePathText, "javascript:void(0);"));
            #region netBootLoader
            IList<IKernelInfo> kernelList = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetKernelInfoList();
            result.Add("networkBootLoader", InitNetworkBootLoader(kernelList));
            #endregion

            string data = JsonSerializer.Instance.ToJson(result);
            Response.Write(data);
        }

        private void initScenarioTree()
        {
            Hashtable result = new Hashtable();

            SSCTree t = ScenarioUtility.GetScenarioGroupTree(true, Request["scenario"]);
            result.Add("tree", t);

            string data = JsonSerializer.Instance.ToJson(result);
            Response.Write(data);
        }

        private void loadSubScenarioTree()
        {
            Hashtable result = new Hashtable();
            result.Add("subTree", ScenarioUtility.GetSubScenarioGroupTree(Request["id"], true));
            string data = JsonSerializer.Instance.ToJson(result);
            Response.Write(data);
        }

        private void UpdateWLComputer()
        {
            logger.InfoFormat("Enter : {0} :: UpdateWLComputer", pageName);
            #region Get Computer
            string uuidMacIpStr = Request["extensionData"];
            ComputerIdentifier computerIdentifier = new ComputerIdentifier(uuidMacIpStr);
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetComputer(computerIdentifier, GetPowerStatusKind.None, true);
            #endregion
            #region Check Update Status
            //if computer is updating,it can't edit
            if (computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.AU || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Cmasu
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Cluasu || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Update
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Commit || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.NoWrite
                || computerInfo.MachineInfo.SnrAuStatus == SnrAuStatus.Backup)
            {
                throw new InternalOperationException(Resources.Messages.Msg_Error_EditMachine);
            }
            #endregion
            #region Set Computer Name
            computerInfo.MachineInfo.ComputerName = Request["ComputerNameWL"];
            #endregion

            #region SetNetwork
            SetNetwork(computerInfo);
            #endregion

            #region GetAuParams
            SetAuOption(computerInfo.MachineInfo);
            #endregion

            #region set scenario
            SetScenario(computerInfo);
            #endregion

            IList<OperateResult> or = DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateComputer(computerInfo);
            if (or != null && or.Count > 0)
            {
                Hashtable OpResult = new Hashtable();
                OpResult.Add("result", or);
                string data = JsonSerializer.Instance.ToJson(OpResult);
                Response.Write(data);
            }
            logger.InfoFormat("Exit : {0} :: UpdateWLComputer", pageName);
        }

        private IComputerInfo AddWLComputer()
        {
            logger.InfoFormat("Enter : {0} :: AddWLComputer", pageName);

            IComputerInfo computerInfo = new ComputerInfo();
            computerInfo.MachineInfo.ComputerName = Request["ComputerNameWL"];
            computerInfo.MachineInfo.GroupName = Request["GroupName"];
            computerInfo.MachineInfo.MACAddress = new MacAddressInfo[] { new MacAddressInfo() };
            computerInfo.MachineInfo.MACAddress[0].MacValue = Request["mac"];
            computerInfo.MachineInfo.MACAddress[0].MacType = MacKind.Main;

            string uuid = Request["uuid"];
            if (uuid != null && uuid.Length == 32)
            {
                uuid = uuid.Insert(8, "-").Insert(13, "-").Insert(18, "-").Insert(23, "-");
            }
            computerInfo.MachineInfo.UUID = uuid;

            #region set scenario
            computerInfo = SetScenario(computerInfo);
            #endregion

            #region SetNetwork
            computerInfo = SetNetwork(computerInfo);
            #endregion

            #region GetAuParams
            computerInfo.MachineInfo = SetAuOption(computerInfo.MachineInfo);
            #endregion
            logger.InfoFormat("Exit : {0} :: AddWLComputer", pageName);
            return computerInfo;
        }

        private IList<IComputerInfo> AddMultiComputer(string[] UUIDMacIP)
        {
            logger.InfoFormat("Enter : {0} :: AddMultiComputer", pageName);
            IList<IComputerInfo> compInfoList = new List<IComputerInfo>();
            foreach (string uuidMacIp in UUIDMacIP)
            {
                IComputerInfo compInfo = new ComputerInfo();
                string[] uuidMacIpCombo = uuidMacIp.Split(':');
                if (uuidMacIpCombo.Length != 3)
                {
                    logger.Error("Parameter(UUID-MAC) is not correct");
                    throw InternalOperationException.ArgumentError;
                }
                compInfo.MachineInfo.ComputerName = "PC-" + uuidMacIpCombo[2].Replace(".", "_") + "(" + uuidMacIpCombo[1] + ")";
                compInfo.MachineInfo.UUID = uuidMacIpCombo[0];
                compInfo.MachineInfo.MACAddress = new MacAddressInfo[] { new MacAddressInfo() };
                compInfo.MachineInfo.MACAddress[0].MacValue = uuidMacIpCombo[1];
                compInfo.MachineInfo.MACAddress[0].MacType = MacKind.Main;

                compInfo.MachineInfo.IP = new string[1];
                compInfo.MachineInfo.IP[0] = uuidMacIpCombo[2];

                compInfo.MachineInfo.GroupName = Request["GroupNameCombBox"];

                #region set scenario
                compInfo = SetScenario(compInfo);
                #endregion

                #region SetNetwork
                compInfo = SetNetwork(compInfo);
                #endregion

                #region GetAuParams
                compInfo.MachineInfo = SetAuOption(compInfo.MachineInfo);
                #endregion

                compInfoList.Add(compInfo);
            }
            logger.InfoFormat("Exit : {0} :: AddMultiComputer", pageName);
            return compInfoList;
        }
        private IComputerInfo SetNetwork(IComputerInfo computerInfo)
        {
            bool wl_network = false;
            switch (Request["selectnetwork"])
            {
                case "0":
                    wl_network = false;
                    break;
                case "1":
                    wl_network = true;
                    break;
            }
            string defaultgateway = Request["defaultgateway"];
            string subnetmask = Request["subnetmask"];

            computerInfo.MachineInfo.Network = new NetworkInfo(wl_network, defaultgateway, subnetmask);
            return computerInfo;
        }
        private IComputerInfo SetScenario(IComputerInfo computerInfo)
        {
            logger.InfoFormat("Enter : {0} :: SetScenario", pageName);
            //Scenario
            ComputerUtility.SetScenario(computerInfo);
            //Schedule
            ComputerUtility.SetPowerSchedule(computerInfo,pageName);
            computerInfo.MachineInfo.KernelInfo = GetSetKernelInfo();

            logger.InfoFormat("Exit : {0} :: SetScenario", pageName);
            return computerInfo;
        }

        private void AddNewComputer()
        {
            logger.InfoFormat("Enter : {0} :: AddNewComputer", pageName);
            Hashtable OpResult = new Hashtable();
            string resourceId = string.Empty;

            IComputerInfo info = AddWLComputer();

            info.MachineInfo.GroupName = Request["GroupNameCombBox"];
            info.MachineInfo.UUID = Request["UUID"];
            info.MachineInfo.MACAddress = new MacAddressInfo[] { new MacAddressInfo() };
            info.MachineInfo.MACAddress[0].MacValue = Request["MAC"];
            info.MachineInfo.MACAddress[0].MacType = MacKind.Main;
            IList<IComputerInfo> computerInfoList = new List<IComputerInfo>();
            computerInfoList.Add(info);
            IList<OperateResult> operResults = DpmAPIManager.GetAPI(this.Session.SessionID).
            Resource.AddComputer(computerInfoList, false, true, AssignmentMode.FriendsOrder);
            OpResult.Add("result", operResults);

            string managerId = getManagerID(Request["id"]);
            resourceId = DPMUtility.CreateTreeNodeId(managerId, info.MachineInfo.GroupName, TreeNodeType.ComputerGroup);
            OpResult.Add("id", resourceId);
            string data = JsonSerializer.Instance.ToJson(OpResult);
            Response.Write(data);
            logger.InfoFormat("Exit : {0} :: AddNewComputer", pageName);
        }

        private void AddMultiNewComputer()
        {
            logger.InfoFormat("Enter : {0} :: AddMultiNewComputer", pageName);
            Hashtable OpResult = new Hashtable();
            string resourceId = string.Empty;

            if (string.IsNullOrEmpty(Request["UUID-MAC"]))
            {
                logger.Error("Parameter(UUID-MAC) is null");
                throw InternalOperationException.ArgumentError;
            }
            #region Set ComputerInfos
            string[] UUIDMacIP = CommonUtility.StringSplit(Request["UUID-MAC"]);
            IList<IComputerInfo> computerInfoList = AddMultiComputer(UUIDMacIP);
            #endregion

            string groupName = Request["GroupNameCombBox"];
            if (string.IsNullOrEmpty(groupName))
            {
                logger.Error("Parameter(groupName) is null");
                throw InternalOperationException.ArgumentError;
            }

            #region AddResult
            IList<OperateResult> operResults = DpmAPIManager.GetAPI(Session.SessionID).Resource.AddComputer(computerInfoList, false, true, AssignmentMode.FriendsOrder);
            OpResult.Add("result", operResults);
            #endregion

            string managerId = getManagerID(Request["id"]);
            resourceId = DPMUtility.CreateTreeNodeId(managerId, groupName, TreeNodeType.ComputerGroup);
            OpResult.Add("id", resourceId);

            string data = JsonSerializer.Instance.ToJson(OpResult);
            Response.Write(data);
            logger.InfoFormat("Exit : {0} :: AddMultiNewComputer", pageName);
        }

        private string getManagerID(string resourceID)
        {
            logger.InfoFormat("Enter : {0} :: getManagerID", pageName);

            TreeNodeID treeNodeID = new TreeNodeID(resourceID);
            logger.InfoFormat("Exit : {0} :: getManagerID", pageName);
            return treeNodeID.ManagerID;
        }

        private SSCMenu CreateGroupNameCombBox(IList<IGroupInfo> groupInfos)
        {
            logger.InfoFormat("Enter : {0} :: CreateGroupNameCombBox", pageName);
            string[] displayValues = new string[0];
            if (groupInfos != null)
            {
                displayValues = new string[groupInfos.Count + 1];
                displayValues[0] = string.Empty;
                int count = 1;
                foreach (IGroupInfo name in groupInfos)
                {
                    displayValues[count] = name.Name;
                    count++;
                }
            }
            logger.InfoFormat("Exit : {0} :: CreateGroupNameCombBox", pageName);
            return CommonUtility.CreateActionCombBox("GroupNameCombBox", displayValues, GetGroupNameActionArray(groupInfos));
        }

        private SSCMenu initComputerNameCombbox(string macList)
        {
            logger.InfoFormat("Enter : {0} :: initComputerNameCombbox", pageName);
            if (string.IsNullOrEmpty(macList))
            {
                throw InternalOperationException.ArgumentError;
            }
            string[] UUIDMacIPInfoList = CommonUtility.StringSplit(macList);
            string[] ComputerNames = new string[UUIDMacIPInfoList.Length];

            for (int i = 0; i < UUIDMacIPInfoList.Length; i++)
            {
                string[] UUIDMacIPInfo = CommonUtility.StringSplit(UUIDMacIPInfoList[i], ':');
                ComputerNames[i] = "PC-" + UUIDMacIPInfo[2].Replace(".", "_") + "(" + UUIDMacIPInfo[1] + ")";
            }
            logger.InfoFormat("Exit : {0} :: initComputerNameCombbox", pageName);
            return CommonUtility.CreateActionCombBox("ComputerNamesCombBox", ComputerNames, ComputerNames);
        }

        private string[] GetGroupNameActionArray(IList<IGroupInfo> groupInfos)
        {
            logger.InfoFormat("Enter : {0} :: GetGroupNameActionArray", pageName);
            string[] arrGroupName = new string[0];
            if (groupInfos != null && groupInfos.Count > 0)
            {
                arrGroupName = new string[groupInfos.Count + 1];
                arrGroupName[0] = string.Empty;
                int i = 1;
                foreach (IGroupInfo groupName in groupInfos)
                {
                    arrGroupName[i] = groupName.Name;
                    i++;
                }
            }
            logger.InfoFormat("Exit : {0} :: GetGroupNameActionArray", pageName);
            return arrGroupName;
        }

        private string GetEncodeKernelValue(string kernelID, string dispName)
        {
            string encodedKernelID = string.IsNullOrEmpty(kernelID) ? string.Empty : DPMUtility.ConvertToBase64String(kernelID);
            string encodedDispName = string.IsNullOrEmpty(dispName) ? string.Empty : DPMUtility.ConvertToBase64String(dispName);
            return String.Format("{0}_{1}", encodedKernelID, encodedDispName);
        }
        private string GetDecodeKernelValue(string kernelValue)
        {
            return DPMUtility.GetStringByBase64Code(kernelValue);
        }

        private SSCMenu InitNetworkBootLoader(IList<IKernelInfo> kernelList)
        {
            SSCMenu scenarioNetworkBootLoaderComboBox = new SSCMenu();
            scenarioNetworkBootLoaderComboBox.id = "networkBootLoaderComboBox";

            #region Combobox Content
            SSCMenuItem item = new SSCMenuItem();

            // Default value
            item.name = Resources.Messages.Text_UseDefaultValue;
            item.action = "_"; // set "_" to trigger the change function
            item.id = "kernel_default";

            scenarioNetworkBootLoaderComboBox.Add(item);
            // Kernel contents
            if (kernelList != null)
            {
                for (int i = 0; i < kernelList.Count; i++)
                {
                    
                    SSCMenuItem kernel = new SSCMenuItem();
                    kernel.name = String.Format("{0}{1}", kernelList[i].Architecture.ToLower(), kernelList[i].KernelID);
                    kernel.action = string.Empty; // do nothing to trigger submenu
                    kernel.id = String.Format("kernel_{0}", i);
                    kernel.type = SSCMenuItemType.IsSeparator;

                    // Display names has been defined
                    if (kernelList[i].DispNames != null && kernelList[i].DispNames.Count > 0)
                    {
                        for (int j = 0; j < kernelList[i].DispNames.Count; j++)
                        {
                            kernel.Add(new SSCMenuItem() { name = kernelList[i].DispNames[j], action = GetEncodeKernelValue(kernelList[i].KernelID, kernelList[i].DispNames[j]), id = string.Format("{0}_{1}", kernel.id, j) });
                        }
                    }
                    // Display names was not defined, use KernelID as default
                    else
                    {
                        kernel.Add(new SSCMenuItem() { name = kernelList[i].KernelID, action = GetEncodeKernelValue(kernelList[i].KernelID, string.Empty), id = string.Format("{0}_0", kernel.id) });
                    }

                    scenarioNetworkBootLoaderComboBox.Add(kernel);
                }
            }
            #endregion

            return scenarioNetworkBootLoaderComboBox;
        }

        private SSCMenu InitNetworkBootLoader(IList<IKernelInfo> kernelList, IKernelInfo setKernel, string architecture, ref string deletedKernelID)
        {
            SSCMenu networkBootLoader = InitNetworkBootLoader(kernelList);

            #region Select Kernel
            if (setKernel != null && !string.IsNullOrEmpty(setKernel.KernelID))
            {
                architecture = string.IsNullOrEmpty(architecture) ? string.Empty : architecture.ToLower();
                bool blnFind = false;
                SSCMenuItem destKernel = null;
                int insertIndex = -1;
                int i = 0;
                foreach (SSCMenuItem kernel in networkBootLoader.menuitems)
                {
                    if (kernel.type == SSCMenuItemType.IsSeparator)
                    {
                        if (kernel.name.IndexOf("ipf", StringComparison.OrdinalIgnoreCase) == 0 && insertIndex == -1)
                        {
                            insertIndex = i;
                        }

                        if (kernel.name.Equals(
                            String.Format("{0}{1}", kernel.name.IndexOf("ipf", StringComparison.OrdinalIgnoreCase) == 0 ? "ipf" : "ia32", setKernel.KernelID),
                            StringComparison.OrdinalIgnoreCase))
                        {
                            if (destKernel == null)
                            {
                                destKernel = kernel;
                            }

                            foreach (SSCMenuItem item in kernel.menuitems)
                            {
                                if (string.IsNullOrEmpty(setKernel.SetDispName))
                                {
                                    if (!setKernel.KernelID.Equals(item.name, StringComparison.OrdinalIgnoreCase))
                                    {
                                        continue;
                                    }

                                    item.selected = true;
                                    blnFind = true;
                                    break;
                                }
                                else if (setKernel.SetDispName.Equals(item.name, StringComparison.OrdinalIgnoreCase))
                                {
                                    item.selected = true;
                                    blnFind = true;
                                    break;
                                }
                            }

                            if (blnFind)
                            {
                                break;
                            }
                        }
                    }
                    ++i;
                }

                // Selected kernel was not in the kernel list, add it into the list
                if (!blnFind)
                {
                    if (destKernel != null)
                    {
                        destKernel.Add(new SSCMenuItem()
                        {
                            name = string.IsNullOrEmpty(setKernel.SetDispName) ? setKernel.KernelID : setKernel.SetDispName,
                            action = GetEncodeKernelValue(setKernel.KernelID, setKernel.SetDispName),
                            id = String.Format("{0}_{1}", destKernel.id, destKernel.GetItemCount()),
                            selected = true
                        });
                    }
                    // Add new kernel
                    else
                    {
                        SSCMenuItem kernel = new SSCMenuItem();
                        kernel.name = String.Format("{0}{1}", architecture, setKernel.KernelID);
                        kernel.action = string.Empty; // do nothing to trigger submenu
                        kernel.id = String.Format("kernel_{0}", networkBootLoader.GetItemCount() - 1);
                        kernel.type = SSCMenuItemType.IsSeparator;
                        kernel.Add(new SSCMenuItem()
                        {
                            name = string.IsNullOrEmpty(setKernel.SetDispName) ? setKernel.KernelID : setKernel.SetDispName,
                            action = GetEncodeKernelValue(setKernel.KernelID, setKernel.SetDispName),
                            id = String.Format("{0}_{1}", kernel.id, kernel.GetItemCount()),
                            selected = true
                        });

                        // Insert ia32 kernel before the first ipf kernel
                        if ("ia32".Equals(architecture, StringComparison.OrdinalIgnoreCase) && insertIndex != -1)
                        {
                            networkBootLoader.Insert(kernel, insertIndex);
                        }
                        else
                        {
                            networkBootLoader.Add(kernel);
                        }


                        deletedKernelID = GetEncodeKernelValue(setKernel.KernelID, setKernel.SetDispName);
                    }
                }
            }
            #endregion

            return networkBootLoader;
        }
        private KernelInfo GetSetKernelInfo()
        {
            KernelInfo kernelInfo = null;
            if (!string.IsNullOrEmpty(Request["networkBootLoaderComboBox"]))
            {
                int index = Request["networkBootLoaderComboBox"].LastIndexOf('_');
                kernelInfo = new KernelInfo(string.Empty, GetDecodeKernelValue(Request["networkBootLoaderComboBox"].Substring(0, index)));
                kernelInfo.SetDispName = GetDecodeKernelValue(Request["networkBootLoaderComboBox"].Substring(index + 1));
            }
            else
            {
                kernelInfo = new KernelInfo(string.Empty, string.Empty);
            }

            return kernelInfo;
        }
        private IMachineInfo SetAuOption(IMachineInfo machineInfo)
        {
            #region Set Auto Update Parameters
            string auMode = Request["autoUpdateCombBox"];
            machineInfo.AUTimeSettingInfo.AuMode = (AuMode)CommonUtility.ConvertStringToEnum(typeof(AuMode), auMode);

            if (auMode != CommonUtility.ConvertEnumTypeToString(default(AuMode)))
            {

                string weekday = Request["autoUpdateTimeCombBox"];
                machineInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(weekday);

                if (!string.IsNullOrEmpty(weekday) && !string.IsNullOrEmpty(Request["auHoursCombBox"]))
                {
                    machineInfo.AUTimeSettingInfo.Time = Convert.ToInt32(Request["auHoursCombBox"].Split(':')[0]);
                }
                machineInfo.AUTimeSettingInfo.SetupMode = (AuSetupMode)CommonUtility.ConvertStringToEnum(typeof(AuSetupMode), Request["auApplayTimingCombBox"]);

                machineInfo.AUTimeSettingInfo.RetryCount = Convert.ToInt32(Request["auRetryCountCombBox"]);

                string internalTime = Request["auRetryIntervalCombBox"];
                if (!string.IsNullOrEmpty(internalTime))
                {
                    machineInfo.AUTimeSettingInfo.InternalTime = Convert.ToInt32(internalTime);
                }
            }
            else
            {
                machineInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(String.Empty); //DOFC_AUWEEK
                machineInfo.AUTimeSettingInfo.Time = 0;             //DOFC_AUTIME
                machineInfo.AUTimeSettingInfo.SetupMode = (AuSetupMode)DpmConstValue.DefaultForceSetupMode;       //DOFC_SETUP
                machineInfo.AUTimeSettingInfo.RetryCount = 1; //DOFC_RETRYCNT
                machineInfo.AUTimeSettingInfo.InternalTime = 5;//DOFC_RETRYTM
            }
            machineInfo.AUTimeSettingInfo.UUID = machineInfo.UUID;
            machineInfo.AUTimeSettingInfo.MacAddress = machineInfo.PrimaryMACAddress;
            #endregion

            return machineInfo;
        }
    }
}
