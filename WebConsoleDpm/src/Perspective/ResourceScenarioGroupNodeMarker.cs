/*
 * Builds the resource tree node for a scenario group. The id combines the session's active server
 * with the group id, the label is the group name, the count reads direct over total scenarios, and
 * the icon is the tree resource's "Normal" entry.
 */
using System.Web;
using Caltetix.Dpm.Model;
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
            SSCTreeNode node = new SSCTreeNode();
            IScenarioGroupInfo groupInfo = obj as IScenarioGroupInfo;
            // Any other object yields an empty node, not null.
            if (groupInfo != null)
            {{
                // Needs HttpContext.Current with a session; the server is looked up by session id.
                IDpmManagerInfo duServerInfo = Caltetix.Dpm.DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer;                
                node.id = DPMUtility.CreateTreeNodeId(duServerInfo.ID, groupInfo.GroupId, TreeNodeType.ScenarioGroup);
                node.nameText = groupInfo.GroupName;
                // Example: DirectScenarioCount 3 and ScenarioCount 10 display as "3/10".
                node.itemCount = string.Format("{0}/{1}",groupInfo.DirectScenarioCount, groupInfo.ScenarioCount);
                node.Value = groupInfo;
                ITreeNodeResource treeResource = DPMTreeUtil.GetTreeResource(viewType, obj);
                // Without a Normal entry the icon stays unset.
                if (treeResource.TreeIcons.ContainsKey("Normal"))
                {
                    node.icon = treeResource.TreeIcons["Normal"];
                }                
            }}
            return node;
        }
    }
}
