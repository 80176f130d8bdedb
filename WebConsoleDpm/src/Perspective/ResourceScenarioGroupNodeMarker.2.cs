/*
 * Builds the tree node for a scenario group the same way computer groups are built. The ID joins
 * the active DPM server ID from the current session with the group name, and the node's value
 * keeps the group object. Objects that are not IScenarioGroupInfo get an empty node.
 */
using System.Web;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Service;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Perspective
{
    public class ResourceScenarioGroupNodeMarker : DefaultTreeNodeMaker
    {
        public override SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode sscTreeNode = new SSCTreeNode();

            IScenarioGroupInfo scenarioGroup = obj as IScenarioGroupInfo;

            if (scenarioGroup != null)
            {
                // Requires HttpContext.Current with a session, because the active server is read
                // from the API for that session ID.
                IDpmManagerInfo managerInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer;
                sscTreeNode.id = DPMUtility.CreateTreeNodeId(managerInfo.ID, scenarioGroup.GroupName, TreeNodeType.ScenarioGroup);
                sscTreeNode.nameText = scenarioGroup.GroupName;
                sscTreeNode.itemCount = string.Format("{0}/{1}", scenarioGroup.DirectScenarioCount, scenarioGroup.ScenarioCount);
                sscTreeNode.Value = scenarioGroup;
                ITreeNodeResource resource = DPMTreeUtil.GetTreeResource(viewType, obj);
                if (resource.TreeIcons.ContainsKey("Normal"))
                    sscTreeNode.icon = resource.TreeIcons["Normal"];
            }

            return sscTreeNode;
        }
    }
}
