/*
 * Builds two cached trees, one of computer groups and one of scenario groups, from flat lists in
 * which each item names its parent id. Each tree hangs under a synthetic root with id "0". The
 * constructor creates both roots and then calls the matching Init method, which links items in one
 * pass in whatever order the list gives them. TreeNode stores its children in a dictionary keyed
 * by id, guarded by a lock on that dictionary, and keeps a second dictionary holding each child's
 * value as it was when the child was added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 端末グループツリーと、シナリオグループツリーをキャッシュしたクラスです。
    /// </summary>
    public class ResourceTreeSummaryInfo
    {
        /// <summary>
        /// 端末グループツリー
        /// </summary>
        public TreeNode<IGroupInfo> ComputerGroupRoot { get; set; }

        /// <summary>
        /// シナリオグループツリー
        /// </summary>
        public TreeNode<IScenarioGroupInfo> ScenarioGroupRoot { get; set; }

        /// <summary>
        /// ComputerGroupRootに紐づく新規接続過参加グループ件数
        /// </summary>
        public int NewComputerCount { get; set; }

        /// <summary>
        /// ComputerGroupRootの配下件数
        /// </summary>
        public int ComputerRootGroupCount
        {
            get
            {
                // The pending new-computer group counts as one extra root entry whenever any
                // exist: with 3 child groups and NewComputerCount 5 this returns 4, and with
                // NewComputerCount 0 it returns 3.
                return ComputerGroupRoot.Children.Count + (NewComputerCount > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// ScenarioGroupRootの配下件数
        /// </summary>
        public int ScenraioRootGroupCount
        {
            get
            {
                // Counts only direct children of the scenario root, not deeper descendants.
                return ScenarioGroupRoot.Children.Count;
            }
        }


        /// <summary>
        /// Constructror
        /// </summary>
        /// <param name="cmpGroupList">端末グループリスト</param>
        /// <param name="snrGroupList">シナリオグループリスト</param>
        public ResourceTreeSummaryInfo(IList<IGroupInfo> cmpGroupList, IList<IScenarioGroupInfo> snrGroupList)
        {
            // Root id "0" matches the ParentGroupId value that Init treats as top level.
            IGroupInfo info = new GroupInfo();
            info.Id = "0";
            info.Name = string.Empty;
            info.ParentGroupName = string.Empty;
            info.ParentGroupId = string.Empty;

            ComputerGroupRoot = new TreeNode<IGroupInfo>(info.Id);
            ComputerGroupRoot.Value = info; 

            IScenarioGroupInfo info2 = new ScenarioGroupInfo();
            info2.GroupId = "0";
            info2.GroupName = string.Empty;
            info2.ParentGroupName = string.Empty;
            info2.ParentGroupId = string.Empty;

            ScenarioGroupRoot = new TreeNode<IScenarioGroupInfo>(info2.GroupId);
            ScenarioGroupRoot.Value = info2;

            // When a list is null, Init returns at once and the tree is just the bare root.
            InitComputerGroupTree(ComputerGroupRoot, cmpGroupList);
            InitScenarioGroupTree(ScenarioGroupRoot, snrGroupList);
        }

        /// <summary>
        /// 端末グループツリーを初期化します。
        /// </summary>
        /// <param name="root">ルートグループ</param>
        /// <param name="list">端末グループリスト</param>
        private void InitComputerGroupTree(TreeNode<IGroupInfo> root, IList<IGroupInfo> list)
        {
            if (list == null)
            {
                return;
            }
            // The map holds every node seen so far by id, plus placeholder nodes for parents that
            // have not arrived yet, so the list need not be ordered parents first.
            Dictionary<string, TreeNode<IGroupInfo>> map = new Dictionary<string, TreeNode<IGroupInfo>>();
            foreach (IGroupInfo info in list)
            {
                TreeNode<IGroupInfo> item = new TreeNode<IGroupInfo>(info.Id);
                item.ParentId = info.ParentGroupId;
                item.Value = info;

                // A parent id of "0" attaches the item straight to the root. Example list: B with
                // parent A, then A with parent 0. B creates placeholder A and goes under it; A
                // then joins the root here.
                if ("0".Equals(info.ParentGroupId) == true)
                {
                    root.AddChild(item);
                }
                else
                {
                    TreeNode<IGroupInfo> parent = null;
                    if (map.ContainsKey(item.ParentId) == true)
                    {
                        parent = map[item.ParentId];
                    }
                    else
                    {
                        // The placeholder has no Value and is never attached to the tree itself.
                        // Its children are moved onto the real node once that node appears.
                        parent = new TreeNode<IGroupInfo>(item.ParentId);
                        map.Add(parent.Id, parent);
                    }

                    parent.AddChild(item);
                }

                // If a placeholder already holds this id, its children are copied onto the real
                // node, which then replaces the placeholder in the map. In the example, B moves
                // under the real A.
                if (map.ContainsKey(item.Id) == true)
                {
                    foreach (TreeNode<IGroupInfo> child in map[item.Id].Children)
                    {
                        item.AddChild(child);
                    }
                    map[item.Id] = item;
                }
                else
                {
                    map.Add(item.Id, item);
                }
            }
        }

        /// <summary>
        /// シナリオグループツリーを初期化します。
        /// </summary>
        /// <param name="root">ルートグループ</param>
        /// <param name="list">シナリオグループリスト</param>
        private void InitScenarioGroupTree(TreeNode<IScenarioGroupInfo> root, IList<IScenarioGroupInfo> list)
        {
            // Same one-pass linking as the computer tree, keyed by GroupId and ParentGroupId.
            if (list == null)
            {
                return;
            }
            Dictionary<string, TreeNode<IScenarioGroupInfo>> map = new Dictionary<string, TreeNode<IScenarioGroupInfo>>();
            foreach (IScenarioGroupInfo info in list)
            {
                TreeNode<IScenarioGroupInfo> item = new TreeNode<IScenarioGroupInfo>(info.GroupId);
                item.ParentId = info.ParentGroupId;
                item.Value = info;

                // "0" marks a top-level scenario group attached directly to the root.
                if ("0".Equals(info.ParentGroupId) == true)
                {
                    root.AddChild(item);
                }
                else
                {
                    TreeNode<IScenarioGroupInfo> parent = null;
                    if (map.ContainsKey(item.ParentId) == true)
                    {
                        parent = map[item.ParentId];
                    }
                    else
                    {
                        parent = new TreeNode<IScenarioGroupInfo>(item.ParentId);
                        map.Add(parent.Id, parent);
                    }

                    parent.AddChild(item);
                }

                // A placeholder created earlier for this id gives up its children, and then the
                // real node takes its map entry.
                if (map.ContainsKey(item.Id) == true)
                {
                    foreach (TreeNode<IScenarioGroupInfo> child in map[item.Id].Children)
                    {
                        item.AddChild(child);
                    }
                    map[item.Id] = item;
                }
                else
                {
                    map.Add(item.Id, item);
                }
            }
        }

    }

    /// <summary>
    /// ツリー型のスーパークラスです。
    /// </summary>
    public class TreeNode<T>
    {
        /// <summary>
        /// 子ノードリストを保持するハンドル
        /// </summary>
        private Dictionary<string, TreeNode<T>> map = new Dictionary<string, TreeNode<T>>();

        /// <summary>
        /// Value パラメータ専用の保持ハンドラ
        /// </summary>
        private Dictionary<string, T> valueMap = new Dictionary<string, T>();

        /// <summary>
        /// ノードID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 親ノードID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// ノードの値
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// 値でソートされた子ノードリスト
        /// </summary>
        public ReadOnlyCollection<TreeNode<T>> Children
        {
            // Builds a new sorted snapshot on each read, so later AddChild or DeleteChild calls do
            // not change a list already returned.
            get
            {
                lock (map)
                {
                    // Children are ordered by Value using the default comparer for T, not by
                    // insertion or by id.
                    List<TreeNode<T>> temp = map.Values.OrderBy(node => node.Value).ToList ();
                    return new ReadOnlyCollection<TreeNode<T>>(temp);
                }
            }
        }

        /// <summary>
        /// ソートされた子ノードの値リスト
        /// </summary>
        public ReadOnlyCollection<T> ChildValueList
        {
            get
            {
                lock (map)
                {
                    // The values come from valueMap as stored at AddChild time, so a node's Value
                    // reassigned afterwards is not reflected here. The valueMap is read under the
                    // map lock, which also guards it.
                    List<T> temp = valueMap.Values.ToList();
                    temp.Sort();
                    return new ReadOnlyCollection<T>(temp);
                }
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="id">ノードID</param>
        public TreeNode(string id)
        {
            // A null id is stored as an empty string, which matches how GetChild and DeleteChild
            // treat a null id.
            if (string.IsNullOrEmpty(id) == true)
            {
                this.Id = string.Empty;
            }
            else
            {
                this.Id = id;
            }
        }

        /// <summary>
        /// 指定した子ノードを紐付けます。
        /// </summary>
        /// <param name="node">子ノード</param>
        public void AddChild(TreeNode<T> node)
        {
            lock (map)
            {
                if (node != null)
                {
                    // Ids must be unique among one node's children: a second child with the same
                    // id is logged and rejected with an InternalOperationException, and a null
                    // node is ignored.
                    if (map.ContainsKey(node.Id) == false)
                    {
                        map.Add(node.Id, node);
                        // The value is copied at this moment, which is what ChildValueList later
                        // returns.
                        valueMap.Add(node.Id, node.Value);
                    }
                    else
                    {
                        DpmLog.Error.ErrorFormat("ChildNode : \"{0}\" already exists in Node : \"{1}\"'s children list.", node.Id, this.Id);
                        throw new InternalOperationException (string.Format ("ChildNode : \"{0}\" already exists in Node : \"{1}\"'s children list.", node.Id, this.Id));
                    }
                }
            }
        }

        /// <summary>
        /// 指定した子ノードの紐付けを解除します。
        /// </summary>
        /// <param name="id">子ノードID</param>
        public TreeNode<T> DeleteChild(string id)
        {
            // Removes only a direct child, and returns null when no child has that id. Both
            // dictionaries are updated together under one lock.
            if (string.IsNullOrEmpty(id) == true)
            {
                id = string.Empty;
            }

            TreeNode<T> item = null;

            lock (map)
            {
                if (map.ContainsKey(id) == true)
                {
                    item = map[id];
                    map.Remove(id);
                    valueMap.Remove(id);
                }
            }

            return item;
        }

        /// <summary>
        /// 指定されたノード直下の子ノードを取得します。
        /// </summary>
        /// <param name="id">子ノードID</param>
        public TreeNode<T> GetChild(string id)
        {
            // Looks only one level down, and returns null when the id is absent.
            if (string.IsNullOrEmpty(id) == true)
            {
                id = string.Empty;
            }

            TreeNode<T> item = null;

            lock (map)
            {
                if (map.ContainsKey(id) == true)
                {
                    item = map[id];
                }
            }

            return item;
        }

        /// <summary>
        /// 指定されたノード配下を再帰的に検索します。
        /// </summary>
        /// <param name="id">検索するノードID</param>
        /// <returns>検索結果</returns>
        public TreeNode<T> Search(string id)
        {
            // Direct children are checked first, then each child's subtree is searched depth first
            // in dictionary order, not sorted order. The first match is returned, or null if none
            // is found.
            TreeNode<T> rtn = this.GetChild(id);

            if (rtn == null)
            {
                // This node's lock is held while the search descends, so each child's lock is
                // taken while its parent's is still held.
                lock (map)
                {
                    foreach (TreeNode<T> node in map.Values)
                    {
                        rtn = node.Search(id);

                        if (rtn != null)
                        {
                            break;
                        }
                    }
                }
            }

            return rtn;
        }
    }
}
