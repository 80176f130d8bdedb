/*
 * Builds the tree node for a computer group. The node id combines the ID of the session's active
 * DPM server with the group id and the ComputerGroup node type. The count shows direct and total
 * computers, and the icon comes from the resource DPMTreeUtil finds for the group object. Anything
 * that is not an IGroupInfo yields an empty node, not null.
 */
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// ResourceComputerGroup节点制作。
    /// </summary>
    public class ResourceComputerGroupNodeMaker : WebConsole.Common.Plugins.DefaultTreeNodeMaker
    {
        /// <summary>
        /// 制作本插件节点名称的TreeNode
        /// </summary>
        /// <param name="obj">obj类型为IGroupInfo</param>
        /// <returns></returns>
        public override SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode node = new SSCTreeNode();
            IGroupInfo compInfo = obj as IGroupInfo;
            if (compInfo != null)
            {
                // The active server is taken from the API object held for the current session ID,
                // so a current HttpContext with a session is required.
                IDpmManagerInfo activeManager = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).ActiveDpmServer;
                node.id = DPMUtility.CreateTreeNodeId(activeManager.ID, compInfo.Id, TreeNodeType.ComputerGroup);
                node.nameText = compInfo.Name;
                // Direct count comes first, then all computers, e.g. 3 direct and 10 in total
                // gives "3/10".
                node.itemCount = string.Format("{0}/{1}", compInfo.DirectCMPCount, compInfo.AllCMPCount);
                node.Value = compInfo;
                ITreeNodeResource cr = DPMTreeUtil.GetTreeResource(viewType, obj);
                if (cr.TreeIcons.ContainsKey("Normal"))
                {
                    node.icon = cr.TreeIcons["Normal"];
                }
            }
            return node;
        }
    }
}
