/*
 * Serves the add and edit dialogs for a computer group: it fills the form and it saves it.
 * Page_Load checks the "submit" parameter. Without it, Initialize writes the form's starting
 * values as JSON. With it, the "action" value picks AddGroup or UpdateGroup. Both save paths build
 * a fresh GroupInfo, fill it from the posted form through SetNetwork and SetAuOption, and pass it
 * to the DPM API. That API is looked up again on every call from the session ID, so the page keeps
 * no state of its own between requests.
 */
using System;
using System.Web.SessionState;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;
using System.Collections;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// class Resource_Group_Action_GroupSettingAction.
    /// </summary>
    public class Resource_Group_Action_GroupSettingAction : SSCPage, IRequiresSessionState
    {

        /// <summary>
        /// One static logger shared by every request this page type serves; it records entry, exit
        /// and warning traces.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;


        /// <summary>
        /// Typed view of the request's profile; the cast throws InvalidCastException if
        /// Context.Profile is of another type.
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon) Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast the same way as Profile.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax) Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);
            String action = Request["action"];
            String submit = Request["submit"];
            // An absent or empty "submit" means the dialog is being opened, so only initial values
            // are returned; any non-empty value means the form was posted.
            if (string.IsNullOrEmpty(submit))
            {
                Initialize(action);
            }
            else
            {
                switch (action)
                {
                    // Plain and direct additions are saved the same way; they differ only in the
                    // title used while initializing.
                    case "submit_addgroup":
                    case "submit_adddirectgroup":
                        AddGroup();
                        break;
                    case "submit_editgroup":
                        UpdateGroup();
                        break;
                    // An unknown action is only logged, and nothing is written to the response.
                    default :
                        logger.Warn("Request[\"action\"] is error.");
                        break;
                }
                logger.DebugFormat("Page_Load.Request[\"submit\"] = {0}", Request["submit"]);
            }

            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }

        private void Initialize(String action)
        {
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);

            // Collects every value sent back; its keys become the property names of the JSON
            // response.
            Hashtable table = new Hashtable();

            String parentGroupName = Request["GroupName"];
            String groupId;
            // Without a GroupId the "ComputerGroupTree" marker is used; the add branch tests for
            // it to take the global auto-update defaults instead of a parent group's.
            if (!string.IsNullOrEmpty(Request["GroupId"]))
            {
                groupId = Request["GroupId"];
            }
            else
            {
                groupId = "ComputerGroupTree";
            }

            if (action.Equals("editgroup"))
            {
                IGroupInfo groupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(groupId);
                table.Add("parentGroupName", groupInfo.ParentGroupName);
                table.Add("wl_groupname", groupInfo.Name);
                table.Add("wl_network", groupInfo.Network);
                // Gateway and subnet mask are added only when the group has network settings, so
                // these keys are missing otherwise.
                if(groupInfo.Network)
                {
                    table.Add("defaultgateway", groupInfo.DefaultGateway);
                    table.Add("subnetmask", groupInfo.SubnetMask);
                }
                GroupUtility.InitAuOption(groupInfo.AUTimeSettingInfo, table);

                // If the request's node is already a computer group, its id is the breadcrumb
                // path; otherwise a computer-group node id is built from the manager node and
                // groupId, so the path ends at the edited group.
                TreeNodeID treeNodeId = new TreeNodeID(Request["id"]);
                String nodepath;
                if (treeNodeId.NodeType == TreeNodeType.ComputerGroup)
                {
                    nodepath = Request["id"];
                }
                else
                {
                    TreeNodeType nodeType = TreeNodeType.ComputerGroup;
                    string managerTreeNodeId = DPMUtility.GetManagerTreeNodeId(Request["id"]);

                    nodepath = DPMUtility.CreateTreeNodeId(managerTreeNodeId, groupId, nodeType);
                }
                table.Add("nodepath", DPMUtility.GetNodepath(nodepath));
            }
            else if (action.Equals("addgroup") || action.Equals("adddirectgroup"))
            {
                // For a new group the breadcrumb is the current node followed by a non-clickable
                // entry, titled for plain or direct addition.
                String actionNode = string.Empty;
                if (action.Equals("adddirectgroup"))
                {
                    actionNode = Resources.Messages.MenuItem_AddDirectGroup;
                }
                else
                {
                    actionNode = Resources.Message.DPM.Global.Title_AddGroup;
                }
                table.Add("nodepath", DPMUtility.GetNodepath(Request["id"], actionNode, "javascript:return void(0);"));

                table.Add("parentGroupName", parentGroupName);
                AutoUpdateTimeSetting initSetting;
                // At the ComputerGroupTree level a new group's auto-update defaults come from the
                // global AutoUpdate option; otherwise they come from the parent group, whose
                // network settings are offered as well.
                if ("ComputerGroupTree".Equals(groupId))
                {
                    initSetting = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUOption.AuTimeSetting;
                }
                else
                {
                    IGroupInfo paraGroupInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(groupId);
                    initSetting = paraGroupInfo.AUTimeSettingInfo;
                    table.Add("wl_network", paraGroupInfo.Network);
                    if (paraGroupInfo.Network)
                    {
                        table.Add("defaultgateway", paraGroupInfo.DefaultGateway);
                        table.Add("subnetmask", paraGroupInfo.SubnetMask);
                    }
                }
                GroupUtility.InitAuOption(initSetting, table);
            }
            // Holds only what the branches above added; an action other than the three handled
            // adds nothing.
            Response.Write(JsonSerializer.Instance.ToJson(table));

            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);

        }

        /// <summary>
        /// Builds a new group under the node in Request["id"] and saves it with AddGroupData;
        /// nothing is written back to the response.
        /// </summary>
        private void AddGroup()
        {
            logger.DebugFormat("Enter : {0}.AddGroup", GetType().Name);
            IGroupInfo newGroupInfo = new GroupInfo();


            // A resource id of "00000001" becomes parent id "0"; any other id is used as the
            // parent unchanged.
            if ("00000001".Equals(DPMUtility.GetObjectResourceId(Request["id"])))
            {
                newGroupInfo.ParentGroupId = "0";
            }
            else
            {
                newGroupInfo.ParentGroupId = DPMUtility.GetObjectResourceId(Request["id"]);
            }
            newGroupInfo.ParentGroupName = Request["parentgroupname"];
            newGroupInfo.Name = Request["wl_generalgroupname"];
            SetNetwork(newGroupInfo);
            SetAuOption(newGroupInfo);

            DpmAPIManager.GetAPI(Session.SessionID).Resource.AddGroupData(newGroupInfo);
            logger.DebugFormat("Exit : {0}.AddGroup", GetType().Name);
        }

        /// <summary>
        /// Saves edits to the group named by Request["oldGroup"], sending the new values and both
        /// propagation flags to UpdateGroup in one call.
        /// </summary>
        private void UpdateGroup()
        {
            logger.DebugFormat("Enter : {0}.UpdateGroup", GetType().Name);

            Hashtable param = new Hashtable();
            String currentGroupId = Request["oldGroup"];
            IGroupInfo newGroupInfo = new GroupInfo();
            newGroupInfo.ParentGroupName = Request["parentgroupname"];
            newGroupInfo.Name = Request["wl_generalgroupname"];

            SetAuOption(newGroupInfo);
            SetNetwork(newGroupInfo);

            // Each ReflectSign stays (ReflectSign)0 unless its "Allowed" flag is posted;
            // Convert.ToBoolean returns false for a missing value and throws FormatException for
            // text other than true or false.
            ReflectSign networkReflect = (ReflectSign)0;
            if (Convert.ToBoolean(Request["networkReflectAllowed"])) {
                networkReflect =
                    (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["networkReflect"]);
            }
            ReflectSign auTimeSettingReflect = (ReflectSign)0;
            if (Convert.ToBoolean(Request["autoUpdateReflectAllowed"])) {
                auTimeSettingReflect =
                    (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["AUReflect"]);
            }

            DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateGroup(
                currentGroupId,
                newGroupInfo,
                networkReflect,
                auTimeSettingReflect);

            // A JSON reply with the group's tree node id is sent only when editing from a
            // computer-group node with GroupDetailEdit set to "true"; otherwise the response stays
            // empty.
            TreeNodeID treeNodeId = new TreeNodeID(Request["id"]);
            if (TreeNodeType.ComputerGroup == treeNodeId.NodeType && Request["GroupDetailEdit"] == "true")
            {
                // Only the node's ResourceID is replaced, with the edited group's id, before the
                // node is turned into a string.
                treeNodeId.ResourceID = currentGroupId;
                param.Add("newGroupTreeNode", treeNodeId.ToString());
                Response.Write(JsonSerializer.Instance.ToJson(param));
            }

            logger.DebugFormat("Exit : {0}.UpdateGroup", GetType().Name);
        }


        /// <summary>
        /// Copies the auto-update schedule from the form into the group's AUTimeSettingInfo, which
        /// must already exist when this is called.
        /// </summary>
        private void SetAuOption(IGroupInfo groupInfo)
        {
            String auMode = Request["autoUpdateCombBox"];
            groupInfo.AUTimeSettingInfo.AuMode = (AuMode)
                CommonUtility.ConvertStringToEnum(typeof(AuMode), auMode);
            // The posted mode is compared as text with the string form of Manual; any other mode
            // reads the schedule fields.
            if (auMode != CommonUtility.ConvertEnumTypeToString(AuMode.Manual))
            {
                String weekDay = Request["autoUpdateTimeCombBox"];
                groupInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(weekDay);
                // Time is set only when both a weekday and an hour are posted, otherwise it keeps
                // its earlier value; the hour is the text before the first colon, so "14:00" gives
                // 14.
                if (!string.IsNullOrEmpty(weekDay) && !string.IsNullOrEmpty(Request["auHoursCombBox"]))
                {
                    groupInfo.AUTimeSettingInfo.Time = Convert.ToInt32(Request["auHoursCombBox"].Split(':')[0]);
                }
                groupInfo.AUTimeSettingInfo.SetupMode = (AuSetupMode)
                    CommonUtility.ConvertStringToEnum(typeof(AuSetupMode), Request["auApplayTimingCombBox"]);

                // Convert.ToInt32 gives 0 for a missing count and throws FormatException for
                // non-numeric text.
                groupInfo.AUTimeSettingInfo.RetryCount = Convert.ToInt32(Request["auRetryCountCombBox"]);

                String internalTime = Request["auRetryIntervalCombBox"];
                if (!string.IsNullOrEmpty(internalTime))
                {
                    groupInfo.AUTimeSettingInfo.InternalTime = Convert.ToInt32(internalTime);
                }
            }
            else
            {
                // Manual mode ignores the posted schedule and stores fixed values: no weekday,
                // hour 0, IdleOrShutdown, one retry and an interval of 5.
                groupInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(string.Empty);
                groupInfo.AUTimeSettingInfo.Time = 0;
                groupInfo.AUTimeSettingInfo.SetupMode = AuSetupMode.IdleOrShutdown;
                groupInfo.AUTimeSettingInfo.RetryCount = 1;
                groupInfo.AUTimeSettingInfo.InternalTime = 5;
            }

            // Only the value "1" turns each option on; a missing or other value stores false.
            if (Request["AUlogOnNoExecute"] == "1")
                groupInfo.AUTimeSettingInfo.LogOnNoExectue = true;
            else
                groupInfo.AUTimeSettingInfo.LogOnNoExectue = false;

            if (Request["AULogOffWait"] == "1")
                groupInfo.AUTimeSettingInfo.LogOffWait = true;
            else
                groupInfo.AUTimeSettingInfo.LogOffWait = false;

            // The execution window is read only when its checkbox is "1"; for example, "09:00" and
            // "18:00" give StartTime 9 and EndTime 18. When the box is off, both are reset to 0.
            if (Request["ExecuteTimeCheckbox"] == "1")
            {
                groupInfo.AUTimeSettingInfo.ExecuteTimeFlag = true;
                groupInfo.AUTimeSettingInfo.StartTime = Convert.ToInt32(Request["auHoursCombBoxFrom"].Split(':')[0]);
                groupInfo.AUTimeSettingInfo.EndTime = Convert.ToInt32(Request["auHoursCombBoxTo"].Split(':')[0]);
            }
            else
            {
                groupInfo.AUTimeSettingInfo.ExecuteTimeFlag = false;
                groupInfo.AUTimeSettingInfo.StartTime = 0;
                groupInfo.AUTimeSettingInfo.EndTime = 0;
            }

        }

        /// <summary>
        /// A "selectnetwork" value of "0" clears the network settings to empty strings; any other
        /// value stores the posted gateway and mask exactly as sent.
        /// </summary>
        private void SetNetwork(IGroupInfo groupInfo)
        {
            if (Request["selectnetwork"].Equals("0"))
            {
                groupInfo.Network = false;
                groupInfo.DefaultGateway = String.Empty;
                groupInfo.SubnetMask = String.Empty;
            }
            else
            {
                groupInfo.Network = true;
                groupInfo.DefaultGateway=Request["defaultgateway"];
                groupInfo.SubnetMask=Request["subnetmask"];
            }

        }

    }
}
