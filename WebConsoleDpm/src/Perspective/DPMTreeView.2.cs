/*
 * Finds a node by id in the tree model kept under the "TreeModel" key and returns the chain of
 * nodes from the tree's root down to that node.
 */
using System;
using System.Collections.Generic;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// DPM项目的TreeView类
    /// </summary>
    public class DPMTreeView : DefaultTreeView
    {
        /// <summary>
        /// 输入树节点ID，返回树节点到根节点的路径数组，从根节点到输入的第一个节点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SSCTreeNode[] GetTreeNodePath(string id)
        {
            List<SSCTreeNode> resultList = new List<SSCTreeNode>();
            // A missing entry, or one that is not an SSCTree, gives null.
            SSCTree treeModel = this["TreeModel"] as SSCTree;
            if (treeModel != null)
            {
                SSCTreeNode node = treeModel.GetTreeNodeById(id);
                if (node != null)
                {
                    SSCTreeNode pNode = node;
                    // Follows Parent links upward, adding the found node first: for C under B
                    // under A this collects [C, B, A].
                    do
                    {
                        resultList.Add(pNode);
                        pNode = pNode.Parent;
                    }
                    while (pNode != null);

                    // Reversing gives [A, B, C], root first and the requested node last.
                    resultList.Reverse();

                    return resultList.ToArray();
                }
            }
            // Null, not an empty array, when the model or the id is not found, so callers must
            // check.
            return null;
        }
    }
}
