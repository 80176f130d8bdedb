/*
 * Finds the chain of nodes from a tree's root down to a given node. GetTreeNodePath reads the
 * SSCTree stored under "TreeModel", looks up the node by ID, then follows Parent links up to the
 * root. The list is reversed so index 0 is the root and the last entry is the node asked for. It
 * returns null when no tree model is stored or the ID is not found.
 */
using System;
using System.Collections.Generic;
using System.Web;



using log4net;
using WebConsole.Common;
using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// Tree view that resolves the path of a node.
    /// </summary>
    public class DPMTreeView:DefaultTreeView
    {
        public SSCTreeNode[] GetTreeNodePath(string id) 
        {
            List<SSCTreeNode> nodeList = new List<SSCTreeNode>();
            SSCTree treeModel = this["TreeModel"] as SSCTree;
            if (treeModel != null) 
            {
                SSCTreeNode currentNode = treeModel.GetTreeNodeById(id);
                if (currentNode != null) 
                {
                    SSCTreeNode tempNode = currentNode;
                    do 
                    {
                        // The node itself is added first, so the path always includes it even when
                        // it has no parent.
                        nodeList.Add(tempNode);
                        tempNode = tempNode.Parent;
                    }
                    while (tempNode != null);

                    nodeList.Reverse();
                    return nodeList.ToArray();
                }
            }
            return null;
        }

    }
}
