/*
 * Builds tree nodes for DPM views by dispatching on the object given. DPMTreeUtil turns a
 * TreeNodeItem into a node directly. Any other object has its tree node resource looked up, and
 * that resource's own NodeMaker builds the node when it has one. Without a NodeMaker, a bare node
 * is made that carries only the icon and the object itself. A missing resource gives null on
 * either path.
 */
using System;

using WebConsole.Common.Serialize;
using WebConsole.Common.Plugins;

using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// Contains SSC Tree Maker
    /// </summary>
    public class DPMTreeNodeMaker : DefaultTreeNodeMaker
    {
        /// <summary>
        /// Create SSC Tree Node
        /// </summary>
        /// <param name="viewType">Type of tree node resource</param>
        /// <param name="obj">TreeNodeItem | Target Object</param>
        /// <returns></returns>
        public override SSCTreeNode CreateTreeNode(object viewType, object obj)
        {
            SSCTreeNode treeNode = null;
            TreeNodeItem treeNodeItem = obj as TreeNodeItem;
            if (treeNodeItem != null)
            {
                treeNode = DPMTreeUtil.CreateTreeNodeByTreeNodeItem(viewType, treeNodeItem);
            }
            else
            {
                treeNode = CreateTreeNodeByTargetObject(viewType, obj);
            }
            return treeNode;
        }

        /// <summary>
        /// Create SSC Tree Node By Target Object
        /// </summary>
        /// <param name="viewType">Type of tree node resource</param>
        /// <param name="obj">Target Object</param>
        /// <returns></returns>
        private SSCTreeNode CreateTreeNodeByTargetObject(object viewType, object obj)
        {
            SSCTreeNode treeNode = null;
            ITreeNodeResource treeNodeResource = DPMTreeUtil.GetTreeResource(viewType, obj);

            if (treeNodeResource != null)
            {
                ITreeNodeMaker treeNodeMaker = treeNodeResource.NodeMaker;
                // The default node sets no id, name text or item count, only the "Normal" icon if
                // present and Value.
                if (null == treeNodeMaker)
                {
                    // Default treeNodeMaker
                    treeNode = new SSCTreeNode();
                    if (treeNodeResource.TreeIcons.ContainsKey("Normal"))
                    {
                        treeNode.icon = treeNodeResource.TreeIcons["Normal"];
                    }
                    treeNode.Value = obj;
                }
                else
                {
                    // The resource's maker receives the same viewType and obj, so it can look up
                    // the resource again itself.
                    treeNode = treeNodeMaker.CreateTreeNode(viewType, obj);
                }
            }
            return treeNode;
        }
    }
}
