/*
 * Builds what the scenario pages of the web console render: drop-down menus, a paged
 * scenario-group table, a lazily expanded scenario-group tree, and key/value detail tables for one
 * scenario. The menu and table builders use only the data passed in. The tree methods query the
 * DPM API bound to the current HTTP session, so they need HttpContext.Current with a session. For
 * a selected scenario, the tree climbs recursively from that scenario's group to the root, and
 * each finished level is nested under its parent node so the whole path arrives populated. Nested
 * table models turn an IScenarioInfo into rows, and the bits of its tag value choose the sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WebConsole.Common.Serialize;
using Caltetix.Dpm.Model;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using System.Web;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Holds only static members, and its shared state is the logger and fixed id values, so the
    /// methods can be called in any order.
    /// </summary>
    public class ScenarioUtility
    {
        // Log
        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        /// <summary>
        /// Compared with the lower-cased OS type in CreateSpecifyFileNameCombBox: only an exact
        /// match picks the "l_" parameter files, and every other non-empty type picks the "w_"
        /// files.
        /// </summary>
        public const string LINUX = "linux";
        public const string LINUX_GPXE = "linux(gpxe)";

        /// <summary>
        /// SNRグループの組込み判定用のIDリスト
        /// </summary>
        public readonly static List<string> BuiltInScenarios = new List<string>(){ 
            "System_AgentUpgrade_Unicast"
            , "System_IPF_AgentUpgrade_Unicast"
            , "System_IPF_LinuxAgentUpgrade_Unicast"
            , "System_LinuxAgentUpgrade_Unicast"
            , "System_WinCEAgentUpgrade_Unicast"
        };
        /// <summary>
        /// SNRグループのRootID
        /// </summary>
        public const string ScenarioRootId = "0";

        #region シナリオ（OS ⇒ OS情報）


        /// <summary>
        /// OS名コンボボックスを生成する
        /// </summary>
        /// <param name="osKindList">OS種類リスト</param>
        /// <param name="select">選択値</param>
        /// <returns>OS名コンボボックス</returns>
        public static SSCMenu CreateOSNameCombBox(IList<OsKind> osKindList, string select)
        {
            // Produces a menu whose item 0 is always a blank entry, so item i+1 corresponds to
            // osKindList[i] and index 0 can stand for "no match".
            logger.Debug("Enter : ScenarioUtility.CreateOSNameCombBox");

            //Null controller
            if (osKindList == null)
            {
                // A null list is treated as empty, which gives a menu holding only the blank
                // entry.
                osKindList = new List<OsKind>();
            }

            // One extra slot is kept for the leading blank; kinds named "A" and "B" give { "",
            // "A", "B" }.
            String[] osNames = new String[osKindList.Count + 1];
            osNames[0] = String.Empty;

            int selectedIndex = 0;
            for (int i = 0; i < osKindList.Count; i++)
            {
                osNames[i + 1] = osKindList[i].OSName;
                // The match is exact and case-sensitive, and if two kinds share the selected name
                // the later one wins; select "B" with the list above gives selectedIndex 2.
                if (!string.IsNullOrEmpty(select) && select.Equals(osKindList[i].OSName))
                {
                    selectedIndex = i + 1;
                }
            }

            // The same array is passed for both item arrays, so every item carries the OS name
            // twice.
            SSCMenu sscCombo = CommonUtility.CreateActionCombBox("osNameCombBox", osNames, osNames);

            // The blank entry is never marked, so with no match, or with a null or empty select,
            // no item is flagged selected.
            if (selectedIndex != 0)
            {
                sscCombo.menuitems[selectedIndex].selected = true;
            }

            logger.Debug("Exit : ScenarioUtility.CreateOSNameCombBox");
            return sscCombo;
        }

        /// <summary>
        /// 指定ファイル名コンボボックスを生成する
        /// </summary>
        /// <param name="specifyFileNameList">指定ファイル名リスト</param>
        /// <param name="select">選択値</param>
        /// <param name="osType">OSタイプ</param>
        /// <returns>指定ファイル名コンボボックス</returns>
        public static SSCMenu CreateSpecifyFileNameCombBox(IList<string> specifyFileNameList, string select, string osType)
        {
            // Lists the parameter files of one OS family with their two-character prefix removed
            // for display. A null or empty osType keeps no file and yields a menu with only the
            // blank entry.
            logger.Debug("Enter : ScenarioUtility.CreateSpecifyFileNameCombBox");

            //Null controller
            if (specifyFileNameList == null)
            {
                // A null list is treated as empty.
                specifyFileNameList = new List<string>();
            }

            IList<string> fileName = new List<string>();
            // Position 0 is the blank entry, so the Nth file kept lands at index N.
            fileName.Insert(0, String.Empty);
            int selectedIndex = 0;

            // Only one of these counters grows in a call because osType is fixed for the whole
            // loop, so the growing counter always equals the index of the last kept file.
            int count_linux = 0;
            int count_win = 0;
            for (int i = 0; i < specifyFileNameList.Count; i++)
            {
                if (!string.IsNullOrEmpty(osType))
                {
                    if (osType.ToLower().Equals(LINUX))
                    {
                        // The prefix test is case-insensitive, so names starting "L_" are kept as
                        // well.
                        if (specifyFileNameList[i].ToLower().StartsWith("l_"))
                        {
                            fileName.Add(specifyFileNameList[i].Substring(2));
                            count_linux++;
                            // Selection compares the original prefixed name, case-sensitively. For
                            // example, osType "Linux", the list { "l_a", "w_b", "L_c" } and select
                            // "L_c" give the items { "", "a", "c" } and selectedIndex 2.
                            if (!string.IsNullOrEmpty(select) && select.Equals(specifyFileNameList[i]))
                            {
                                selectedIndex = count_linux;
                            }
                        }
                    }
                    else
                    {
                        if (specifyFileNameList[i].ToLower().StartsWith("w_"))
                        {
                            fileName.Add(specifyFileNameList[i].Substring(2));
                            count_win++;
                            if (!string.IsNullOrEmpty(select) && select.Equals(specifyFileNameList[i]))
                            {
                                selectedIndex = count_win;
                            }
                        }
                    }
                }
            }

            // Only the stripped names go into the menu, so none of its items carries the "l_" or
            // "w_" prefix.
            SSCMenu sscCombo = CommonUtility.CreateActionCombBox("specifyFileNameCombBox", fileName.ToArray(),
                fileName.ToArray());

            // An item is marked only when a kept file matched select; otherwise nothing is
            // flagged.
            if (selectedIndex != 0)
            {
                sscCombo.menuitems[selectedIndex].selected = true;
            }

            logger.Debug("Exit : ScenarioUtility.CreateSpecifyFileNameCombBox");
            return sscCombo;
        }

        /// <summary>
        /// 空のコンボボックスを作る
        /// </summary>
        /// <param name="stringList">コンボボックスのリスト値</param>
        /// <param name="controlID">コンボボックスのControlID</param>
        public static SSCMenu CreateEmptyCombBox(IList<string> stringList, string controlID)
        {
            // Returns a menu of the given strings preceded by a blank entry, with no item marked
            // selected; controlID becomes the menu's control id.
            logger.Debug("Enter : ScenarioUtility.CreateEmptyCombBox");

            //Null controller
            if (stringList == null)
            {
                stringList = new List<string>();
            }

            // Copies the input so that inserting the blank does not alter the caller's list.
            List<string> list = new List<string>(stringList);
            list.Insert(0, String.Empty);

            logger.Debug("Exit : ScenarioUtility.CreateEmptyCombBox");
            return CommonUtility.CreateActionCombBox(controlID, list.ToArray(), list.ToArray());
        }

        /// <summary>
        /// OS名よりOSタイプを取得する
        /// </summary>
        /// <param name="scenario">シナリオ</param>
        /// <returns>OSタイプ</returns>
        public static string GetOSTypeByName(IScenarioInfo scenario)
        {
            // Scans OsInfo.OSKind for the first kind whose OSName equals OsInfo.OSSelect and
            // returns its OSKind. It returns an empty string when scenario is null or nothing
            // matches.
            logger.Debug("Enter : ScenarioUtility.GetOSTypeByName");
            string osType = String.Empty;
            if (scenario != null)
            {
                IList<OsKind> osKindList = scenario.OsInfo.OSKind;
                foreach (OsKind osKind in osKindList)
                {
                    if (osKind.OSName.Equals(scenario.OsInfo.OSSelect))
                    {
                        osType = osKind.OSKind;
                        // Stops at the first match, whereas BaseInfoTableModel.GetOSType keeps
                        // scanning and returns the last match.
                        break;
                    }
                }
            }

            logger.Debug("Exit : ScenarioUtility.GetOSTypeByName");
            return osType;
        }

        #endregion

        #region シナリオグループ

        /// <summary>
        /// SNRグループ画面のリスト表示
        /// </summary>
        /// <param name="managerId">ManagerId</param>
        /// <param name="scenarioGroupList">SNRグループリスト</param>
        /// <param name="maxRow">最大表示行数（SSC）</param>
        /// <param name="current">現在ページ（SSC）</param>
        /// <returns>SNRグループリスト</returns>
        public static SSCTableView InitScenarioGroupTable(string managerId, IList<IScenarioGroupInfo> scenarioGroupList, int maxRow, int current)
        {
            // Wraps the group list in a ScenarioGroupTableModel and hands it to
            // DPMUtility.CreateSSCTableView together with maxRow and current, which control
            // paging.
            logger.Debug("Enter : ScenarioUtility.InitScenarioGroupTable");

            SSCTableView tableView = new SSCTableView();
            ScenarioGroupTableModel model = new ScenarioGroupTableModel(managerId);
            // Objects and row ids are passed in the same order, so row i carries the GroupId of
            // group i; a null list throws here because ToArray rejects null.
            model.SetObjects(scenarioGroupList.ToArray(), setRowId(scenarioGroupList));
            // The label order must match the key order in ScenarioGroupTableModel.tableColList,
            // because cells are chosen by column index.
            model.head = DPMUtility.CreateCheckBoxTableHeadRow(
                new string[] {Resources.Messages.Text_Name,
                    Resources.Messages.Text_SubgroupCount,
                    Resources.Messages.Text_SnrCount,
                    Resources.Messages.Text_Edit},
                new string[] { "5%", "20%", "35%", "30%", "10%" });
            tableView = DPMUtility.CreateSSCTableView(model, maxRow, current);

            logger.Debug("Exit : ScenarioUtility.InitScenarioGroupTable");
            return tableView;
        }

        private static string[] setRowId(IList<IScenarioGroupInfo> scenarioGroupList)
        {
            // Builds one row id per group from GroupId, in list order; duplicate ids are kept as
            // they are.
            logger.Debug("Enter : ScenarioUtility.setRowId");

            List<string> rowId = new List<string>();
            foreach (IScenarioGroupInfo scenarioGroup in scenarioGroupList)
            {
                rowId.Add(scenarioGroup.GroupId);
            }
            logger.Debug("Exit : ScenarioUtility.setRowId");
            return rowId.ToArray();
        }
        /// <summary>
        /// Type別表示
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>Type</returns>
        public static string GetPackageType(PackageKind type)
        {
            // Maps a package kind to its display label. Unknown values return the invalid-value
            // text and log a warning instead of throwing.
            logger.Debug("Enter :ScenarioUtility..GetPackageType");
            string retType = string.Empty;
            switch (type)
            {
                case PackageKind.HotFix:
                    retType = Resources.Messages.Text_PackageType_Hotfix;
                    break;
                case PackageKind.Application:
                    // For Application and FileTrans, the label comes from Resources.MessagesA
                    // when the manifest's IsDraviriaEdtion() returns true, and from
                    // Resources.Messages otherwise.
                    retType = ProductManager.Instance.ManifestInfo.IsDraviriaEdtion() == true ? Resources.MessagesA.Text_PackageType_Application : Resources.Messages.Text_PackageType_Application;
                    break;
                case PackageKind.FileTrans:
                    retType = ProductManager.Instance.ManifestInfo.IsDraviriaEdtion() == true ? Resources.MessagesA.Text_PackageType_FileTrans : Resources.Messages.Text_PackageType_FileTrans;
                    break;
                case PackageKind.LinuxPatch:
                    retType = Resources.Messages.Text_PackageType_LinuxPatch;
                    break;
                case PackageKind.ServicePack:
                    retType = Resources.Messages.Text_PackageType_SP;
                    break;
                default:
                    retType = Resources.Messages.Text_InvaildValue;
                    logger.Warn("type is wrong. : ScenarioUtility.GetPackageType");
                    break;
            }
            logger.Debug("Exit : ScenarioUtility.GetPackageType");
            return retType;
        }
        #endregion

        /// <summary>
        /// シナリオグループのツリー取得
        /// </summary>
        /// <param name="includeScenario">シナリオを含むか(true:含む、false:含まない)
        /// </param>
        /// <returns>SSCTree</returns>
        public static SSCTree GetScenarioGroupTree(bool includeScenario)
        {
            // Delegates with an empty selected-scenario id.
            return GetScenarioGroupTree(includeScenario, string.Empty);
        }

        /// <summary>
        /// シナリオグループのツリー取得
        /// </summary>
        /// <param name="includeScenario">シナリオを含むか(true:含む、false:含まない)
        /// </param>
        /// <param name="selectedScenarioId">選択したシナリオID</param>
        /// <returns>SSCTree</returns>
        public static SSCTree GetScenarioGroupTree(bool includeScenario, string selectedScenarioId)
        {
            // Returns a tree under a fixed text root. The root's children are either the root's
            // direct groups or, for a selected scenario, the group levels along the path down to
            // that scenario's group, with each level already filled in.
            logger.Debug("Enter : ScenarioUtility.GetScenarioGroupTree");

            SSCTreeNode root = new SSCTreeNode();
            root.id = DPMUtility.CreateTreeNodeId(TreeID.ScenarioGroupTreeID, TreeID.Resource_ScenarioGroupRootID, TreeNodeType.ScenarioGroupList);
            root.nameText = Resources.Messages.TreeNode_Resource_ScenarioGroupRoot; ;
            root.icon = Resources.Images.Img_ScenarioGroup_Root;
            root.action = "javascript:void(0);";
            root.isTextNode = true;
            // The root is marked UnLoaded no matter how many children are added below.
            root.delayStatus = TreeNodeDelayStatus.UnLoaded;

            //シナリオを含めたSNRグループでの表示とシナリオグループのみの表示を切り替える。
            //IncludeScenarioがtrueで、組込み以外のシナリオが選択されている場合は、
            //選択したシナリオの所属グループまで展開した状態で表示し、
            //それ以外は既存の動作通り表示する。

            bool isNormalTree = true; //ツリーデータ取得出来たが、選択したシナリオがSNRグループには所属していない場合は、当該フラグをtrueにする。
            // The selected value is a tree-node id. GetObjectResourceId turns it into the id used
            // both for the built-in check and for GetScenarioInfo.
            string scenarioID = DPMUtility.GetObjectResourceId(selectedScenarioId);

            // A built-in scenario from BuiltInScenarios, an empty selection or a tree without
            // scenarios all skip the expanded path.
            if (includeScenario && !string.IsNullOrEmpty(scenarioID) && !BuiltInScenarios.Contains(scenarioID))
            {
                IScenarioInfo scenarioInfo = null;
                try
                {
                    scenarioInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetScenarioInfo(scenarioID);
                }
                catch (Exception e)
                {
                    // A failing lookup is only logged; scenarioInfo stays null and the normal tree
                    // is built instead.
                    logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", scenarioID, e);
                }
                if(scenarioInfo != null)
                {
                    // Clearing the flag makes the recursive path the only content of the root, so
                    // the normal listing below is skipped.
                    isNormalTree = false;
                    // Starts the upward walk at the scenario's own group, with no child id and no
                    // child nodes yet.
                    List<SSCTreeNode> children = GetChildSNRGroupNodes(scenarioInfo.ScenarioGroupId, string.Empty, null, includeScenario);
                    root.Add(children);
               }
            }

            if (isNormalTree)
            {
                // Normal path: the root's direct groups, fetched in one API call.
                IList<IScenarioGroupInfo> scenarioGroupList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.
                    GetDirectGroupOfScenarioGroup().ScenarioGroupList;
                // The API list is copied before sorting so its own order is untouched. List.Sort
                // uses the groups' default comparison and throws InvalidOperationException when
                // the element type offers none.
                List<IScenarioGroupInfo> scenarioGroupListForSorting = new List<IScenarioGroupInfo>(scenarioGroupList);
                scenarioGroupListForSorting.Sort();
                if (scenarioGroupListForSorting != null && scenarioGroupListForSorting.Count > 0)
                {
                    foreach (IScenarioGroupInfo scenarioGroupInfo in scenarioGroupListForSorting)
                    {
                        // Each group node decides from its own counts whether it is already a
                        // leaf.
                        root.Add(CreateSNRGroupNode(scenarioGroupInfo, includeScenario));
                    }
                }
            }

            SSCTree tree = new SSCTree();
            tree.rootnode = root;

            logger.Debug("Exit : ScenarioUtility.GetScenarioGroupTree");

            return tree;
        }

        /// <summary>
        /// 下位グループのツリー取得
        /// </summary>
        /// <param name="groupId">シナリオグループID</param>
        /// <param name="includeScenario">シナリオを含むか(true:含む、false:含まない)
        /// </param>
        /// <returns>下位ノードのリスト</returns>
        public static List<SSCTreeNode> GetSubScenarioGroupTree(string groupId, bool includeScenario)
        {
            // Loads the children of one expanded group node. Its direct subgroups come first,
            // sorted, and then, when includeScenario is true, its direct scenarios in API order.
            List<SSCTreeNode> children = new List<SSCTreeNode>();

            // The incoming value is a tree-node id and is converted to the group id the API
            // expects.
            string parentId = DPMUtility.GetObjectResourceId(groupId);

            children.AddRange(GetChildSNRGroupNodes(parentId, includeScenario));
            if (includeScenario)
            {
                children.AddRange(GetChildScenarioNodes(parentId));
            }

            return children;
        }

        /// <summary>
        /// Builds a group node keyed by GroupId. The node is selectable through selectSnrGrp only
        /// in the tree with scenarios; otherwise its action does nothing.
        /// </summary>
        private static SSCTreeNode CreateSNRGroupNode(IScenarioGroupInfo groupInfo, bool includeScenario)
        {
            SSCTreeNode node = new SSCTreeNode();

            node.id = DPMUtility.CreateTreeNodeId(TreeID.ScenarioGroupTreeID, groupInfo.GroupId, TreeNodeType.ScenarioGroup);
            node.nameText = groupInfo.GroupName;
            node.icon = Resources.Images.Img_ScenarioGroup;
            node.action = includeScenario ? "javascript:selectSnrGrp();" : "javascript:void(0);";
            // In the tree with scenarios, a group is a leaf only when it has neither direct
            // subgroups nor direct scenarios. For example, 0 subgroups and 3 scenarios stays
            // expandable here but is marked Loaded in the tree without scenarios.
            if (includeScenario)
            {
                //シナリオを含むツリーの場合は、下位グループの数が0、シナリオ数が0のどちらも満たすなら子要素が存在しない
                if (groupInfo.DirectSubGroupCount <= 0 && groupInfo.DirectScenarioCount <= 0)
                {
                    node.delayStatus = TreeNodeDelayStatus.Loaded;
                }
            }
            else
            {
                //シナリオを含めないツリー場合は、下位グループの数が0を満して場合のみ子要素は存在しない
                if (groupInfo.DirectSubGroupCount <= 0)
                {
                    // Nodes that are not marked Loaded keep SSCTreeNode's default delayStatus,
                    // which this code never sets.
                    node.delayStatus = TreeNodeDelayStatus.Loaded;
                }
            }
            return node;
        }

        /// <summary>
        /// Scenario nodes are keyed by ScenarioName while group nodes are keyed by GroupId, so the
        /// two kinds of node id come from different fields.
        /// </summary>
        private static SSCTreeNode CreateSenarioNode(IScenarioInfo scenarioInfo)
        {
            SSCTreeNode node = new SSCTreeNode();

            node.id = DPMUtility.CreateTreeNodeId(TreeID.ScenarioGroupTreeID, scenarioInfo.ScenarioName, TreeNodeType.Scenario);
            node.nameText = scenarioInfo.ScenarioName;
            node.icon = Resources.Images.Img_Scenario;
            node.action = "javascript:selectSnr();";
            node.delayStatus = TreeNodeDelayStatus.Loaded;//SNRは下位オブジェクトを持たないため

            return node;
        }

        /// <summary>
        /// Fetches the direct subgroups of the given parent id and returns them, sorted, as group
        /// nodes; scenarios are never added here.
        /// </summary>
        private static List<SSCTreeNode> GetChildSNRGroupNodes(string groupName, bool includeScenario)
        {

            List<SSCTreeNode> children = new List<SSCTreeNode>();
            IList<IScenarioGroupInfo> subGroups =
                DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(groupName).ScenarioGroupList;
            // Copying before the sort leaves the API's list in its original order.
            List<IScenarioGroupInfo> subGroupsForSorting = new List<IScenarioGroupInfo>(subGroups);
            subGroupsForSorting.Sort();

            if (subGroupsForSorting != null && subGroupsForSorting.Count > 0)
            {
                foreach (IScenarioGroupInfo sNRGroup in subGroupsForSorting)
                {
                    children.Add(CreateSNRGroupNode(sNRGroup, includeScenario));
                }
            }
            return children;
        }

        /// <summary>
        /// Recursive walk from a scenario's group up to the root. Each call builds the node list
        /// for one level: the parent's direct subgroups, sorted, then its scenarios unless it is
        /// the root. The list built one level below is hung under the subgroup whose GroupId equals
        /// childSNRGroupId. The call then recurses on the parent's ParentGroupId, so the outermost
        /// result is the root's level.
        /// </summary>
        private static List<SSCTreeNode> GetChildSNRGroupNodes(string parentSNRGroupId, string childSNRGroupId, List<SSCTreeNode> childNodes, bool includeScenario)
        {
            List<SSCTreeNode> children = new List<SSCTreeNode>();
            // One API call per level returns both the subgroups and ParentGroupId, which is used
            // below to climb.
            ScenarioGroupListInfo parentSNRGroup =
                DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(parentSNRGroupId);

            List<IScenarioGroupInfo> subGroupsForSorting = new List<IScenarioGroupInfo>(parentSNRGroup.ScenarioGroupList);
            subGroupsForSorting.Sort();

            if (subGroupsForSorting != null && subGroupsForSorting.Count > 0)
            {
                foreach (IScenarioGroupInfo sNRGroupInfo in subGroupsForSorting)
                {
                    SSCTreeNode node = CreateSNRGroupNode(sNRGroupInfo, includeScenario);

                    // On the first call childSNRGroupId is empty and childNodes is null, so
                    // nothing is attached at the lowest level.
                    if (sNRGroupInfo.GroupId.Equals(childSNRGroupId) &&
                        childNodes != null && childNodes.Count > 0 )
                    {
                        node.Add(childNodes);
                        // The node that receives the preloaded children is marked UnLoaded.
                        node.delayStatus = TreeNodeDelayStatus.UnLoaded;
                    }
                    children.Add(node);
                }
            }

            //Add SNRs
            if (!ScenarioRootId.Equals(parentSNRGroupId))//not root node
            {
                // The root's scenarios are not listed; every other level lists its own direct
                // scenarios after its subgroups.
                children.AddRange(GetChildScenarioNodes(parentSNRGroupId));
            }

            //Call recursive when not root node
            if (!ScenarioRootId.Equals(parentSNRGroup.ParentGroupId) ||
                !ScenarioRootId.Equals(parentSNRGroupId)) //Not root node or current node 
            {
                // The deeper call's result replaces this level's list, so only the root-level list
                // reaches GetScenarioGroupTree.
                children = GetChildSNRGroupNodes(parentSNRGroup.ParentGroupId, parentSNRGroupId, children, includeScenario);
            }
            return children;

        }

        /// <summary>
        /// Lists one group's direct scenarios as leaf nodes in the order the API returns them; the
        /// numeric arguments are passed through unchanged.
        /// </summary>
        private static List<SSCTreeNode> GetChildScenarioNodes(string groupId)
        {
            List<SSCTreeNode> children = new List<SSCTreeNode>();
            IList<IScenarioInfo> scenarios =
                 DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectScenarioOfScenarioGroup(groupId, 1, 5, 10000).ScenarioList;
            if (scenarios != null && scenarios.Count > 0)
            {
                foreach (IScenarioInfo scenarioInfo in scenarios)
                {
                    children.Add(CreateSenarioNode(scenarioInfo));
                }
            }
            return children;
        }


        #region シナリオタイプ
        
        /// <summary>
        /// シナリオタイプの表示文字列を取得する
        /// </summary>
        /// <param name="type">シナリオタイプ</param>
        /// <returns>シナリオタイプの表示文字列</returns>
        public static string GetScenarioType(Int32 type)
        {
            // Turns a bit-flag scenario type into a label. It appends the text of every set flag,
            // each followed by Text_Dot, in the fixed order HW, OS, Software, Backup, Restore,
            // Disk, CollectHWInfo.
            logger.Debug("Enter : ScenarioUtility.GetScenarioType");

            logger.DebugFormat("GetScenarioType.ScenarioType = {0}", type);
            string tempScenario = string.Empty;
            //逐次変更するところ
            int[] isTypeList = { (int)ScenarioKiand.HW,(int)ScenarioKiand.OS,(int)ScenarioKiand.Software,
                                   (int)ScenarioKiand.Backup,(int)ScenarioKiand.Restore,(int)ScenarioKiand.Disk,(int)ScenarioKiand.CollectHWInfo};
            // This array is parallel to isTypeList (entry i labels flag i), so the two arrays must
            // be changed together.
            string[] outputStringList = {Resources.Messages.Text_HwSetting,Resources.Messages.Text_OS,Resources.Messages.Text_ScenarioType_Soft, Resources.Messages.Text_ScenarioType_Backup,
                    Resources.Messages.Text_ScenarioType_Restore, Resources.Messages.Text_ScenarioType_Disk,Resources.Messages.Text_ScenarioType_HWInfo};
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            for (int i = 0; i < isTypeList.Length; i++)
            {
                // Any overlap with the flag counts. A type with the HW and Backup bits yields the
                // HW text, Text_Dot, the Backup text and Text_Dot before trimming.
                if ((type & isTypeList[i]) != 0)
                {
                    result.Append(outputStringList[i]).Append(Resources.Messages.Text_Dot);
                }
            }
            tempScenario = result.ToString();
            // A type with none of the listed bits, including 0, returns an empty string.
            if (!String.Empty.Equals(tempScenario))
            {
                // When the last separator ends the string, exactly one character is removed from
                // the end.
                if ((tempScenario.LastIndexOf(Resources.Messages.Text_Dot) == (tempScenario.Length - 1)))
                {
                    tempScenario = tempScenario.Substring(0, (tempScenario.Length - 1));
                }
            }
            logger.Debug("Exit : ScenarioUtility.GetScenarioType");
            return tempScenario;
        }
        #endregion

        #region 基本情報


        /// <summary>
        /// 基本情報を表示する
        /// </summary>
        /// <param name="scenarioInfo">シナリオ</param>
        /// <returns>基本情報</returns>
        public static SSCObjectTableView InitBaseInfoTable(IScenarioInfo scenarioInfo)
        {
            // Wraps the scenario in a BaseInfoTableModel, whose ConvertToRows builds the rows
            // later. scenarioInfo must not be null, because the debug arguments read its
            // properties before the logger is called.
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", "ScenarioUtility");
            logger.DebugFormat("InitBaseInfoTable.ScenarioName = {0},ScenarioGroup = {1}", scenarioInfo.ScenarioName, scenarioInfo.ScenarioGroupName);
            BaseInfoTableModel tableModel = new BaseInfoTableModel();
            tableModel.SetObject(scenarioInfo);

            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = tableModel;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", "ScenarioUtility");
            return tableView;
        }

        /// <summary>
        /// For each set flag, adds the enum that ReadEnum returns for the flag's position in
        /// isTypeList (Disk 0, Restore 1, Backup 2, Software 3, OS 4, HW 5), not for the flag value
        /// itself. A type with only the OS bit passes 4 to ReadEnum. CollectHWInfo has no position
        /// and never contributes.
        /// </summary>
        public static List<ScenarioKiand> GetScenarioTypeKind(Int32 type)
        {
            logger.DebugFormat("Enter : {0}.GetScenarioType", "ScenarioUtility");

            logger.DebugFormat("GetScenarioType.ScenarioType = {0}", type);
            List<ScenarioKiand> scenarioKiandType = new List<ScenarioKiand>();
            
            //逐次変更するところ
            Int32 templateKind;
            int[] isTypeList = { (int)ScenarioKiand.Disk, (int)ScenarioKiand.Restore,(int)ScenarioKiand.Backup,
                                   (int)ScenarioKiand.Software,(int)ScenarioKiand.OS, (int)ScenarioKiand.HW};
            for (int i = 0; i < isTypeList.Length; i++)
            {
                if ((type & isTypeList[i]) != 0)
                {
                    templateKind = i;
                    scenarioKiandType.Add((ScenarioKiand)Caltetix.Dpm.Model.DataAccessHelper.ReadEnum(typeof(ScenarioKiand), templateKind));
                }
            }

            logger.DebugFormat("Exit : {0}.GetScenarioType", "ScenarioUtility");
            return scenarioKiandType;
        }
        
        #endregion

        #region 更新情報

        /// <summary>
        /// 更新情報のテーブルを表示する
        /// </summary>
        /// <param name="scenarioInfo">シナリオ</param>
        /// <returns>更新情報テーブル</returns>
        public static SSCObjectTableView InitOptionInfoTable(IScenarioInfo scenarioInfo)
        {
            // Wraps the scenario in an OptionInfoTableModel without checking it; that model's
            // ConvertToRows does the validation.
            logger.DebugFormat("Enter : {0}.InitOptionInfoTable", "ScenarioUtility");

            
            OptionInfoTableModel tableModel = new OptionInfoTableModel();
            tableModel.SetObject(scenarioInfo);

            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = tableModel;

            logger.DebugFormat("Exit : {0}.InitOptionInfoTable", "ScenarioUtility");
            return tableView;
        }
        #endregion

        #region ScenarioGroupTableModel

        /// <summary>
        /// Table model for the group list. The column index given to ConvertToCell picks a key from
        /// tableColList, and managerId goes into the tree-node ids used by the name link and the
        /// edit call.
        /// </summary>
        class ScenarioGroupTableModel : SSCTableModel
        {
            private const string COL_GROUPNAME = "Name";
            private const string COL_SUBGROUPCOUNT = "SubGroupCount";
            private const string COL_SCENARIOCOUNT = "ScenarioCount";
            private const string COL_EDIT = "Edit";

            private string managerId;
            /// <summary>
            /// The order here defines the column indexes and has to match the header labels set in
            /// InitScenarioGroupTable.
            /// </summary>
            private static string[] tableColList = new string[] { 
            COL_GROUPNAME,
            COL_SUBGROUPCOUNT,
            COL_SCENARIOCOUNT,
            COL_EDIT };

            /// <summary>
            /// The base class receives the column count, which is 4.
            /// </summary>
            public ScenarioGroupTableModel(string mngId)
                : base(tableColList.Length)
            {
                this.managerId = mngId;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                // obj is expected to be an IScenarioGroupInfo, because every case reads its
                // members directly.
                IScenarioGroupInfo info = obj as IScenarioGroupInfo;

                switch (tableColList[column])
                {
                    case COL_GROUPNAME:
                        // The name cell links to the group's tree node under managerId, and its
                        // image, text and sort key all use the group name.
                        string target = DPMUtility.CreateTreeNodeId(
                            this.managerId, info.GroupId, TreeNodeType.ScenarioGroup);
                        string link = DPMUtility.GetActionSelectedUrl(target);
                        cell = DPMUtility.CreateImageLinkSortCell(info.GroupName, link,
                            Resources.Images.Img_ScenarioGroup, info.GroupName, info.GroupName);
                        break;
                    case COL_SUBGROUPCOUNT:
                        int tempSubGroupCount = info.DirectSubGroupCount;
                        // Shows the direct count over the total and sorts by the total; 2 direct
                        // subgroups out of 5 display "2/5" and sort as 5.
                        cell = DPMUtility.CreateNumberSortCell(
                            tempSubGroupCount.ToString() + "/" + info.SubGroupCount.ToString(), info.SubGroupCount);
                        break;
                    case COL_SCENARIOCOUNT:
                        int tempScenarioCount = info.DirectScenarioCount;
                        // Scenario counts use the same direct/total display and sort by the total.
                        cell = DPMUtility.CreateNumberSortCell(
                            tempScenarioCount.ToString() + "/" + info.ScenarioCount.ToString(), info.ScenarioCount);
                        break;
                    case COL_EDIT:
                        string editTarget = DPMUtility.CreateTreeNodeId(
                            this.managerId, info.GroupId, TreeNodeType.ScenarioGroup);
                        //javascript関数に変数を渡すとき、若し変数の中に ' があったら、プログラムを誤動作するのを避けるため、 ' を置換する
                        //同じく、ついでに改ざん問題を避けるため、 \\ も置換する
                        string editJS = "javascript:editScenarioGroup('" + info.GroupName.Replace("\\", "\\\\").Replace("\'", "\\\'") + "','" + editTarget + "')";
                        cell = DPMUtility.CreatePropertyCell(editJS);
                        break;
                    default:
                        // A key with no case leaves the blank cell created at the top of the
                        // method.
                        logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                        break;
                }
                return cell;
            }

        }

        #endregion

        #region 基本情報のテーブルデータ

        /// <summary>
        /// 編集前後の内容による種類
        /// </summary>
        enum ScenarioType
        {
            /// <summary>
            /// 巡回
            /// </summary>
            [EnumDescription("0")]
            Probe = 0,
            /// <summary>
            /// 配備
            /// </summary>
            [EnumDescription("1")]
            Restore = 1,
            /// <summary>
            /// バックアップ
            /// </summary>
            [EnumDescription("2")]
            Backup = 2,
            /// <summary>
            /// ソフト更新
            /// </summary>
            [EnumDescription("3")]
            Package = 3,
            /// <summary>
            /// OS構成
            /// </summary>
            [EnumDescription("4")]
            OS = 4,
            /// <summary>
            /// 機器構成
            /// </summary>
            [EnumDescription("5")]
            HW = 5
        }

        /// <summary>
        /// Builds the basic-information detail table: name, group and kind rows, then one titled
        /// section for each scenario type present in ScenarioTagInfo.
        /// </summary>
        class BaseInfoTableModel : SSCObjectTableModel
        {

            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // A null object, or one that is not an IScenarioInfo, yields an empty row array.
                IScenarioInfo scenarioInfo = obj as IScenarioInfo;

                List<SSCTableRow> list = new List<SSCTableRow>();
                if (scenarioInfo != null)
                {
                    list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioName, scenarioInfo.ScenarioName));
                    list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ScenarioGroup, scenarioInfo.ScenarioGroupName));
                    list.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Kind, ScenarioUtility.GetScenarioType(scenarioInfo.ScenarioTagInfo)));
                    // Sections are chosen from the nested GetScenarioType, which yields
                    // ScenarioType values, not from the label string shown in the row above.
                    List<ScenarioType> typeList = this.GetScenarioType(scenarioInfo.ScenarioTagInfo);
                    // Sections always appear in the fixed order HW, OS, software update,
                    // backup/restore.
                    if (typeList.Contains(ScenarioType.HW))
                    {
                        list.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_HwSetting, 2));
                        List<SSCTableRow> hwRowList = this.GetHWSettingRows(scenarioInfo);
                        list.AddRange(hwRowList);
                    }
                    if (typeList.Contains(ScenarioType.OS))
                    {
                        list.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_OSSetting, 2));
                        List<SSCTableRow> osRowList = this.GetOSSettingRows(scenarioInfo);
                        list.AddRange(osRowList);
                    }
                    if (typeList.Contains(ScenarioType.Package))
                    {
                        list.Add(DPMUtility.CreateColSpanTableRow(Resources.Messages.Text_Update_App, 2));
                        List<SSCTableRow> packageRowList = this.GetPackageSettingRows(scenarioInfo);
                        list.AddRange(packageRowList);
                    }
                    // Backup and restore share one section. When both bits are set, the backup
                    // title and the backup rows are used.
                    if (typeList.Contains(ScenarioType.Backup) || typeList.Contains(ScenarioType.Restore))
                    {
                        bool scenarioTypeBlackup = false;
                        string Text = Resources.Messages.Text_ScenarioType_Restore;
                        if (typeList.Contains(ScenarioType.Backup))
                        {
                            scenarioTypeBlackup = true;
                            Text = Resources.Messages.Text_ScenarioType_Backup;
                        }
                        list.Add(DPMUtility.CreateColSpanTableRow(Text, 2));
                        List<SSCTableRow> backupRowList = this.GetBackupSettingRows(scenarioInfo, scenarioTypeBlackup);
                        list.AddRange(backupRowList);
                    }
                }

                return list.ToArray();
            }

            /// <summary>
            /// シナリオ種類取得
            /// </summary>
            /// <param name="type">タイプ</param>
            /// <returns>種類</returns>
            private List<ScenarioType> GetScenarioType(Int32 type)
            {
                // Maps each set flag to the ScenarioType numbered with the flag's position in
                // isTypeList, so this order must follow the ScenarioType numbering: Disk→Probe,
                // Restore→Restore, Backup→Backup, Software→Package, OS→OS, HW→HW. For example, the
                // Backup and HW bits give [Backup, HW]. The Disk bit gives Probe, for which
                // ConvertToRows adds no section.
                logger.DebugFormat("Enter : {0}.GetScenarioType", "ScenarioUtility");

                logger.DebugFormat("GetScenarioType.ScenarioType = {0}", type);

                List<ScenarioType> scenarioTypeList = new List<ScenarioType>();

                //逐次変更するところ
                int templateKind;
                int[] isTypeList = { (int)ScenarioKiand.Disk, (int)ScenarioKiand.Restore,(int)ScenarioKiand.Backup,
                                   (int)ScenarioKiand.Software,(int)ScenarioKiand.OS, (int)ScenarioKiand.HW};
                for (int i = 0; i < isTypeList.Length; i++)
                {
                    if ((type & isTypeList[i]) != 0)
                    {
                        templateKind = i;
                        scenarioTypeList.Add((ScenarioType)Caltetix.Dpm.Model.DataAccessHelper.ReadEnum(typeof(ScenarioType), templateKind));
                    }
                }
                
                logger.DebugFormat("Exit : {0}.GetScenarioType", "ScenarioUtility");
                return scenarioTypeList;
            }

            /// <summary>
            /// ハードウェア構成の設定の情報列を取得する
            /// </summary>
            /// <param name="scenario">ハードウェア構成の設定の情報</param>
            /// <returns>ハードウェア構成の設定の情報</returns>

            private List<SSCTableRow> GetHWSettingRows(IScenarioInfo scenario)
            {
                // Adds one row per selected image file. Only the first row carries the label, and
                // later rows have an empty key so they read as a continuation. A null or empty
                // selection adds no rows under the section title.
                List<SSCTableRow> hwSettingRowList = new List<SSCTableRow>();

                if (scenario.HwInfo.ImageFileSelect != null && scenario.HwInfo.ImageFileSelect.Count > 0)
                {
                    int j = 0;
                    foreach (var keyItem in scenario.HwInfo.ImageFileSelect)
                    {
                        if (j == 0)
                        {
                            hwSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ImageFileName, keyItem));
                        }
                        else
                        {
                            hwSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, keyItem));
                        }
                        j++;
                    }
                }
                return hwSettingRowList;
            }

            /// <summary>
            /// OS構成の設定の情報列を取得する
            /// </summary>
            /// <param name="scenario">OS構成の設定の情報</param>
            /// <returns>OS構成の設定の情報</returns>
            private List<SSCTableRow> GetOSSettingRows(IScenarioInfo scenario)
            {
                List<SSCTableRow> osSettingRowList = new List<SSCTableRow>();

                // The OS type row is looked up from the kind list by the selected OS name.
                osSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_OSName, scenario.OsInfo.OSSelect));
                osSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_OSType, this.GetOSType(scenario)));
                // When no parameter file is set, the row shows the fixed by-equipment-name text
                // instead of a file name.
                if (!scenario.OsInfo.SetParameterFile)
                {
                    osSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ParameterFile, Resources.Messages.Text_AssignByEquipmentName));
                }
                else
                {
                    string fileName = scenario.OsInfo.FileNameSelect;
                    // The prefix removal here is case-sensitive, unlike the lower-cased test in
                    // CreateSpecifyFileNameCombBox. "w_abc" shows "abc", while "W_abc" is shown
                    // unchanged.
                    if (fileName.StartsWith("w_") || fileName.StartsWith("l_"))
                    {
                        fileName = fileName.Remove(0, 2);
                    }
                    osSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_ParameterFile, fileName));
                }
                return osSettingRowList;
            }

            /// <summary>
            /// OSタイプを取得する
            /// </summary>
            /// <param name="scenario">シナリオ</param>
            /// <returns>OSタイプ</returns>
            private string GetOSType(IScenarioInfo scenario)
            {
                // Scans every kind without stopping, so when several share the selected name the
                // last one's type is returned; the result is empty when none matches.
                string tempOSType = string.Empty;
                foreach (var keyItem in scenario.OsInfo.OSKind)
                {
                    if (scenario.OsInfo.OSSelect.Equals(keyItem.OSName))
                    {
                        tempOSType = keyItem.OSKind;
                    }
                }
                return tempOSType;
            }

            /// <summary>
            /// ソフト更新設定の情報列を取得する
            /// </summary>
            /// <param name="scenario">ソフト更新の設定の情報</param>
            /// <returns>ソフト更新設定の情報</returns>
            private List<SSCTableRow> GetPackageSettingRows(IScenarioInfo scenario)
            {
                // Builds the software-update section. It lists hotfixes then applications under
                // one label, followed by the timing and after-operation rows and the transfer-mode
                // row. The multicast detail rows are added only when the unicast bit is clear.
                List<SSCTableRow> softSettingRowList = new List<SSCTableRow>();
                if (scenario.HotfixInfo.HotfixSelect != null)
                {
                    // Only the first hotfix carries the label; the rest get an empty key.
                    int j = 0;
                    foreach (var keyItem in scenario.HotfixInfo.HotfixSelect)
                    {
                        if (j == 0)
                        {
                            softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SPHotfix, keyItem));
                            j++;
                        }
                        else
                        {
                            softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, keyItem));
                        }
                    }
                }
                if (scenario.ApInfo.ApplicationSelect != null)
                {
                    int i = 0;
                    foreach (var keyItem in scenario.ApInfo.ApplicationSelect)
                    {
                        if (i == 0)
                        {
                            // The first application gets the label only when there were no
                            // hotfixes, so the label appears once, on the first item of the
                            // combined list. With no hotfixes and applications { x, y }, x is
                            // labelled; with one hotfix h, h is labelled and x is left blank.
                            if (scenario.HotfixInfo.HotfixSelect == null || scenario.HotfixInfo.HotfixSelect.Count == 0)
                            {
                                softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SPHotfix, keyItem));
                            }
                            else
                            {
                                softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, keyItem));
                            }
                            i++;
                        }
                        else
                        {
                            softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(string.Empty, keyItem));
                        }
                    }
                }
                // With neither hotfixes nor applications, a single labelled row with an empty
                // value is added so the section still shows the entry.
                if ((scenario.HotfixInfo.HotfixSelect == null || scenario.HotfixInfo.HotfixSelect.Count == 0) &&
                    (scenario.ApInfo.ApplicationSelect == null || scenario.ApInfo.ApplicationSelect.Count == 0))
                {
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SPHotfix, string.Empty));
                }
                string temp = string.Empty;

                // UpdateAtOnce chooses between the after-distribution text and the next-startup
                // text.
                if (scenario.HotfixInfo.UpdateAtOnce)
                {
                    temp = Resources.Messages.Text_PerformAfterDistribution;
                }
                else
                {
                    temp = Resources.Messages.Text_PerformAtNextStartup;
                }
                softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SpecifyUpdateExeTiming, temp));

                string rebootSetting = string.Empty;
                string updateSetting = string.Empty;

                // Mode is a bit set, and the Reboot bit alone decides the after-operation text.
                if ((scenario.HotfixInfo.Mode & Convert.ToInt32(ScenarioMode.Reboot)) != 0)
                {
                    rebootSetting = Resources.Messages.Text_RestartAfterApplying;
                }
                else
                {
                    rebootSetting = Resources.Messages.Text_DoNotSpecify;
                }
                softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_AfterOperateSetting, rebootSetting));
                // A set unicast bit adds only the condition row; a clear one adds the multicast
                // condition plus its detail rows.
                if ((scenario.HotfixInfo.Mode & Convert.ToInt32(ScenarioMode.Unicast)) != 0)
                {
                    updateSetting = Resources.Messages.Text_TransUseUnicast;
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SpecifyUpdateExeCondition, updateSetting));
                }
                else
                {
                    updateSetting = Resources.Messages.Text_TransUseMulticast;
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SpecifyUpdateExeCondition, updateSetting));
                    // Here a limit of 0 is shown as an empty value rather than "0".
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MaxTargets, scenario.HotfixInfo.Hotfixoption.TargetMaxNum == 0 ? "" : scenario.HotfixInfo.Hotfixoption.TargetMaxNum.ToString()));
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MaxWaitTime, scenario.HotfixInfo.Hotfixoption.WaitMaxTime == 0 ? "" : scenario.HotfixInfo.Hotfixoption.WaitMaxTime.ToString()));
                    // The multicast address and TTL come from ExecutionInfo.DetailOption; the
                    // restore rows read the same TTL.
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MulticastIPAddress_Package, scenario.ExecutionInfo.DetailOption.UpAppAddress));
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MulticastTTL, scenario.ExecutionInfo.DetailOption.TTL.ToString()));
                    string transRate = Resources.Messages.Text_DoNotSpecify;
                    // The rate shows the value followed by the unit text only when MaxTransRate is
                    // on; otherwise it shows the do-not-specify text.
                    if (scenario.ExecutionInfo.DetailOption.MaxTransRate)
                    {
                        transRate = scenario.ExecutionInfo.DetailOption.MaxTransRateValue.ToString() + Resources.Messages.Text_TransRate;
                    }
                    softSettingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MaxTransRate, transRate));
                }
                return softSettingRowList;
            }

            /// <summary>
            /// バックアップ・配備設定の情報列を取得する
            /// </summary>
            /// <param name="scenario">追加コンポーネント設定の情報</param>
            /// <param name="backup">バックアップの場合、真</param>
            /// <returns>バックアップ・配備設定の情報</returns>
            private List<SSCTableRow> GetBackupSettingRows(IScenarioInfo scenario, bool backup)
            {
                // Builds the backup or restore section. The image file and hidden-partition rows
                // are always present. Backup adds comment, compression, generation-count and
                // verify rows, and restore adds the transfer-mode rows.
                List<SSCTableRow> backupSetttingRowList = new List<SSCTableRow>();
                
                backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                    Resources.Messages.Text_ImageFile, scenario.BackupInfo.ImageFileName));
                if (backup)
                {
                    backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_Comment, scenario.BackupInfo.Comment));
                }
                string hidePatition = Resources.Messages.Text_NO;
                // HidePartition true shows the ignore text, otherwise the no text.
                if (scenario.ExecutionInfo.DetailOption.HidePartition)
                {
                    hidePatition = Resources.Messages.Text_Ingnore;
                }
                backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                    Resources.Messages.Text_HidePartition, hidePatition));
                if (backup)
                {
                    string compressData = Resources.Messages.Text_DoNotCompress;
                    if (scenario.ExecutionInfo.DetailOption.CompressionData)
                    {
                        compressData = Resources.Messages.Text_Compression;
                    }
                    backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_CompressData, compressData));
                }
                else
                {
                    string updateSetting = string.Empty;
                    // For restore, the unicast bit of BackupInfo.Mode decides the condition row.
                    // Unlike the software section, multicast limits of zero are shown here as "0".
                    if ((scenario.BackupInfo.Mode & Convert.ToInt32(ScenarioMode.Unicast)) != 0)
                    {
                        updateSetting = Resources.Messages.Text_TransUseUnicast;
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SpecifyUpdateExeCondition, updateSetting));
                    }
                    else
                    {
                        updateSetting = Resources.Messages.Text_TransUseMulticast;
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SpecifyUpdateExeCondition, updateSetting));
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_MaxTargets, scenario.BackupInfo.TargetMaxNumber.ToString()));
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_MaxWaitTime, scenario.BackupInfo.WaitMaxTime.ToString()));
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_MulticastIPAddress_Restore, scenario.ExecutionInfo.DetailOption.BackResIPAddress));
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_MulticastTTL, scenario.ExecutionInfo.DetailOption.TTL.ToString()));
                        string transRate = Resources.Messages.Text_DoNotSpecify;
                        if (scenario.ExecutionInfo.DetailOption.MaxTransRate)
                        {
                            transRate = scenario.ExecutionInfo.DetailOption.MaxTransRateValue.ToString()
                                + Resources.Messages.Text_TransRate;
                        }
                        backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_MaxTransRate, transRate));
                    }
                }

                if (backup)
                {
                    backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_NumberOfBackupGenerations, scenario.BackupInfo.StoresBackupFileNumber.ToString()));

                    string verifyData = Resources.Messages.Text_NO;
                    // Only VerifyKind.Use shows yes; every other level shows no.
                    if (scenario.BackupInfo.VerifyLevel == VerifyKind.Use)
                    {
                        verifyData = Resources.Messages.Text_Yes;
                    }
                    backupSetttingRowList.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_CreateVerifyData, verifyData));
                }

                return backupSetttingRowList;
            }
        }

        #endregion

        #region 更新情報用のテーブルデータ

        /// <summary>
        /// 「更新情報」タブのテーブルモデル
        /// </summary>
        class OptionInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// OjectをTableRow
            /// </summary>
            /// <param name="obj">OjectをTableRow</param>
            /// <returns>TableRow</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Throws InternalOperationException.ArgumentError for a null object, an object
                // that is not an IScenarioInfo, or a scenario with an empty name.
                // BaseInfoTableModel returns no rows in the same case.
                IScenarioInfo scenario = obj as IScenarioInfo;
                if (scenario == null || string.IsNullOrEmpty(scenario.ScenarioName))
                {
                    throw InternalOperationException.ArgumentError;
                }

                List<SSCTableRow> rows = new List<SSCTableRow>();

                // Produces exactly two yes/no rows from ExecutionInfo: forced reboot before
                // execution and power-off after execution.
                string reBoot = Resources.Messages.Text_NO;
                if (scenario.ExecutionInfo.Reboot)
                {
                    reBoot = Resources.Messages.Text_Yes;
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow(
                    Resources.Messages.Text_ForceRebootBeforeExe, reBoot));
                string shutDown = Resources.Messages.Text_NO;
                if (scenario.ExecutionInfo.Shutdown)
                {
                    shutDown = Resources.Messages.Text_Yes;
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow(
                    Resources.Messages.Text_TurnOffAfterExe, shutDown));

                return rows.ToArray();
            }
        }
        #endregion



    }

}
