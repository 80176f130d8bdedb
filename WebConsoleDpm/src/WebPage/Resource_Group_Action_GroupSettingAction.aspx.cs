/*
 * Backs the add-group and edit-group form. Without a submit parameter, Initialize writes JSON used
 * to fill the form. For "editgroup" it loads the group named by the Base64 GroupName parameter.
 * For "addgroup" and "adddirectgroup" it treats that name as the parent and copies the parent's
 * network and auto-update settings, or the global auto-update setting when the parent name is
 * empty. With submit present, AddGroup or UpdateGroup builds a new GroupInfo from the posted
 * fields through SetNetwork and SetAuOption and passes it to the API. UpdateGroup writes JSON only
 * when called from the group detail edit view.
 */
using System;
using System.Collections;
using System.Web.SessionState;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Group設定Action (/Resource/Group/Action/GroupSettingAction)
    /// </summary>
    public class Resource_Group_Action_GroupSettingAction : SSCPage, IRequiresSessionState
    {
        // ProfileCommon プロパティ宣言
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
        // global_asax プロパティ宣言
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #region メソッド

        /// <summary>
        /// ページがロードされた時に呼ばれるイベント
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            string action = Request["action"];

            // Any non-empty submit value counts as a submission, not just "true".
            if (string.IsNullOrEmpty(Request["submit"]))
            {
                Initialize(action);
            }
            else
            {
                switch (action)
                {
                    // Both add actions take the same path; they differ only in the title chosen in
                    // Initialize.
                    case "submit_addgroup":
                    case "submit_adddirectgroup":
                        AddGroup();
                        break;

                    case "submit_editgroup":
                        UpdateGroup();
                        break;

                    default:
                        logger.Warn("Request[\"action\"] is error.");
                        break;
                }

                logger.DebugFormat("Page_Load.Request[\"submit\"] = {0}", Request["submit"]);
            }

            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// 画面のイニシャライズ処理を行います
        /// </summary>
        private void Initialize(string action)
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            Hashtable hash = new Hashtable();

            // GroupName arrives Base64-encoded and is decoded first; it names the group being
            // edited for "editgroup" and the parent group for the add actions.
            string targetObjectId = DPMUtility.GetStringByBase64Code(Request["GroupName"]);

            // 編集
            if (action.Equals("editgroup"))
            {
                IGroupInfo groupinfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(targetObjectId);

                hash.Add("parentGroupName", groupinfo.ParentGroupName);
                hash.Add("wl_groupname", groupinfo.Name);
                hash.Add("wl_network", groupinfo.Network);

                // Gateway and subnet mask keys are added only for groups with a network, so the
                // JSON omits them otherwise.
                if (groupinfo.Network)
                {
                    hash.Add("defaultgateway", groupinfo.DefaultGateway);
                    hash.Add("subnetmask", groupinfo.SubnetMask);
                }

                // InitAuOption adds the group's auto-update time settings to the same hashtable.
                GroupUtility.InitAuOption(groupinfo.AUTimeSettingInfo, hash);

                string objectId;
                TreeNodeID id = new TreeNodeID(Request["id"]);

                // If the request id already points to a computer group node it is reused;
                // otherwise a computer group node id is built from the manager node id and the
                // decoded group name, so the node path ends at the edited group.
                if (TreeNodeType.ComputerGroup == id.NodeType)
                {
                    objectId = Request["id"];
                }
                else
                {
                    TreeNodeType nodeType = TreeNodeType.ComputerGroup;
                    string managerTreeNodeId = DPMUtility.GetManagerTreeNodeId(Request["id"]);

                    objectId = DPMUtility.CreateTreeNodeId(managerTreeNodeId, targetObjectId, nodeType);
                }
                hash.Add("nodepath", DPMUtility.GetNodepath(objectId));
            }
            // 追加
            else if (action.Equals("addgroup") || action.Equals("adddirectgroup"))
            {
                string memo = string.Empty;
                if (action.Equals("adddirectgroup"))
                {
                    memo = Resources.Messages.MenuItem_AddDirectGroup;
                }
                else
                {
                    memo = Resources.Message.DPM.Global.Title_AddGroup;
                }
                // The node path ends with the chosen title as its last entry, with a link target
                // that does nothing when followed.
                hash.Add("nodepath", DPMUtility.GetNodepath(Request["id"], memo, "javascript:return void(0);"));

                // An empty value here means the new group is created under the root.
                hash.Add("parentGroupName", targetObjectId);

                AutoUpdateTimeSetting setting;

                // ルートグループ以下の子グループの場合
                // (deviceManagOptionの設定を表示する)
                if (string.IsNullOrEmpty(targetObjectId))
                {
                    // The root case takes the global auto-update setting and adds no network keys,
                    // so the form starts without gateway or subnet values.
                    setting = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.AUOption.AuTimeSetting;
                }
                else
                {
                    // 親グループのオプション設定を表示します
                    IGroupInfo groupinfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetGroup(targetObjectId);
                    setting = groupinfo.AUTimeSettingInfo;

                    hash.Add("wl_network", groupinfo.Network);
                    if (groupinfo.Network)
                    {
                        hash.Add("defaultgateway", groupinfo.DefaultGateway);
                        hash.Add("subnetmask", groupinfo.SubnetMask);
                    }
                }
                GroupUtility.InitAuOption(setting, hash);
            }

            // An action other than the three handled leaves the hashtable empty, and that empty
            // table is still serialized and written.
            Response.Write(JsonSerializer.Instance.ToJson(hash));

            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        /// <summary>
        /// グループを追加します。
        /// </summary>
        private void AddGroup()
        {
            logger.DebugFormat("Enter : {0}.AddGroup", this.GetType().Name);

            // SetAuOption writes into groupinfo.AUTimeSettingInfo, so it relies on a new GroupInfo
            // already providing that object.
            IGroupInfo groupinfo = new GroupInfo();

            // The posted field names (parentgroupname, wl_generalgroupname) differ from the keys
            // Initialize writes (parentGroupName, wl_groupname).
            groupinfo.ParentGroupName = Request["parentgroupname"];
            groupinfo.Name = Request["wl_generalgroupname"];

            this.SetNetwork(groupinfo);
            this.SetAuOption(groupinfo);

            DpmAPIManager.GetAPI(Session.SessionID).Resource.AddGroupData(groupinfo);

            logger.DebugFormat("Exit : {0}.AddGroup", this.GetType().Name);
        }

        /// <summary>
        /// グループを更新します
        /// </summary>
        private void UpdateGroup()
        {
            logger.DebugFormat("Enter : {0}.UpdateGroup", this.GetType().Name);

            Hashtable hash = new Hashtable();
            // oldGroup identifies the existing group, so the name posted in wl_generalgroupname
            // may differ from it and rename the group.
            string oldGroup = DPMUtility.GetStringByBase64Code(Request["oldGroup"]);

            IGroupInfo groupinfo = new GroupInfo();

            groupinfo.ParentGroupName = Request["parentgroupname"];
            groupinfo.Name = Request["wl_generalgroupname"];

            this.SetAuOption(groupinfo);

            this.SetNetwork(groupinfo);

            // Convert.ToBoolean returns false for a missing parameter, so the reflect value stays
            // 0 unless the matching "...ReflectAllowed" flag is "true"; a value other than true or
            // false makes it throw FormatException.
            ReflectSign networkReflect = 0;
            if (Convert.ToBoolean(Request["networkReflectAllowed"]))
            {
                // reflect
                networkReflect = (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["networkReflect"]);
            }

            ReflectSign AUReflect = 0;
            if (Convert.ToBoolean(Request["autoUpdateReflectAllowed"]))
            {
                // reflect
                AUReflect = (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["AUReflect"]);
            }

            // 編集
            DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateGroup(oldGroup, groupinfo, networkReflect, AUReflect);

            // 編集画面上から呼ばれた場合
            TreeNodeID id = new TreeNodeID(Request["id"]);
            // Both conditions are needed. The tree node id's ResourceID is then replaced with the
            // new name, so a renamed group is reported under its new node id; in every other case
            // UpdateGroup writes no response body.
            if (TreeNodeType.ComputerGroup == id.NodeType
                && Request["GroupDetailEdit"] == "true")
            {
                id.ResourceID = groupinfo.Name;
                hash.Add("newGroupTreeNode", id.ToString());

                Response.Write(JsonSerializer.Instance.ToJson(hash));
            }

            logger.DebugFormat("Exit : {0}.UpdateGroup", this.GetType().Name);
        }

        /// <summary>
        /// Copies the auto-update fields from the form into the group's AUTimeSettingInfo. The mode
        /// is always taken from autoUpdateCombBox. The remaining fields are read from the form only
        /// when that raw value differs from the string form of default(AuMode); otherwise a fixed
        /// set of values is stored.
        /// </summary>
        private void SetAuOption(IGroupInfo groupInfo)
        {
            // devicemanag setting
            string auMode = Request["autoUpdateCombBox"];
            
            groupInfo.AUTimeSettingInfo.AuMode = (AuMode)CommonUtility.ConvertStringToEnum(typeof(AuMode), 
                                                                                            auMode);

            if (auMode != CommonUtility.ConvertEnumTypeToString(default(AuMode)))
            {
                string auWeekDayCombBox = Request["autoUpdateTimeCombBox"];
                groupInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(auWeekDayCombBox);

                // この処理は、CUIのaddgroup処理とうまくバインドできるように作成したものです
                if (!string.IsNullOrEmpty(auWeekDayCombBox)
                    && !string.IsNullOrEmpty(Request["auHoursCombBox"]))
                {
                    // Only the part before the first colon is used. For example, "13:00" gives
                    // Time 13. When either the weekday or the hours field is empty, Time is left
                    // as GroupInfo initialised it.
                    groupInfo.AUTimeSettingInfo.Time = Convert.ToInt32(Request["auHoursCombBox"].Split(':')[0]);
                }
                groupInfo.AUTimeSettingInfo.SetupMode = (AuSetupMode)CommonUtility.ConvertStringToEnum(  typeof(AuSetupMode), 
                                                                                                          Request["auApplayTimingCombBox"]);
                // Convert.ToInt32 turns a missing value into 0, while a non-numeric value throws.
                groupInfo.AUTimeSettingInfo.RetryCount = Convert.ToInt32(Request["auRetryCountCombBox"]);

                string AURetryIntervalCombBox = Request["auRetryIntervalCombBox"];
                // An empty retry interval leaves InternalTime unchanged, not set to 0.
                if (!string.IsNullOrEmpty(AURetryIntervalCombBox))
                {
                    groupInfo.AUTimeSettingInfo.InternalTime = Convert.ToInt32(AURetryIntervalCombBox);
                }
            }
            else
            {
                // default setting is none.
                groupInfo.AUTimeSettingInfo.WeekDay = AutoUpdateUtility.SetWeekDay(string.Empty);
                // With the default mode, the fixed values are Time 0, SetupMode 2, RetryCount 1
                // and InternalTime 5, whatever the form posted.
                groupInfo.AUTimeSettingInfo.Time = 0;
                groupInfo.AUTimeSettingInfo.SetupMode = (AuSetupMode)2;
                groupInfo.AUTimeSettingInfo.RetryCount = 1;
                groupInfo.AUTimeSettingInfo.InternalTime = 5;
            }
        }

        private void SetNetwork(IGroupInfo groupInfo)
        {
            // Only the exact string "0" means no network, and then gateway and mask are cleared to
            // empty strings; any other value turns the network on and takes both from the request.
            if (Request["selectnetwork"].Equals("0"))
            {
                groupInfo.Network = false;
                groupInfo.DefaultGateway = string.Empty;
                groupInfo.SubnetMask = string.Empty;
            }
            else
            {
                groupInfo.Network = true;

                groupInfo.DefaultGateway = Request["defaultgateway"];
                groupInfo.SubnetMask = Request["subnetmask"];
            }
        }

        #endregion

        #region 変数

        /// <summary>
        /// ログオブジェクト
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;

        #endregion
    }
}
