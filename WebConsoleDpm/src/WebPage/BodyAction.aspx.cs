/*
 * Answers the view's tree requests with JSON built from the tree held in the session's
 * perspective. Page_Load finds the tree model in the WEST sub-view of the current perspective's
 * CENTER view. For a delayLoad request on the Resource perspective it reuses the Resource tree
 * cached in the session. Otherwise it rebuilds the tree view when a refresh is asked for or the
 * view has no usable data. The delayLoad action returns one node's children, or tells the client
 * to reload the whole tree, or tells it which node to open when the node is gone. Any other action
 * returns the whole tree after SetTreeStatus has set the expanded and selected nodes. Node delay
 * statuses are changed in place on the shared tree objects, under a static lock.
 */
namespace WebConsole.Dpm.WebPage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.SessionState;

    using Caltetix.Dpm;
    using log4net;

    using WebConsole.Dpm.Util;
    using WebConsole.Dpm.Business;
    using WebConsole.Common.Serialize;
    using WebConsole.Common.Plugins;
    using WebConsole.Common.Util;

    /// <summary>
    /// 機能：
    /// ビュー画面を初期化する。
    /// </summary>
    public partial class Common_MainPage_BodyAction : SSCPage, IRequiresSessionState
    {
        #region 共通変数
        
        // ロガー
        private static ILog logger = DpmLog.WebConsole;
        
        // 画面名
        private static readonly string pageName = typeof(Common_MainPage_BodyAction).Name;

        /// <summary>
        /// Static, so this one lock is shared by every request to this page in every session. It
        /// keeps one request's status changes and JSON serialisation on a tree from interleaving
        /// with another request's.
        /// </summary>
        private static readonly object treeLock = new object();

        #endregion

        #region インスタンスメソッド
        
        #region protected メソッド

        /// <summary>
        /// Profileオブジェクトを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            // Casts the context profile to the generated ProfileCommon type. The cast throws if
            // the profile is of another type.
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// ApplicationInstanceオブジェクトを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// ビュー画面を表示する。
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            Hashtable result = new Hashtable();
            // The session must already hold a perspective manager under this key. If it doesn't,
            // the as cast yields null and reading CurrentPerspective throws
            // NullReferenceException.
            IPerspectiveManager pManager = Session["perspectiveManager"] as IPerspectiveManager;
            IPerspective currentPerspective = pManager.CurrentPerspective;
            IView aView = null;
            // The perspective must have a CENTER view whose WEST sub-view is a DefaultTreeView. If
            // either is missing, aView or defaultTreeView stays null and a later member access
            // throws.
            if (currentPerspective.Views.ContainsKey("CENTER"))
            {
                aView = currentPerspective.Views["CENTER"];
            }
            DefaultTreeView defaultTreeView = null; 
            if (aView.Views.ContainsKey("WEST"))
            {
                defaultTreeView = aView.Views["WEST"] as DefaultTreeView;
            }
            SSCTree tree = null;
            // A delay load on the Resource perspective reuses the tree cached under
            // ResourceView_TreeView. It puts that tree back into the view's TreeModel, so the node
            // is found among the same node objects that were sent before. The is test also
            // excludes a null entry.
            if ("delayLoad".Equals(Request["action"]) && "Resource".Equals(currentPerspective.Name) && Session["ResourceView_TreeView"] is SSCTree)
            {
                tree = Session["ResourceView_TreeView"] as SSCTree;
                defaultTreeView["TreeModel"] = tree;
            }
            else
            {
                string broswerRefresh = Session["BroswerRefresh"] as string;
                // The tree view is reinitialised in four cases: the client asks for RefreshTree,
                // the view's status is empty, its last API call ended in apiFailed, or the
                // session's BroswerRefresh entry is exactly the string "true". The session's node
                // path is removed before Init.
                if ("RefreshTree".Equals(Request["action"]) || defaultTreeView.Status.Equals(PerspectiveStatus.empty) || defaultTreeView.Status.Equals(PerspectiveStatus.apiFailed) || "true".Equals(broswerRefresh))
                {
                    DPMUtility.DeleteNodePathFromSession();
                    defaultTreeView.Init();
                }
                // A direct cast, so TreeModel must hold an SSCTree. A null model passes the cast
                // but fails at the first tree access below.
                tree = (SSCTree)defaultTreeView["TreeModel"];
            }

            // The lock covers both the status changes and Response.Write. The serialised tree
            // therefore reflects exactly this request's changes.
            lock (treeLock)
            {
            switch (Request["action"])
            {
                case "delayLoad":
                    ///// 遅延ロード  
                    string currentNodeId = Request["id"];
                    // If no node comes back for the id, IsToDeleteNode treats the null as a
                    // deleted node.
                    SSCTreeNode node = tree.GetTreeNodeById(currentNodeId);
                    if (!IsToDeleteNode(node))
                    {
                        List<string> parentNodeTexts = new List<string>();
                        // CurrentToRootNodeChanged runs first and fills parentNodeTexts. If the
                        // client's node-to-root id path no longer matches the server tree, the
                        // response is only {newtree: true}. The same happens if the
                        // new-computer-group child under the group list has appeared or vanished.
                        // In that case the client gets no subtree.
                        if (CurrentToRootNodeChanged(node, Request["currenttorootnodes"], ref parentNodeTexts) || ChildNodeAutoChanged(node))
                        {
                            result.Add("newtree", true);
                            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(result));
                            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                            return;
                        }

                        // The parent texts run from the requested node up to the root, in the same
                        // order as the client's path.
                        result.Add("parentnames", parentNodeTexts);
                        // Expanding a node also sets its children's statuses. Children with their
                        // own children become collapsed. Leaf children become none, except that
                        // notRemove is kept. The loop assumes every child has a non-null children
                        // list.
                        if (node.children != null && node.children.Count > 0)
                        {
                            node.delayStatus = TreeNodeDelayStatus.expanded;
                            foreach (SSCTreeNode treeNode in node.children)
                            {
                                if (treeNode.children.Count > 0)
                                {
                                    treeNode.delayStatus = TreeNodeDelayStatus.collapsed;
                                }
                                else
                                {
                                    if (treeNode.delayStatus != TreeNodeDelayStatus.notRemove)
                                        treeNode.delayStatus = TreeNodeDelayStatus.none;
                                }
                            }
                        }
                        else
                        {
                            // A node whose children list is null or empty is marked none, and
                            // subTree below is sent as that null or empty list.
                            node.delayStatus = TreeNodeDelayStatus.none;
                        }
                        result.Add("subTree", node.children);
                    }
                    else
                    {
                        result.Add("nodedeleted", true);
                        // If the client sent no selected id, or that id is no longer in the tree,
                        // opennode is added. It names the first id on the client's path that still
                        // exists, falling back to the root id.
                        if (string.IsNullOrEmpty(Request["selectedId"]) || null == tree.GetTreeNodeById(Request["selectedId"]))
                        {
                            result.Add("opennode", GetToBeOpenedNodeId(tree, Request["currenttorootnodes"], tree.rootnode.id));
                        }
                    }
                    break;
                default:
                    // Only the Resource perspective applies the client's expanded ids and selected
                    // node. Every other perspective just expands the root and selects it.
                    if ("Resource".Equals(currentPerspective.Name))
                    {
                        SetTreeStatus(ref tree, Request.Params["expandnodes"], Request["treeNodeId"]);
                    }
                    else
                    {
                        tree.rootnode.delayStatus = TreeNodeDelayStatus.expanded;
                        tree.selected = tree.rootnode.id;
                    }
                    result.Add("tree", tree);
                    // Echoes the request value back unchanged; it is null when the parameter is
                    // absent.
                    result.Add("isOpenOtherObjectDetail", Request["isOpenOtherObjectDetail"]);
                    break;
            }

            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(result));
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// ノードを削除する必要があるかをチェックする。
        /// </summary>
        /// <param name="node">調査対象ノード</param>
        /// <returns>チェック結果</returns>
        private bool IsToDeleteNode(SSCTreeNode node)
        {
            if (node == null)
            {
                return true;
            }
            // Only the new-computer-group node is checked against the server. Its id is built from
            // the active DPM server id, the key "00000011" and type NewComputerGroup. When the
            // server reports zero new computers, the node is removed from its parent and reported
            // as deleted. Otherwise its itemCount is refreshed, for example 3 becomes "3".
            if (DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer.ID, "00000011", TreeNodeType.NewComputerGroup).Equals(node.id))
            {
                int count = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount();
                if (count == 0)
                {
                    node.Parent.Remove(node);
                    return true;
                }
                else
                {
                    node.itemCount = count.ToString();
                }
            }
            return false;
        }

        /// <summary>
        /// ノードが変更されたかをチェックする。
        /// </summary>
        /// <param name="node">チェック対象ノード</param>
        /// <returns>チェック結果</returns>
        private bool ChildNodeAutoChanged(SSCTreeNode node)
        {
            // Only the computer group list node is checked, built from key "00000001" and type
            // ComputerGroupList. A change is reported when the presence of the new-computer-group
            // child disagrees with the server count: the child is present but the count is 0, or
            // the child is absent but the count is above 0. For example, no such child and 2 new
            // computers returns true. Any other node returns false.
            if (node != null && DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer.ID, "00000001", TreeNodeType.ComputerGroupList).Equals(node.id))
            {
                bool hasNewCMPGGroup = false;
                string newCMPGroupId = DPMUtility.CreateTreeNodeId(DpmAPIManager.GetAPI(Session.SessionID).ActiveDpmServer.ID, "00000011", TreeNodeType.NewComputerGroup);
                if (node.children != null)
                {
                    foreach (SSCTreeNode childNode in node.children)
                    {
                        if (newCMPGroupId.Equals(childNode.id))
                        {
                            hasNewCMPGGroup = true;
                            break;
                        }
                    }
                }
                int count = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount();
                if ((hasNewCMPGGroup && count == 0) || (hasNewCMPGGroup == false && count > 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 選択ノードの状態をセットする。
        /// </summary>
        /// <param name="tree">対象Tree</param>
        private void SetTreeStatus(ref SSCTree tree, string expandNodes, string currentTreeNodeId)
        {
            // With a null tree nothing is changed and no selection is set.
            if (tree == null)
            {
                return;
            }

            // The root is always expanded, whatever the client sent.
            tree.rootnode.delayStatus = TreeNodeDelayStatus.expanded;
            if (!string.IsNullOrEmpty(expandNodes))
            {
                string[] expandNodeIDs = CommonUtility.StringSplit(expandNodes);
                if (expandNodeIDs != null)
                {
                    List<string> hasSetNodeIds = new List<string>(expandNodeIDs.Length);
                    foreach (string aExpandNodeId in expandNodeIDs)
                    {
                        SSCTreeNode node = tree.GetTreeNodeById(aExpandNodeId);
                        if (node != null)
                        {
                            if (node.Parent != null)
                            {
                                // For each expanded id found in the tree, the node and its
                                // siblings are visited. The node itself becomes expanded if it has
                                // children. Any sibling without children, the node included,
                                // becomes none unless it is notRemove. Siblings that have children
                                // keep their status. A root node, having no parent, skips this
                                // pass.
                                foreach (SSCTreeNode child in node.Parent.children)
                                {
                                    if (child.id != node.id && hasSetNodeIds.Contains(child.id))
                                    {
                                        continue;                                       
                                    }
                                    if (child.children.Count > 0)
                                    {
                                        if (child.id == node.id)
                                        {
                                            node.delayStatus = TreeNodeDelayStatus.expanded;
                                        }
                                    }
                                    else if (child.delayStatus != TreeNodeDelayStatus.notRemove)
                                    {
                                        child.delayStatus = TreeNodeDelayStatus.none;
                                    }
                                }
                            }
                            // Leaf children of an expanded node are reset to none, keeping
                            // notRemove. Ids not found in the tree are skipped entirely.
                            if (node.children != null)
                            {
                                foreach (SSCTreeNode child in node.children)
                                {
                                    if (child.children.Count <= 0 && child.delayStatus != TreeNodeDelayStatus.notRemove)
                                    {
                                        child.delayStatus = TreeNodeDelayStatus.none;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            string selectedId = string.Empty;
            // The root is selected in three cases: no treeNodeId was sent, the id is unknown, or
            // it is the root itself.
            if (!string.IsNullOrEmpty(currentTreeNodeId))
            {
                selectedId = currentTreeNodeId;
                SSCTreeNode selectedNode = tree.GetTreeNodeById(selectedId);
                if (selectedNode != null && selectedNode != tree.rootnode)
                {
                    bool getChildNodeFromServer = true;
                    // If the selected node is one of the expanded ids, the pass above has already
                    // set its status. The block below is then skipped.
                    if (!string.IsNullOrEmpty(expandNodes))
                    {
                        string[] expandNodeIDs = CommonUtility.StringSplit(expandNodes);
                        if (expandNodeIDs != null)
                        {
                            List<string> hasSetNodeIds = new List<string>(expandNodeIDs);
                            if (hasSetNodeIds.Contains(selectedNode.id))
                            {
                                getChildNodeFromServer = false;                               
                            }
                        }
                    }
                    if (getChildNodeFromServer)
                    {
                        // A selected node with children becomes expanded_delay only when
                        // getSelectNodeChild is "true"; otherwise its status is left as it was. A
                        // selected leaf becomes none unless it is notRemove.
                        if (selectedNode.children.Count > 0)
                        {
                            if ("true".Equals(Request["getSelectNodeChild"]))
                            {
                                selectedNode.delayStatus = TreeNodeDelayStatus.expanded_delay;
                            }
                        }
                        else
                        {
                            if (selectedNode.delayStatus != TreeNodeDelayStatus.notRemove)
                                selectedNode.delayStatus = TreeNodeDelayStatus.none;
                        }
                        foreach (SSCTreeNode child in selectedNode.Parent.children)
                        {
                            if (child.id != selectedNode.id && child.children.Count <= 0 && child.delayStatus != TreeNodeDelayStatus.notRemove)
                            {
                                child.delayStatus = TreeNodeDelayStatus.none;
                            }
                        }
                        // Every ancestor from the parent up to, but not including, the root
                        // becomes expanded; the root was expanded at the top. For example, with
                        // root > A > B and B selected, A is marked expanded.
                        selectedNode = selectedNode.Parent;
                        while (selectedNode != tree.rootnode)
                        {
                            selectedNode.delayStatus = TreeNodeDelayStatus.expanded;
                            selectedNode = selectedNode.Parent;
                        }
                    }
                }
                else
                {
                    selectedId = tree.rootnode.id;
                }
            }
            else
            {
                selectedId = tree.rootnode.id;
            }
            // The chosen id is stored on the tree and serialised with it.
            tree.selected = selectedId;
        }

        /// <summary>
        /// 現在のノードより、ルートノードまで、ダウンロードしたツリーのノードが変更されたかをチェックする。
        /// </summary>
        /// <param name="currentNode">現在のノード</param>
        /// <param name="currentToRootNodes">現在のノードよりルートノードまでのノードID。（現在のノードより、ルートノードの順番）</param>
        /// <param name="parentNodeTexts">親ノードテキスト。（現在のノードより、ルートノードの順番）</param>
        /// <returns>比較結果</returns>
        private bool CurrentToRootNodeChanged(SSCTreeNode currentNode, string currentToRootNodes, ref List<string> parentNodeTexts)
        {
            // Walks up through Parent links from the node, comparing each id with the client's
            // list, which runs from node to root. The path counts as changed on any mismatch, a
            // tree path longer than the list, a list longer than the path, a null node, or an
            // empty list. For example, the list [B, A, R] against the path B→A→R matches and
            // collects three texts. The list [B, R] fails at A. Texts gathered before a mismatch
            // stay in the list, but the caller then discards them.
            bool result = false;
            if (currentNode != null && !string.IsNullOrEmpty(currentToRootNodes))
            {
                string[] currentToRootNodeArray = CommonUtility.StringSplit(currentToRootNodes);
                int index = 0;
                while (currentNode != null)
                {
                    if (index < currentToRootNodeArray.Length && currentToRootNodeArray[index].Equals(currentNode.id))
                    {
                        parentNodeTexts.Add(currentNode.text);
                        currentNode = currentNode.Parent;
                        index++;
                    }
                    else
                    {
                        return true;
                    }
                }
                if (index != currentToRootNodeArray.Length)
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


        /// <summary>
        /// 展開ノードのIDを取得する。
        /// </summary>
        /// <param name="tree">判定対象ツリー</param>
        /// <param name="currentToRootNodes">判定対象ノードIDリスト</param>
        /// <param name="defaultId">デフォルト展開ノードID</param>
        /// <returns>展開ノードのID</returns>
        private string GetToBeOpenedNodeId(SSCTree tree, string currentToRootNodes, string defaultId)
        {
            // Returns the first id in the node-to-root list that still exists in the tree, which
            // is the nearest surviving node on that path. With a null tree, an empty list or no
            // match, it returns defaultId.
            string toBeOpenedNodeId = defaultId;
            if (tree != null && !string.IsNullOrEmpty(currentToRootNodes))
            {
                string[] currentToRootNodeArray = CommonUtility.StringSplit(currentToRootNodes);
                foreach (string currentId in currentToRootNodeArray)
                {
                    if (null != tree.GetTreeNodeById(currentId))
                    {
                        toBeOpenedNodeId = currentId;
                        break;
                    }
                }
            }
            return toBeOpenedNodeId;
        }

        #endregion

        #endregion
    }
}
