/*
 * Serves the add and edit dialog for scenario groups: without a "submit" value the page returns
 * the dialog's initial JSON, otherwise it runs the change and returns a result JSON. Setup actions
 * are named "addScenarioGroup", "addDirectScenarioGroup" and "editScenarioGroup", while the submit
 * step expects the same names with a "submit_" prefix. Group names from "groupID" and
 * "parentGroupID" are base64-decoded during setup, but the submit step uses "groupName",
 * "groupName_old" and "parentGroup" as sent.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltetix.Dpm;
using Caltetix.Dpm.DpmWebService;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Scenario_Action_ScenarioGroupSettingAction : WebConsole.Dpm.Util.SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }    

        private static readonly log4net.ILog logger = DpmLog.WebConsole;      

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);
            
            string action = Request["action"];
            // An absent or empty "submit" value selects the setup step; any other value selects
            // the change step.
            if (string.IsNullOrEmpty(Request["submit"]))
            {
                Initialize(action);
            }
            else
            {
                Execute(action);
            }
            logger.InfoFormat("Exit : {0}.Page_Load",GetType().Name);
        }

        /// <summary>
        /// シナリオグループ設定画面の初期化を行う関数
        /// </summary> 
        private void Initialize(string action)
        {
            Hashtable serializerData = new Hashtable();
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);
            
            string parentResourceName = string.Empty;
            // action must not be null here, since Equals is called on it directly.
            if (action.Equals("addScenarioGroup") || action.Equals("addDirectScenarioGroup"))
            {
                string newText = Resources.Messages.MenuItem_AddGroup;
                if ("addDirectScenarioGroup".Equals(action))
                {
                    newText = Resources.Messages.MenuItem_AddDirectGroup;
                }
                // The add node path ends with the menu label for a normal or a direct add and
                // carries a no-op javascript link.
                serializerData.Add("nodepath", WebConsole.Dpm.Util.DPMUtility.GetNodepath(Request["id"], newText, "javascript:return void(0);"));
            }
            else if (action.Equals("editScenarioGroup"))
            {
                string groupName = WebConsole.Dpm.Util.DPMUtility.GetStringByBase64Code(Request["groupID"]);
                // Without "from" the node path comes from id alone; with it, the decoded group
                // name is appended as a no-op link.
                if (string.IsNullOrEmpty(Request["from"]))
                {
                    serializerData.Add("nodepath", WebConsole.Dpm.Util.DPMUtility.GetNodepath(Request["id"]));
                }
                else
                {
                    serializerData.Add("nodepath", WebConsole.Dpm.Util.DPMUtility.GetNodepath(Request["id"], groupName, "javascript:return void(0);"));
                }
                serializerData.Add("groupName", groupName);
            }
            // "parentGroupName" is always sent, as an empty string when no parent group is given.
            if(!string.IsNullOrEmpty(Request["parentGroupID"]))
            {
                parentResourceName = WebConsole.Dpm.Util.DPMUtility.GetStringByBase64Code(Request["parentGroupID"]);
            }
            serializerData.Add("parentGroupName", parentResourceName);
            this.Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
        }

        /// <summary>
        /// シナリオグループ設定の実行を処理する関数
        /// </summary> 
        private void Execute(string action)
        {
            logger.DebugFormat("Enter : {0}.Execute", GetType().Name);
            Hashtable serializerData = new Hashtable();
            // An action matching neither branch still writes an empty JSON object.
            if (action.Equals("submit_editScenarioGroup"))
            {
                UpdateGroup(serializerData);
            }
            else if (action.Equals("submit_addScenarioGroup")  || action.Equals("submit_addDirectScenarioGroup"))
            {
                AddGroup();
            }

            this.Response.Write(JsonSerializer.Instance.ToJson(serializerData));
            logger.DebugFormat("Exit : {0}.Execute", GetType().Name);
        }

        /// <summary>
        /// シナリオグループ追加
        /// </summary>
        private void AddGroup()
        {
            logger.DebugFormat("Enter : {0}.AddGroup", GetType().Name);
            // Both names are passed as received, with no base64 decoding.
            DpmAPIManager.GetAPI(Session.SessionID).Resource.AddScenarioGroup(Request["groupName"],Request["parentGroup"]);
            logger.DebugFormat("Exit : {0}.AddGroup", GetType().Name);
        }

        /// <summary>
        /// シナリオグループ更新
        /// </summary>
        /// <param name="serializerData">返却用シナリオ情報</param>        
        private void UpdateGroup(Hashtable serializerData)
        {
            logger.DebugFormat("Enter : {0}.UpdateGroup", GetType().Name);
            // Renames the group from groupName_old to groupName before the node ID is rebuilt.
            DpmAPIManager.GetAPI(Session.SessionID).Resource.UpdateScenarioGroup(Request["groupName_old"], Request["groupName"]);
            WebConsole.Dpm.Business.TreeNodeID nodeId = new WebConsole.Dpm.Business.TreeNodeID(Request["id"]);
            // Only without "from" is the tree node ID rebuilt with the new group name and returned
            // as "newGroupName"; otherwise the result JSON stays empty.
            if (string.IsNullOrEmpty(Request["from"]))
            {
                nodeId.ResourceID = Request["groupName"];
                serializerData.Add("newGroupName", nodeId.ToString());
            }        
            logger.DebugFormat("Exit : {0}.UpdateGroup", GetType().Name);
        }
    }
}
