/*
 * Builds the flat list of resource-tree nodes that the web console shows under one manager, either
 * its computer groups or its scenario groups, from data fetched through the DPM API object bound
 * to the current session. EnumerateTreeNodeItemByManager picks the source by node kind, turns each
 * group into a TreeNodeItem through the Create...TreeNode helpers, and sorts the result by name.
 * Nesting is carried only by each item's parentId, which is built with DPMUtility.CreateTreeNodeId
 * from the same manager id, name and node type as the parent's own id, so list order does not
 * affect the hierarchy. Every API call reads the session id from HttpContext.Current, so these
 * methods need a live request with a session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// ツリーノードの情報を保持するクラスです。
    /// </summary>
    public class TreeManager
    {

        #region public

        /// <summary>
        /// ツリーノードIDの連結文字列です。
        /// </summary>
        public const string treeIdSeparator = "_";

        /// <summary>
        /// 管理対象情報に属する、指定した管理対象のタイプのすべてのツリーノードを TreeNodeItemクラスの配列で返します。
        /// </summary>
        /// <param name="managerInfo">管理対象の情報</param>
        /// <param name="treeNodeKind">管理対象のタイプ</param>
        /// <returns>ツリーノード配列</returns>
        public TreeNodeItem[] EnumerateTreeNodeItemByManager(IDpmManagerInfo managerInfo, TreeNodeKind treeNodeKind)
        {
            // Nodes of every depth go into this one flat list; for node kinds other than the two
            // cases below it stays empty, and the method returns an empty array.
            List<TreeNodeItem> treeNodeItemList = new List<TreeNodeItem>();

            // ログインユーザで見える範囲の新規装置台数
            int newComputerCount = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetNewCMPCount();
            // The new-computer count above is fetched for any kind, but only the Resource_Computer
            // case uses it, after sorting.
            switch (treeNodeKind)
            {
                case TreeNodeKind.Resource_Computer:
                    //グループ一覧から作る
                    IList<IGroupInfo> computerGroup = GetGroupList();
                    // GetGroupList turns a null API result into an empty list, so no groups simply
                    // means no nodes; each group becomes one node whose parent is decided by its
                    // ParentGroupName.
                    foreach (IGroupInfo group in computerGroup)
                    {
                        treeNodeItemList.Add(CreateGroupTreeNode(managerInfo.ID, group));
                    }
                    break;
                case TreeNodeKind.Resource_ScenarioGroupList:
                    //シナリオグループ一覧から作る
                    IList<IScenarioGroupInfo> scenarioGroupInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup().ScenarioGroupList;
                    // The parameterless call yields only top-level groups; each is added and then
                    // CreateSubScenarioGroup walks its subgroups, so a group's descendants are
                    // added right after it and before the next top-level group.
                    foreach (ScenarioGroupInfo scenarioGroup in scenarioGroupInfoList)
                    {
                        treeNodeItemList.Add(CreateScenarioGroupTreeNode(managerInfo.ID, scenarioGroup.GroupName));
                        // CreateSubScenarioGroup appends to the list it is given and returns that
                        // same list, so this assignment keeps the same object.
                        treeNodeItemList = CreateSubScenarioGroup(managerInfo, treeNodeItemList, scenarioGroup);                    
                    }
                    break;
            }
            TreeNodeItem[] sortedArray = treeNodeItemList.ToArray();
            // Sorting by name reorders the whole flat list across all depths, which is harmless
            // because each item finds its place through parentId, not position.
            CommonUtility.Sort(sortedArray, "name", false);

            // 新規装置を追加
            if (newComputerCount > 0 && treeNodeKind == TreeNodeKind.Resource_Computer)
            {
                // The new-computer group is appended after sorting so it stays last, and only when
                // the session sees at least one new computer; for example three sorted groups and
                // a count of 2 give four items, the last with itemCount "2".
                Array.Resize(ref sortedArray, sortedArray.Length + 1);
                sortedArray[sortedArray.Length - 1] = CreateNewComputerGroupTreeNode(managerInfo.ID, newComputerCount);
            }

            return sortedArray;
            
        }

        #endregion

        #region private
        /// <summary>
        /// シナリオの登録をする為には必要なシナリオグループの情報を取得する。
        /// </summary>
        private List<TreeNodeItem> CreateSubScenarioGroup(IDpmManagerInfo managerInfo, List<TreeNodeItem> treeNodeItemList,IScenarioGroupInfo group)
        {
            // Depth-first walk: fetches the direct subgroups of the given group by name, adds each
            // with the given group as parent, then descends into it; the walk stops at groups with
            // no subgroups and costs one API call per group visited.
            IList<IScenarioGroupInfo> scenarioSubGroupInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(group.GroupName).ScenarioGroupList;
            foreach (ScenarioGroupInfo scenarioGroup in scenarioSubGroupInfoList)
            {
                treeNodeItemList.Add(CreateSubScenarioGroupTreeNode(managerInfo.ID, scenarioGroup.GroupName, group.GroupName));
                // The return value is not needed here because the recursive call fills the same
                // list.
                CreateSubScenarioGroup(managerInfo, treeNodeItemList, scenarioGroup);
            }
            return treeNodeItemList;
        }

        /// <summary>
        /// コンピュータグループ一覧を取得する。
        /// </summary>
        private IList<IGroupInfo> GetGroupList()
        {
            // A null result from the API is replaced by an empty list so callers can iterate
            // without checks.
            IList<IGroupInfo> groupInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetAllCMPGroupForTree();
            if (groupInfoList == null)
            {
                groupInfoList = new List<IGroupInfo>();
            }
            return groupInfoList;
        }

        /// <summary>
        /// 新規装置一覧を取得する。
        /// </summary>
        private IList<IComputerInfo> GetNewComputerList()
        {
            IList<IComputerInfo> newComputerList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetComputerFromNewGroup(1, AdaptOption.Dpa, 100000);
            if (newComputerList == null)
            {
                newComputerList = new List<IComputerInfo>();
            }
            return newComputerList;
        }

        /// <summary>
        /// コンピュータグループツリーノードクラスを生成する。
        /// </summary>
        private TreeNodeItem CreateGroupTreeNode(string managerId, IGroupInfo groupInfo)
        {
            // The type is set before the id because the id is computed from treeNode.type; the
            // item count shows direct and total computers, e.g. DirectCMPCount 3 and AllCMPCount
            // 10 give "3/10".
            TreeNodeItem treeNode = new TreeNodeItem();

            // ツリーノードタイプを参照するために、ここで最初に設定
            treeNode.type = TreeNodeType.ComputerGroup;

            // ツリーノードID
            treeNode.id = DPMUtility.CreateTreeNodeId(managerId, groupInfo.Name, treeNode.type);                     

            // 表示名
            treeNode.name = groupInfo.Name;

            // ツリーに表示するアイテムの数
            treeNode.itemCount = groupInfo.DirectCMPCount.ToString() + "/" + groupInfo.AllCMPCount.ToString();

            // 親ノードID
            if (string.IsNullOrEmpty(groupInfo.ParentGroupName))
            {
                // A group with no parent name hangs under the computer group root list node,
                // identified by the fixed Resource_ComputerGroupRootID.
                treeNode.parentId = DPMUtility.CreateTreeNodeId(managerId, TreeID.Resource_ComputerGroupRootID,
                    TreeNodeType.ComputerGroupList);
            }
            else
            {
                // A nested group points at its parent's id, built from the same manager id, name
                // and ComputerGroup type that CreateGroupTreeNode uses for the parent itself, so
                // the two match.
                treeNode.parentId = DPMUtility.CreateTreeNodeId(managerId, groupInfo.ParentGroupName,
                    TreeNodeType.ComputerGroup);
            }

            return treeNode;
        }
        /// <summary>
        /// 新規装置ツリーノードクラスを生成する。
        /// </summary>
        private TreeNodeItem CreateNewComputerTreeNode(string managerId, IComputerInfo newComputer)
        {
            TreeNodeItem treeNode = new TreeNodeItem();

            // ツリーノードID
            treeNode.id = DPMUtility.CreateTreeNodeId(managerId, newComputer.MachineInfo.PrimaryMACAddress.MacValue,
                TreeNodeType.NewComputer);

            // 表示名
            treeNode.name = newComputer.MachineInfo.PrimaryMACAddress.MacValue;

            // 親ノードID
            treeNode.parentId = DPMUtility.CreateTreeNodeId(managerId, TreeID.Resource_NewComputerGroupID,
                TreeNodeType.NewComputerGroup);

            // ツリーノードタイプ
            treeNode.type = TreeNodeType.NewComputer;

            treeNode.extensionData = DPMUtility.CreateComputerUuidMacIPString(
                                                newComputer.MachineInfo.UUID,
                                                newComputer.MachineInfo.PrimaryMACAddress.MacValue,
                                                newComputer.MachineInfo.CommunicationIP);

            return treeNode;
        }

        /// <summary>
        /// 新規装置グループツリーノードクラスを生成する。
        /// </summary>
        private TreeNodeItem CreateNewComputerGroupTreeNode(string managerId, int count)
        {
            // The id comes from the fixed Resource_NewComputerGroupID, giving one such node per
            // manager; it sits beside the top-level computer groups under the computer group root,
            // and its item count is the new-computer count, e.g. 2 gives "2".
            TreeNodeItem treeNode = new TreeNodeItem();

            // ツリーノードID
            treeNode.id = DPMUtility.CreateTreeNodeId(managerId, TreeID.Resource_NewComputerGroupID,
                TreeNodeType.NewComputerGroup);

            // 表示名
            treeNode.name = Resources.Messages.TreeNode_Resource_NewComputerGroup;

            // ツリーに表示するアイテムの数
            treeNode.itemCount = count.ToString();

            // 親ノードID
            treeNode.parentId = DPMUtility.CreateTreeNodeId(managerId, TreeID.Resource_ComputerGroupRootID, 
                TreeNodeType.ComputerGroupList);

            // ツリーノードタイプ
            treeNode.type = TreeNodeType.NewComputerGroup;

            return treeNode;
        }

        /// <summary>
        /// シナリオグループツリーノードクラスを生成する。
        /// </summary>
        private TreeNodeItem CreateScenarioGroupTreeNode(string managerId, string groupName)
        {
            TreeNodeItem treeNode = new TreeNodeItem();

            // Top-level scenario groups hang under the scenario group root list node; their ids
            // are keyed by manager id and group name with the ScenarioGroup type.
            treeNode.id = DPMUtility.CreateTreeNodeId(managerId, groupName, TreeNodeType.ScenarioGroup);
            treeNode.name = groupName;
            treeNode.parentId = DPMUtility.CreateTreeNodeId(managerId, TreeID.Resource_ScenarioGroupRootID,
                TreeNodeType.ScenarioGroupList);

            // ツリーノードタイプ
            treeNode.type = TreeNodeType.ScenarioGroup;

            return treeNode;
        }

        /// <summary>
        /// サブシナリオグループツリーノードクラスを生成する。
        /// </summary>
        private TreeNodeItem CreateSubScenarioGroupTreeNode(string managerId, string groupName,string parentName)
        {
            TreeNodeItem treeNode = new TreeNodeItem();

            treeNode.id = DPMUtility.CreateTreeNodeId(managerId, groupName, TreeNodeType.ScenarioGroup);
            treeNode.name = groupName;
            // The parent id uses the parent's name and the ScenarioGroup type, matching the id the
            // parent node received when it was created.
            treeNode.parentId = DPMUtility.CreateTreeNodeId(managerId, parentName,
                TreeNodeType.ScenarioGroup);
            // ツリーノードタイプ
            treeNode.type = TreeNodeType.ScenarioGroup;

            return treeNode;
        }

        #endregion
         
    }
}
