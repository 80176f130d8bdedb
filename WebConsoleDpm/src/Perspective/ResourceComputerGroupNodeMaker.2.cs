/*
 * Builds the tree node for a computer group. Its ID combines the session's active DPM server ID
 * with the group name, its count shows direct and total computers, and its icon comes from the
 * tree resource. An object that is not an IGroupInfo gets an empty node.
 */
using Caltetix.Dpm.Model;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using System.Web;
using Caltetix.Dpm;

namespace WebConsole.Dpm.Perspective
{
    public class ResourceComputerGroupNodeMaker : DefaultTreeNodeMaker
    {
        public override SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode sscTreeNode = new SSCTreeNode();

            IGroupInfo compGroup = obj as IGroupInfo;

            if (compGroup != null)
            {
                IDpmManagerInfo managerInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).ActiveDpmServer;
                sscTreeNode.id = DPMUtility.CreateTreeNodeId(managerInfo.ID, compGroup.Name, TreeNodeType.ComputerGroup);
                sscTreeNode.nameText = compGroup.Name;
                // A group with 3 direct and 10 total computers shows "3/10".
                sscTreeNode.itemCount = string.Format("{0}/{1}", compGroup.DirectCMPCount, compGroup.AllCMPCount);
                sscTreeNode.Value = compGroup;

                ITreeNodeResource resource = DPMTreeUtil.GetTreeResource(viewType, obj);
                if (resource.TreeIcons.ContainsKey("Normal"))
                    sscTreeNode.icon = resource.TreeIcons["Normal"];
            }

            return sscTreeNode;
        }
    }
}
