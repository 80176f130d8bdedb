/*
 * Serves the add and edit dialogs for scenario groups in two phases. A request without a "submit"
 * value returns JSON describing the dialog: the breadcrumb node path, the current group name when
 * editing, and the parent group name. A request with "submit" performs the change through the
 * session's DPM API. Initialize recognises the plain action names, while Execute recognises only
 * the same names prefixed with "submit_". Each phase builds a Hashtable that is serialized to JSON
 * and written straight to the response.
 */
using System;
using System.Collections;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_Action_ScenarioGroupSettingAction : SSCPage
    {
        /// <summary>
        /// Static, so every request to this page shares one logger instance.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);
            // Initialize and Execute both call action.Equals, so every request must carry an
            // "action" value.
            string action = Request["action"];
            // Any non-empty "submit" value selects the execute phase, not only a particular word.
            if (String.IsNullOrEmpty(Request["submit"]))
            {
                Initialize(action);
            }
            else
            {
                Execute(action);
            }
            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }

        private void Initialize(string action)
        {
            Hashtable serializerData = new Hashtable();
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);
            String parentGroupName = String.Empty;
            // Both add variants build the same breadcrumb; they differ only in the label of its
            // last entry.
            if (action.Equals("addScenarioGroup") || action.Equals("addDirectScenarioGroup"))
            {
                string menuItem = Resources.Messages.MenuItem_AddGroup;
                if ("addDirectScenarioGroup".Equals(action)) {
                    menuItem = Resources.Messages.MenuItem_AddDirectGroup;
                }
                // The void JavaScript link makes the appended label a non-navigable last
                // breadcrumb entry.
                serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], menuItem, "javascript:return void(0);"));
            }
            else if (action.Equals("editScenarioGroup"))
            {
                string groupName = Request["groupName"];
                // Without "from", the breadcrumb is built from the node id alone; with it, the
                // group name is appended as a non-navigable entry.
                if (String.IsNullOrEmpty(Request["from"]))
                {
                    serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                }
                else {
                    serializerData.Add("nodepath", DPMUtility.GetNodepath(Request["id"], groupName, "javascript:return void(0);"));
                }
                serializerData.Add("groupName", groupName);
            }
            // Defaults to an empty string so the "parentGroupName" key is always present, even for
            // actions that match neither branch above.
            if (!String.IsNullOrEmpty(Request["parentName"])) {
                parentGroupName = Request["parentName"];
            }
            serializerData.Add("parentGroupName", parentGroupName);
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
        }

        private void Execute(string action)
        {
            logger.DebugFormat("Enter : {0}.Execute", GetType().Name);
            Hashtable serializerData = new Hashtable();
            // Neither branch adds fields here, so the execute response is always an empty JSON
            // object; an exception from the API call leaves Page_Load before anything is written.
            if (action.Equals("submit_editScenarioGroup"))
            {
                UpdateGroup(serializerData);
            }
            else if (action.Equals("submit_addScenarioGroup") || action.Equals("submit_addDirectScenarioGroup"))
            {
                AddGroup();
            }
            Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0}.Execute", GetType().Name);
        }

        private void AddGroup()
        {
            logger.DebugFormat("Enter : {0}.AddGroup", GetType().Name);
            // The "parentGroup" request value is converted to a resource id before it reaches the
            // API.
            string parentGroupId = DPMUtility.GetObjectResourceId(Request["parentGroup"]);
            // Only the id "00000002" is rewritten, and it is sent as "0"; every other parent id
            // passes through unchanged.
            if ("00000002".Equals(parentGroupId))
            {
                parentGroupId = "0";
            }
            DpmAPIManager.GetAPI(Session.SessionID).Resource.AddScenarioGroup(Request["groupName"], parentGroupId);
            logger.DebugFormat("Exit : {0}.AddGroup", GetType().Name);
        }

        private void UpdateGroup(Hashtable serializerData)
        {
            logger.DebugFormat("Enter : {0}.UpdateGroup", GetType().Name);
            // The group is identified by the "id" value, and its new name comes from "groupName".
            String groupId = DPMUtility.GetObjectResourceId(Request["id"]);
            DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateScenarioGroup(groupId, Request["groupName"]);
            logger.DebugFormat("Exit : {0}.UpdateGroup", GetType().Name);
        }

        /// <summary>
        /// Hides the base Profile with a typed view of Context.Profile; the cast throws
        /// InvalidCastException if the profile is of another type.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
