/*
 * Builds the DPM console's tree of SSCTreeNode objects under a given root from one of several
 * sources: the Director's child lookup by value, a flat array of TreeNodeItem records linked by
 * parentId from a TreeManager, or ready-made TreeNode hierarchies of computer groups or scenario
 * groups. Each path walks depth-first, asks NodeMaker to turn each data object into a node,
 * attaches it to its parent and then descends into it. The flat-item path keeps the enumerated
 * items in a field that the child lookup reads, so that lookup only finds anything after
 * CreateTreeByTreeNodeItemAndManager has filled it. NodeFilter can then prune the built tree,
 * dropping each child that Filter rejects together with its subtree.
 */
using System;
using System.Collections.Generic;
using WebConsole.Common.Serialize;
using WebConsole.Common.Plugins;
using System.ServiceModel;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;
using Caltetix.Dpm.Model;
using System.Collections;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// DPM的树节点提供类
    /// </summary>
    public class DPMTreeNodeProvider : DefaultTreeNodeProvider
    {
        /// <summary>
        /// Flat item list from the latest manager enumeration, overwritten on each
        /// CreateTreeByTreeNodeItemAndManager call and read by every recursive child lookup.
        /// </summary>
        private TreeNodeItem[] allTreeNodeItem;

        public override SSCTree CreateTree()
        {
            return new SSCTree();
        }

        protected void CreateTree(Object viewType, SSCTreeNode root)
        {
            // A null root just ends the walk, so nothing is added and no exception is raised.
            if (root == null)
            {
                return;
            }

            // Children are looked up by the node's Value, not its id; a null or empty result ends
            // this branch.
            IList nodeObjList = this.Director.GetChidren(viewType, root.Value);

            if (nodeObjList != null && nodeObjList.Count > 0)
                foreach (Object nodeObj in nodeObjList)
                {
                    SSCTreeNode childNode = this.NodeMaker.CreateTreeNode(viewType, nodeObj);

                    root.Add(childNode);

                    // Each child's whole subtree is built before the next sibling is added.
                    CreateTree(viewType, childNode);
                }
        }

        /// <summary>
        /// 通过枚举管理器的方式创建树
        /// </summary>
        /// <returns></returns>
        protected void CreateTreeByTreeNodeItemAndManager(Object viewType,SSCTreeNode root, IDpmManagerInfo managerInfo, TreeNodeKind treeNodeKind)
        {
            TreeManager tm = new TreeManager();
            // The field must be replaced before the lookup below, which reads it.
            allTreeNodeItem = tm.EnumerateTreeNodeItemByManager(managerInfo, treeNodeKind);
            // Top-level items are those whose parentId equals the root's id.
            List<TreeNodeItem> childChidren = GetChildTreeNodeItemByParentId(root.id);
            CreateTreeNode(viewType, root, childChidren);
        }

        protected void CreateResourceViewComputerGroupSubTree(SSCTreeNode root, IDpmManagerInfo managerInfo,
            IList<TreeNode<IGroupInfo>> computerGroupList,int newComputerCount)
        {
            CreateResourceViewComputerGroupNode(root, managerInfo, computerGroupList);

            if (newComputerCount > 0)
            {
                SSCTreeNode node = new SSCTreeNode();
                // The id combines the manager's ID with a fixed group id and node type, so each
                // manager gets its own new-computer node.
                node.id = DPMUtility.CreateTreeNodeId(managerInfo.ID, TreeID.Resource_NewComputerGroupID, TreeNodeType.NewComputerGroup);
                node.SetNodeText = new SetResourceNewComputerGroupNodeNameText();
                // The count is stored as text, e.g. 5 becomes "5"; the node is only made when the
                // count is above zero.
                node.itemCount = newComputerCount.ToString();
                node.Value = "NewComputerGroup";
                node.delayStatus = TreeNodeDelayStatus.NoChildrenNode;

                ITreeNodeResource treeNodeResource = DPMTreeUtil.GetTreeResource(ViewType.ResourceView,node.Value);
                // The icon is set only when the resource defines a "Normal" entry; otherwise the
                // node keeps whatever icon it had.
                if (treeNodeResource.TreeIcons.ContainsKey("Normal"))
                {
                    node.icon = treeNodeResource.TreeIcons["Normal"];
                }

                // Added after all group nodes, so it comes last among the root's children.
                root.Add(node);
            }
        }

        private void CreateResourceViewComputerGroupNode(SSCTreeNode root, IDpmManagerInfo managerInfo, IList<TreeNode<IGroupInfo>> computerGroupList)
        {
            if (computerGroupList != null && computerGroupList.Count > 0)
            {
                foreach (TreeNode<IGroupInfo> tn in computerGroupList)
                {
                    SSCTreeNode node = this.NodeMaker.CreateTreeNode(ViewType.ResourceView, tn.Value);
                    root.Add(node);

                    // A null or empty Children list ends this branch.
                    CreateResourceViewComputerGroupNode(node, managerInfo, tn.Children);
                }
            }
        }

        protected void CreateResourceViewScenarioGroupSubTree(SSCTreeNode root, IDpmManagerInfo managerInfo,
            IList<TreeNode<IScenarioGroupInfo>> scenarioGroupList)
        {
            if (scenarioGroupList != null && scenarioGroupList.Count > 0)
            {
                foreach (TreeNode<IScenarioGroupInfo> tn in scenarioGroupList)
                {
                    SSCTreeNode node = this.NodeMaker.CreateTreeNode(ViewType.ResourceView, tn.Value);
                    root.Add(node);

                    CreateResourceViewScenarioGroupSubTree(node, managerInfo, tn.Children);
                }
            }
        }
        
        /// <summary>
        /// Scans the whole array on every call, so building a tree of n items takes about n²
        /// comparisons; returns an empty list, never null, when the field is unset or nothing
        /// matches, keeping the array's order.
        /// </summary>
        private List<TreeNodeItem> GetChildTreeNodeItemByParentId(string id)
        {
            List<TreeNodeItem> childChidren = new List<TreeNodeItem>();
            if (allTreeNodeItem != null)
            {
                foreach (TreeNodeItem item in allTreeNodeItem)
                {
                    // String == compares by value, so a null parentId matches a null id.
                    if (item.parentId == id)
                    {
                        childChidren.Add(item);
                    }
                }
            }
            return childChidren;
        }

        private void CreateTreeNode(Object viewType, SSCTreeNode root,List<TreeNodeItem> chidren)
        {
            if (chidren != null && chidren.Count > 0)
            {
                foreach (TreeNodeItem item in chidren)
                {
                    SSCTreeNode childNode = this.NodeMaker.CreateTreeNode(viewType, item);
                    // When NodeMaker returns null, that item and all of its descendants are
                    // skipped.
                    if (childNode != null)
                    {
                        root.Add(childNode);
                        List<TreeNodeItem> childChidren = GetChildTreeNodeItemByParentId(item.id);
                        CreateTreeNode(viewType, childNode,childChidren);
                    }

                }
            }
        }

        /// <summary>
        /// 根据节点类型过滤树节点
        /// </summary>
        protected void NodeFilter(SSCTreeNode root)
        {
            if (root != null && root.children != null && root.children.Count > 0)
            {
                // Rejected nodes are collected first and removed afterwards so root.children is
                // not changed while the foreach walks it.
                List<SSCTreeNode> filteredNode = new List<SSCTreeNode>();

                foreach (SSCTreeNode cn in root.children)
                {
                    // A rejected node is dropped with its whole subtree, so its children are never
                    // visited.
                    if (this.Filter.IsFiltered(cn))
                    {
                        filteredNode.Add(cn);
                    }
                    else
                    {
                        NodeFilter(cn);
                    }
                }

                foreach (SSCTreeNode fn in filteredNode)
                {
                    root.children.Remove(fn);
                }
            }
        }

        
    }

    // MonitorTreeNodeProvider is built from MonitorTreeNodeProvider.cs (the copy that also adds
    // the file-operation and package result nodes); the repeat that stood here is left out.
}
