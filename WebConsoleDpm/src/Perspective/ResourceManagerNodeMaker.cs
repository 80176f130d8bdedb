/*
 * Turns an object returned by the server-side tree APIs into an SSCTreeNode for the
 * resource-manager view. Only IDpmManagerInfo objects are filled in: the node takes the manager's
 * ID, the object itself as its value, a SetResourceManagerNodeNameText for its label, and the
 * Normal icon from the resource that DPMTreeUtil finds for the view type. Any other object yields
 * a blank node.
 */
using System.Linq;
using Caltetix.Dpm.Model;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// The resource management node maker 
    /// </summary>
    public class ResourceManagerNodeMaker : DefaultTreeNodeMaker
    {
        /// <summary>
        /// Creates the tree node using type (viewType on the server side.)
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        /// <param name="obj">The tree node object returned from server side APIs.</param>
        /// <returns>The tree node.</returns>
        public override SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode node = new SSCTreeNode();
            var manager = obj as IDpmManagerInfo;
            if (manager != null)
            {
                var resource = DPMTreeUtil.GetTreeResource(viewType, obj);
                node.id = manager.ID;
// ReSharper disable RedundantNameQualifier
                node.SetNodeText = new SetResourceManagerNodeNameText();
// ReSharper restore RedundantNameQualifier
                node.Value = manager;
                // If the resource has no Normal icon, the node's icon is left unset.
                if (resource.TreeIcons.ContainsKey("Normal"))
                {
                    node.icon = resource.TreeIcons["Normal"];
                }
            }
            return node;
        }
    }
}
