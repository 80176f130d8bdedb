/*
 * Serves the computer-group list as JSON. Page_Load first acts on the "action" value: "show" adds
 * the page's menus, "deletegroup" deletes the selection, and "refresh" echoes the id. It then
 * always rebuilds the group table, so the browser sees the list as it stands after any deletion.
 * The list holds the direct groups of "0" plus, when new computers exist, an extra entry with id
 * "00000011"; DeleteSelectedGroups recognises that same id and sends it to a separate delete call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.SessionState;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// class Resource_Group_Action_GroupListAction.
    /// </summary>
    public class Resource_Group_Action_GroupListAction : SSCPage, IRequiresSessionState
    {

        /// <summary>
        /// Static logger for entry, exit and warning traces.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;


        /// <summary>
        /// Typed view of the request's profile; the cast throws if Context.Profile is of another
        /// type.
        /// </summary>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon) Context.Profile;
            }
        }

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

            Hashtable param = new Hashtable();
            switch (Request["action"])
            {
                case "show":
                    param.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                    param.Add("groupDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("groupDisplayCountCombBox"));
                    // The three menus come from the same configuration section under different
                    // names, each filtered by the current license.
                    SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "GroupList", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    param.Add("ResourceMenu", resourceMenu);

                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "GroupList", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    param.Add("ConfigurationMenu", configurationMenu);

                    SSCMenu combboxMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "GroupList", "GroupPopMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    param.Add("groupActionComboBox", combboxMenu);

                    break;
                // Adds nothing of its own; the list below is simply rebuilt.
                case "getdelerrorgroups":
                    break;
                // Deleting runs before the list is read, so the returned table no longer holds the
                // removed groups.
                case "deletegroup" :
                    DeleteSelectedGroups();
                    break;
                case "refresh":
                    param.Add("Id", Request["id"]);
                    break;
                // An unknown action returns at once, so no table is built or written.
                default :
                    logger.Warn("Request[\"action\"] is error.");
                    logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
                    return;
            }
            IList<IGroupInfo> allGroupList = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGrpOfCMPGrp("0");
            int newCMPCount = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount();
            // The new-computer entry appears only when at least one new computer is counted, and
            // its DirectCMPCount carries that count.
            if (newCMPCount > 0)
            {
                IGroupInfo newCMPGroupInfo = new NewCMPGroupInfo();
                newCMPGroupInfo.Name = Resources.Messages.TreeNode_Resource_NewComputerGroup;
                newCMPGroupInfo.Id = "00000011";
                newCMPGroupInfo.DirectCMPCount = newCMPCount;
                allGroupList.Add(newCMPGroupInfo);
            }

            /* create grouplist table */
            TableParameters tableParameters = new TableParameters("grouplisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
            // The table uses the row limit and page taken from the TableParameters above, and is
            // then sorted by its column and direction.
            SSCTableView tableView = GroupUtility.InitGroupListTable(Request["id"], allGroupList, tableParameters.MaxRows, tableParameters.CurrentPage);
            tableView.tableModel.Sort(tableParameters.SortColumn, tableParameters.IsAsc);
            param.Add("grouplisttable", tableView);
            // The same view is also passed to SaveDetailTableView under the name used as its JSON
            // key.
            CommonUtility.SaveDetailTableView(tableView, "grouplisttable");

            Response.Write(JsonSerializer.Instance.ToJson(param));
            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }


        #region method to Delete Group
        /// <summary>
        /// Deletes the groups listed in the comma-separated "selected" parameter.
        /// </summary>
        private void DeleteSelectedGroups()
        {
            logger.DebugFormat("Enter : {0}.DeleteSelectedGroups", GetType().Name);
            string[] selectedIds = Request["selected"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            IList<String> groupIdList = selectedIds.ToList<String>();
            bool DelNewCMP = false;
            if (selectedIds.Length <= 0)
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // The "00000011" id belongs to the new-computer entry that Page_Load adds; it is taken
            // out of the list and cleared through DeleteNewComputerGroup instead.
            if (groupIdList.Contains("00000011"))
            {
                groupIdList.Remove("00000011");
                DelNewCMP = true;
            }

            // DeleteGroup is skipped when the new-computer entry was the only selection; any
            // remaining groups are deleted in Forced mode.
            if (groupIdList.Count > 0)
            {
                DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteGroup(groupIdList, OperateMode.Forced);
            }

            if (DelNewCMP)
            {
                DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteNewComputerGroup();
            }
            
            logger.DebugFormat("Exit : {0}.DeleteSelectedGroups", GetType().Name);
        }
        #endregion

        #region method to create Nodepath

        /// <summary>
        /// Returns the breadcrumb menu for the given object id from GetNodepath, logging entry and
        /// exit.
        /// </summary>
        private SSCMenu InitNodepath(String targetObjectId)
        {
            logger.DebugFormat("Enter : {0}.InitNodepath", GetType().Name);

            SSCMenu nodePath = DPMUtility.GetNodepath(targetObjectId);

            logger.DebugFormat("Exit : {0}.InitNodepath", GetType().Name);
            return nodePath;
        }

        #endregion
    }
}
