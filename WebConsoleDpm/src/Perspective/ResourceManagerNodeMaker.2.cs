/*
 * Builds the tree node for a DPM manager server, using the server's own ID as the node ID and
 * handing its label to a SetResourceManagerNodeNameText object instead of setting nameText. Any
 * other object gets an empty node.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Model.Helper;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Resources;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Perspective
{
    public class ResourceManagerNodeMaker : DefaultTreeNodeMaker
    {
        public override SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode sscTreeNode = new SSCTreeNode();

            IDpmManagerInfo serverInfo = obj as IDpmManagerInfo;

            if (serverInfo != null)
            {
                ITreeNodeResource resource = DPMTreeUtil.GetTreeResource(viewType, obj);
                sscTreeNode.id = serverInfo.ID;
                sscTreeNode.SetNodeText = new SetResourceManagerNodeNameText();
                sscTreeNode.Value = serverInfo;
                // The icon stays unset unless the resource has a "Normal" entry.
                if (resource.TreeIcons.ContainsKey("Normal"))
                    sscTreeNode.icon = resource.TreeIcons["Normal"];
            }
            return sscTreeNode;
        }
    }
}
