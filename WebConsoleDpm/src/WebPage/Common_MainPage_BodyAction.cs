/*
 * Answers tree requests from the main page as JSON. Page_Load reaches the tree through the
 * session's perspective manager, the CENTER view's WEST tree view, reinitializing it on request or
 * when its status calls for it; then, under a lock shared by every request, it either expands one
 * node for delayed loading or returns the whole tree. Before expanding, it checks against the
 * client's node-to-root id list whether the node is gone, its ancestry changed or its new-computer
 * child no longer fits the server's count, and asks the client to reopen a node or rebuild
 * instead. The helpers set delayStatus, selection and item counts on the tree nodes.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web.SessionState;
    using Caltetix.Dpm;
    using WebConsole.Common.Plugins;
    using WebConsole.Common.Serialize;
    using WebConsole.Common.Util;
    using WebConsole.Dpm.Business;
    using WebConsole.Dpm.Util;

	public class Common_MainPage_BodyAction : SSCPage, IRequiresSessionState
	{
        private static log4net.ILog logger = DpmLog.WebConsole;

        private static readonly string pageName = typeof(Common_MainPage_BodyAction).Name;

        /// <summary>
        /// Static, so one lock serializes tree work and the reply across all sessions and requests
        /// in the application.
        /// </summary>
        private static readonly object treeLock = new object();

        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

		protected void Page_Load(object sender, EventArgs e)
		{
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            Hashtable resultJson = new Hashtable();
            IPerspectiveManager pm = Session["perspectiveManager"] as IPerspectiveManager;
            IPerspective currentPersp = pm.CurrentPerspective;
            IView center = null;
            if (currentPersp.Views.ContainsKey("CENTER"))
            {
                center = currentPersp.Views["CENTER"];
            }

            DefaultTreeView view = null;
            if (center.Views.ContainsKey("WEST"))
            {
                view = center.Views["WEST"] as DefaultTreeView;
            }

            SSCTree tree = null;
            // A delayed load in the Resource perspective reuses the tree kept in the session under
            // ResourceView_TreeView and puts it back into the view as its model, skipping any
            // reinitialization.
            if ("delayLoad".Equals(Request["action"])
                && "Resource".Equals(currentPersp.Name)
                && Session["ResourceView_TreeView"] is SSCTree)
            {
                tree = Session["ResourceView_TreeView"] as SSCTree;
                view["TreeModel"] = tree;
            }
            else
            {
                string broswerRefreshFag = Session["BroswerRefresh"] as string;
                // The view is rebuilt, and the session's node path dropped, on an explicit
                // RefreshTree, an Init or Error status, or when the session's BroswerRefresh flag
                // is "true".
                if (Request["action"] == "RefreshTree" || view.Status == PerspectiveStatus.Init
                    || view.Status == PerspectiveStatus.Error || broswerRefreshFag == "true")
                {
                    DPMUtility.DeleteNodePathFromSession();
                    view.Init();
                }

                tree = (SSCTree)view["TreeModel"];
            }

            lock (treeLock)
            {
            switch (Request["action"])
            {
                case "delayLoad":
                    // The id may no longer be in the tree; IsToDeleteNode then treats the null
                    // node as deleted.
                    SSCTreeNode currentNode = tree.GetTreeNodeById(Request["id"]);

                    if (this.IsToDeleteNode(currentNode))
                    {
                        resultJson.Add("nodedeleted", true);
                        // Only when the client's selection is missing or also gone does the reply
                        // name a node to open: the nearest surviving id on the node-to-root path,
                        // or the root.
                        if (string.IsNullOrEmpty(Request["selectedId"])
                            || tree.GetTreeNodeById(Request["selectedId"]) == null)
                        {
                            resultJson.Add("opennode", this.GetToBeOpenedNodeId(tree, Request["currenttorootnodes"], tree.rootnode.id));
                        }
                    }
                    else
                    {
                        List<string> parentNodeTexts = new List<string>();
                        // Either a changed ancestry or a mismatched new-computer child makes the
                        // client reload the whole tree; the reply holds only newtree and skips the
                        // write at the end, and leaving the lock by return still releases it.
                        if (this.CurrentToRootNodeChanged(currentNode, Request["currenttorootnodes"], ref parentNodeTexts) || this.ChildNodeAutoChanged(currentNode))
                        {
                            resultJson.Add("newtree", true);
                            Response.Write(JsonSerializer.Instance.ToJson(resultJson));
                            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                            return;
                        }
                        else
                        {
                            // parentnames, collected while matching the path, lists texts from
                            // this node up to the root, the node's own text first.
                            resultJson.Add("parentnames", parentNodeTexts);
                            // An expanded node becomes LoadSubNode; its children that have
                            // children become ParentNode, childless ones become LeafNode unless
                            // still marked DelayLoad, and a node without children becomes LeafNode
                            // itself.
                            if (currentNode.children != null && currentNode.children.Count > 0)
                            {
                                currentNode.delayStatus = TreeNodeDelayStatus.LoadSubNode;

                                foreach (SSCTreeNode child in currentNode.children)
                                {
                                    if (child.children.Count > 0)
                                    {
                                        child.delayStatus = TreeNodeDelayStatus.ParentNode;
                                    }
                                    else
                                    {
                                        if (child.delayStatus != TreeNodeDelayStatus.DelayLoad)
                                        {
                                            child.delayStatus = TreeNodeDelayStatus.LeafNode;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                currentNode.delayStatus = TreeNodeDelayStatus.LeafNode;
                            }

                            // The children are sent as the subtree with the statuses just set.
                            resultJson.Add("subTree", currentNode.children);
                        }
                    }

                    break;
                case "RefreshTree":
                // A missing action matches case null, so a request with no action returns the full
                // tree like RefreshTree.
                case null:
                default:
                    // Only the Resource perspective restores expanded nodes and the selection from
                    // the request; other perspectives open just the root and select it.
                    if ("Resource".Equals(currentPersp.Name))
                    {
                        this.SetTreeStatus(ref tree, Request.Params["expandnodes"], Request["treeNodeId"]);
                    }
                    else
                    {
                        tree.rootnode.delayStatus = TreeNodeDelayStatus.LoadSubNode;
                        tree.selected = tree.rootnode.id;
                    }

                    resultJson.Add("tree", tree as object);
                    // isOpenOtherObjectDetail is echoed back unchanged.
                    resultJson.Add("isOpenOtherObjectDetail", Request["isOpenOtherObjectDetail"]);
                    break;
            }

            Response.Write(JsonSerializer.Instance.ToJson(resultJson));
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// whether the specified node need to be deleted
        /// </summary>
        /// <param name="node">the specified node</param>
        /// <returns>true: need to be deleted; false: need not to be deleted</returns>
        private bool IsToDeleteNode(SSCTreeNode node)
        {
            // A node that was not found counts as deleted, so the client is told to reopen
            // elsewhere.
            if (node == null)
            {
                return true;
            }

            // Builds the id of the new-computer group node for the active server, so only that
            // node can be pruned here.
            string newNodeId = DPMUtility.CreateTreeNodeId(
                DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer.ID,
                "00000011",
                TreeNodeType.NewComputerGroup);
            if (newNodeId.Equals(node.id))
            {
                int newCmpCount = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount();
                // With zero new computers the group node is removed from its parent and reported
                // deleted; otherwise its item count is refreshed, e.g. 3 new computers set
                // itemCount to "3".
                if (newCmpCount == 0)
                {
                    node.Parent.Remove(node);
                    return true;
                }
                else
                {
                    node.itemCount = newCmpCount.ToString();
                }
            }

            return false;
        }

        /// <summary>
        /// whether the specified node's parent is ComputerGroupList to determing the new computer node and child is changed automatic
        /// </summary>
        /// <param name="node">the specified node</param>
        /// <returns>true: the specified node's parent is ComputerGroupList and need to delete or add child; false: otherwise</returns>
        private bool ChildNodeAutoChanged(SSCTreeNode node)
        {
            if (node != null)
            {
                string specifiedNodeId = DPMUtility.CreateTreeNodeId(
                    DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer.ID,
                    "00000001",
                    TreeNodeType.ComputerGroupList);
                // Only the computer group list node is checked. It changes when the presence of
                // its new-computer child disagrees with the server's count: a child present with
                // count 0, or no child with count 2, both return true; a child with count 2, or
                // none with count 0, return false.
                if (specifiedNodeId.Equals(node.id))
                {
                    bool hasChildNode = false;
                    string newNodeId = DPMUtility.CreateTreeNodeId(
                        DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer.ID,
                        "00000011",
                        TreeNodeType.NewComputerGroup);
                    if (node.children != null)
                    {
                        foreach (SSCTreeNode childNode in node.children)
                        {
                            if (newNodeId.Equals(childNode.id))
                            {
                                hasChildNode = true;
                                break;
                            }
                        }
                    }

                    int newCmpCount = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount();
                    if ((hasChildNode && newCmpCount == 0) || (!hasChildNode && newCmpCount > 0))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void SetTreeStatus(ref SSCTree tree, string expandNodes, string currentTreeNodeId)
        {
            // A null tree returns without setting any state.
            if (tree == null)
            {
                return;
            }

            // The root always opens; then each requested id found in the tree and having children
            // is marked LoadSubNode, while childless nodes among it, its siblings and its children
            // become LeafNode unless marked DelayLoad; unknown ids are skipped.
            tree.rootnode.delayStatus = TreeNodeDelayStatus.LoadSubNode;
            if (!string.IsNullOrEmpty(expandNodes))
            {
                string[] expNodes = CommonUtility.StringSplit(expandNodes);
                if (expNodes != null)
                {
                    List<string> expNodeList = new List<string>(expNodes.Length);
                    foreach (string node in expNodes)
                    {
                        SSCTreeNode temp = tree.GetTreeNodeById(node);
                        if (temp != null)
                        {
                            if (temp.Parent != null)
                            {
                                foreach (SSCTreeNode arrNode in temp.Parent.children)
                                {
                                    if (arrNode.id != temp.id && expNodeList.Contains(arrNode.id))
                                    {
                                        continue;
                                    }

                                    if (arrNode.children.Count > 0)
                                    {
                                        if (arrNode.id == temp.id)
                                        {
                                            temp.delayStatus = TreeNodeDelayStatus.LoadSubNode;
                                        }
                                    }
                                    else
                                    {
                                        if (arrNode.delayStatus != TreeNodeDelayStatus.DelayLoad)
                                        {
                                            arrNode.delayStatus = TreeNodeDelayStatus.LeafNode;
                                        }
                                    }
                                }
                            }

                            // modify the children status
                            if (temp.children != null)
                            {
                                foreach (SSCTreeNode arrNode in temp.children)
                                {
                                    if (arrNode.children.Count <= 0 && arrNode.delayStatus != TreeNodeDelayStatus.DelayLoad)
                                    {
                                        arrNode.delayStatus = TreeNodeDelayStatus.LeafNode;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            string selectNodeId = string.Empty;
            // The selected node's own statuses are set only when it exists, is not the root and is
            // not among the expanded ids; a missing, unknown or root id selects the root.
            if (!string.IsNullOrEmpty(currentTreeNodeId))
            {
                selectNodeId = currentTreeNodeId;
                SSCTreeNode currentTreeNode = tree.GetTreeNodeById(selectNodeId);
                if (currentTreeNode != null && currentTreeNode != tree.rootnode)
                {
                    bool isToModifyStatus = true;
                    if (!string.IsNullOrEmpty(expandNodes))
                    {
                        string[] expNodes = CommonUtility.StringSplit(expandNodes);
                        if (expNodes != null && new List<string>(expNodes).Contains(currentTreeNode.id))
                        {
                            isToModifyStatus = false;
                        }
                    }

                    if (isToModifyStatus)
                    {
                        // A selected node with children becomes ChildNode, distinct from the
                        // LoadSubNode used for expanded nodes; its childless children become
                        // LeafNode unless marked DelayLoad.
                        if (currentTreeNode.children.Count > 0)
                        {
                            currentTreeNode.delayStatus = TreeNodeDelayStatus.ChildNode;
                            foreach (SSCTreeNode arrNode in currentTreeNode.children)
                            {
                                if (arrNode.children.Count <= 0 && arrNode.delayStatus != TreeNodeDelayStatus.DelayLoad)
                                {
                                    arrNode.delayStatus = TreeNodeDelayStatus.LeafNode;
                                }
                            }
                        }
                        else
                        {
                            if (currentTreeNode.delayStatus != TreeNodeDelayStatus.DelayLoad)
                            {
                                currentTreeNode.delayStatus = TreeNodeDelayStatus.LeafNode;
                            }
                        }

                        //// modify the leaf node status in the parent
                        foreach (SSCTreeNode arrNode in currentTreeNode.Parent.children)
                        {
                            if (arrNode.id != currentTreeNode.id)
                            {
                                if (arrNode.children.Count <= 0 && arrNode.delayStatus != TreeNodeDelayStatus.DelayLoad)
                                {
                                    arrNode.delayStatus = TreeNodeDelayStatus.LeafNode;
                                }
                            }
                        }

                        // Every ancestor below the root is opened so the selection is visible: for
                        // root > A > B > C with C selected, B and A become LoadSubNode and the
                        // root keeps the status set above.
                        currentTreeNode = currentTreeNode.Parent;
                        while (currentTreeNode != tree.rootnode)
                        {
                            currentTreeNode.delayStatus = TreeNodeDelayStatus.LoadSubNode;
                            currentTreeNode = currentTreeNode.Parent;
                        }
                    }
                }
                else
                {
                    selectNodeId = tree.rootnode.id;
                }
            }
            else
            {
                selectNodeId = tree.rootnode.id;
            }

            tree.selected = selectNodeId;
        }

        private bool CurrentToRootNodeChanged(SSCTreeNode currentNode, string currentToRootNodes, ref List<string> parentNodeTexts)
        {
            bool result = false;
            // A null node or an empty id list counts as changed.
            if (currentNode != null && !string.IsNullOrEmpty(currentToRootNodes))
            {
                string[] currentToRootNids = CommonUtility.StringSplit(currentToRootNodes);
                int i = 0;
                // Walking Parent links, each level must match the id at the same position,
                // collecting texts as it goes: for client [C, B, A, R] and server path C > B > A >
                // R all four match and i ends at 4; if A was moved away, R meets "A" at position 2
                // and the result is true.
                while (currentNode != null)
                {
                    if (i < currentToRootNids.Length && currentToRootNids[i].Equals(currentNode.id))
                    {
                        parentNodeTexts.Add(currentNode.text);
                        currentNode = currentNode.Parent;
                        i++;
                    }
                    else
                    {
                        return true;
                    }
                }

                // Ids left over mean the client's path is longer than the server's, which also
                // counts as changed.
                if (i != currentToRootNids.Length)
                {
                    return true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        private string GetToBeOpenedNodeId(SSCTree tree, string currentToRootNodes, string defaultId)
        {
            string result = defaultId;
            if (tree != null && !string.IsNullOrEmpty(currentToRootNodes))
            {
                // The list starts at the node itself, so the first id still in the tree is the
                // nearest surviving ancestor: for [C, B, A, R] with C deleted, B is returned; if
                // none survive, defaultId, the root at the caller, is used.
                string[] curToRootNids = CommonUtility.StringSplit(currentToRootNodes);
                foreach (string nodeId in curToRootNids)
                {
                    if (tree.GetTreeNodeById(nodeId) != null)
                    {
                        result = nodeId;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
