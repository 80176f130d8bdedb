/*
 * Builds the view objects that the scenario pages of the web console render: combo-box menus of OS
 * names and parameter files, a scenario group table, a jsTree-style scenario group tree, and
 * key/value tables that describe one scenario. Each menu gets a blank first entry and marks its
 * chosen entry by its position in the item array. The tree methods call the DPM API with the
 * session id of the current HTTP request, so they only work inside a request that has a session.
 * The nested table models override ConvertToCell or ConvertToRows to turn group and scenario
 * objects into cells and rows. The base info model reuses the outer static GetScenarioType for the
 * scenario kind label.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Text;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Web.SessionState;

using WebConsole.Dpm.Resources;
using WebConsole.Dpm.Business;
using System.Collections;



namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Static helpers only; the state shared between calls is the logger and the built-in scenario
    /// list.
    /// </summary>
    public class ScenarioUtility
    {
        /// <summary>
        /// Compared against the lower-cased osType in CreateSpecifyFileNameCombBox, so "Linux" and
        /// "LINUX" also match; any other non-empty osType is treated as Windows.
        /// </summary>
        private const string LINUX = "linux";

        /// <summary>
        /// Shared by all static helpers and nested models for their Enter/Exit debug traces.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Scenario ids that GetScenarioGroupTree does not look up for focusing: when the selected
        /// id is one of these, the tree falls back to the top-level group listing. List.Contains
        /// compares with ordinary string equality, so the match is exact and case-sensitive.
        /// </summary>
        public static readonly List<String> BuiltInScenarios = new List<string>(
                new string[] { "System_AgentUpgrade_Unicast", "System_IPF_AgentUpgrade_Unicast",
            "System_IPF_LinuxAgentUpgrade_Unicast","System_LinuxAgentUpgrade_Unicast",
            "System_WinCEAgentUpgrade_Unicast"});
       
        /// <summary>
        /// Create os name comb box.
        /// </summary>
        /// <param name="osKindList"></param>
        /// <returns></returns>
        public static SSCMenu CreateOSNameCombBox(IList<OsKind> osKindList, String select)
        {
            logger.Debug("Enter : ScenarioUtility.CreateOSNameCombBox");
            // A null list is treated as empty, which yields a menu holding only the blank entry.
            if (osKindList == null)
            {
                osKindList = new List<OsKind>();
            }
            // One extra slot for the blank option at index 0, so OS i lands at index i + 1, and a
            // selIndex of 0 can mean "nothing matched".
            String[] mList = new String[osKindList.Count + 1];
            mList[0] = String.Empty;
            int selIndex = 0;
            for (int i = 0; i < osKindList.Count; i++)
            {
                mList[i + 1] = osKindList[i].OSName;
                // Exact, case-sensitive match on OSName; if several entries share the name, the
                // last one wins. Example: names {"A","B"} with select "B" give mList {"","A","B"}
                // and selIndex 2.
                if (!String.IsNullOrEmpty(select) && select.Equals(osKindList[i].OSName))
                {
                    selIndex = (i + 1);
                }
            }
            SSCMenu ret = CommonUtility.CreateActionCombBox("osNameCombBox",
                                                mList,
                                                mList);
            // Indexing menuitems with selIndex relies on the menu keeping the array order, blank
            // first; with no match no item is marked selected.
            if (selIndex != 0)
            {
                ret.menuitems[selIndex].selected = true;
            }
            logger.Debug("Exit : ScenarioUtility.CreateOSNameCombBox");
            return ret;
        }

        /// <summary>
        /// Create SpecifyFileName
        /// </summary>
        /// <param name="specifyFileNameList">specifyFileName</param>
        /// <param name="select">selectValue</param>
        /// <param name="osType">osType:"linux" or "windows"</param>
        /// <returns></returns>
        public static SSCMenu CreateSpecifyFileNameCombBox(IList<String> specifyFileNameList, String select, String osType)
        {
            logger.Debug("Enter : ScenarioUtility.CreateSpecifyFileNameCombBox");
            if (specifyFileNameList == null)
            {
                specifyFileNameList = new List<String>();
            }
            // Only names with the prefix for the requested OS are kept, with the two-character
            // prefix cut off, behind the blank option at index 0.
            IList<String> fileNameList = new List<String>();
            //Add Blank Option
            fileNameList.Insert(0, String.Empty);
            // selIndex takes the running count of kept entries, which equals that entry's index in
            // fileNameList because the blank sits in front.
            int selIndex = 0;
            //Windows count
            int wCount = 0;
            //Linux count
            int lCount = 0;
            for (int i = 0; i < specifyFileNameList.Count; i++)
            {
                // With a null or empty osType no file passes, so the menu holds only the blank
                // option.
                if (!String.IsNullOrEmpty(osType))
                {
                    //linux
                    if (osType.ToLower().Equals(LINUX))
                    {
                        // The prefix test is case-insensitive ("L_x" qualifies), but the select
                        // comparison below is exact against the full prefixed name, so select must
                        // be given with its prefix.
                        if (specifyFileNameList[i].ToLower().StartsWith("l_"))
                        {
                            //Target is linux, trim the head "l_"
                            fileNameList.Add(specifyFileNameList[i].Substring(2));
                            //Increase linux count
                            lCount++;
                            if (!String.IsNullOrEmpty(select) && select.Equals(specifyFileNameList[i]))
                            {
                                //select == current file name
                                selIndex = lCount;
                            }
                        }
                    }
                    //windows
                    else
                    {
                        // Every non-empty osType other than linux, in any case, lands here.
                        if (specifyFileNameList[i].ToLower().StartsWith("w_"))
                        {
                            //Target is windows, trim the head "w_"
                            fileNameList.Add(specifyFileNameList[i].Substring(2));
                            //Increase windows count
                            wCount++;
                            // Example: names {"w_a","l_b","w_c"}, osType "windows", select "w_c":
                            // kept list {"","a","c"}, wCount reaches 2 at w_c, so selIndex 2
                            // points at "c".
                            if (!String.IsNullOrEmpty(select) && select.Equals(specifyFileNameList[i]))
                            {
                                //select == current file name
                                selIndex = wCount;
                            }
                        }
                    }
                }
            }
            // Both arrays hold the prefix-stripped names, so the menu no longer carries the w_ or
            // l_ prefix.
            SSCMenu ret = CommonUtility.CreateActionCombBox("specifyFileNameCombBox",
                                                fileNameList.ToArray(),
                                                fileNameList.ToArray());
            //If select the file name succcessfully, set the select status.
            if (selIndex != 0)
            {
                ret.menuitems[selIndex].selected = true;
            }
            logger.Debug("Exit : ScenarioUtility.CreateSpecifyFileNameCombBox");
            return ret;
        }
        
        /// <summary>
        /// CreateEmptyCombBox
        /// </summary>
        /// <param name="stringList"></param>
        /// <param name="controlID"></param>
        /// <returns></returns>
        public static SSCMenu CreateEmptyCombBox(IList<String> stringList, String controlID)
        {
            logger.Debug("Enter : ScenarioUtility.CreateEmptyCombBox");
            if (stringList == null)
            {
                stringList = new List<String>();
            }
            // Copied so the blank inserted at index 0 does not change the caller's list; no entry
            // is marked selected.
            List<string> fileNameList = new List<string>(stringList);
            //Add Blank Option
            fileNameList.Insert(0, String.Empty);
            logger.Debug("Exit : ScenarioUtility.CreateEmptyCombBox");
            return CommonUtility.CreateActionCombBox(controlID,
                                                fileNameList.ToArray(),
                                                fileNameList.ToArray());
        }
        /// <summary>
        /// GetOSType
        /// </summary>
        /// <param name="scenario"></param>
        /// <returns></returns>
        public static String GetOSTypeByName(IScenarioInfo scenario)
        {
            logger.Debug("Enter : ScenarioUtility.GetOSTypeByName");
            String result = String.Empty;
            // A null scenario gives an empty string.
            if (scenario != null)
            {
                IList<OsKind> osKindList = scenario.OsInfo.OSKind;
                foreach (OsKind item in osKindList)
                {
                    // Scans every kind without stopping, so if several OsKind entries share the
                    // selected name the last one's OSKind is returned; no match leaves the empty
                    // string. Same lookup as BaseInfoTableModel.GetOSType.
                    if (item.OSName.Equals(scenario.OsInfo.OSSelect))
                    {
                        result = item.OSKind;
                    }
                }
            }
            logger.Debug("Exit : ScenarioUtility.GetOSTypeByName");
            return result;
        }
        //inits the scenariogroup table.
        public static SSCTableView InitScenarioGroupTable(String managerId, IList<IScenarioGroupInfo> scenarioGroupList, int maxRow, int current)
        {
            // managerId is the prefix ScenarioGroupTableModel uses for the tree node ids linked
            // from the Name column.
            logger.Debug("Enter : ScenarioUtility.InitScenarioGroupTable");
            // The ssctableView is included ssctablecell object.
            SSCTableView tableView = new SSCTableView();
            // ssc tablemodel
            ScenarioGroupTableModel tableModel = new ScenarioGroupTableModel(managerId);
            // set object
            tableModel.SetObjects(scenarioGroupList.ToArray(), setRowId(scenarioGroupList));
            //Name, SubGroupCount, ScenarioCount
            tableModel.head = DPMUtility.CreateTableHeadRow(
                    new String[] { String.Empty, Messages.Text_Name, Messages.Text_SubgroupCount, Messages.Text_SnrCount, Messages.Text_Edit },
                    new String[] { "5%", "20%", "35%", "30%", "10%" });

            // Row ids come from setRowId, one group name per object in the same order as the
            // array, so each row is keyed by its group name; maxRow and current are passed through
            // unchanged.
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRow, current);
            logger.Debug("Exit : ScenarioUtility.InitScenarioGroupTable");
            return tableView;
        }

        /// <summary>
        /// Maps each group to its GroupName, index for index with scenarioGroupList, so SetObjects
        /// can pair every object with its row id; an empty list gives an empty array.
        /// </summary>
        private static String[] setRowId(IList<IScenarioGroupInfo> scenarioGroupList)
        {
            logger.Debug("Enter : ScenarioUtility.setRowId");
            List<String> rowIdList = new List<string>();
            foreach (IScenarioGroupInfo info in scenarioGroupList)
            {
                rowIdList.Add(info.GroupName);
            }
            logger.Debug("Exit : ScenarioUtility.setRowId");
            return rowIdList.ToArray();
        }

        /// <summary>
        /// Maps a PackageKind to its localized label; a value outside the four handled kinds, such
        /// as an integer cast to the enum, yields the invalid-value text and a warning instead of
        /// an exception.
        /// </summary>
        public static String GetPackageType(PackageKind type)
        {
            logger.Debug("Enter :ScenarioUtility..GetPackageType");
            String kindStr = String.Empty;
            switch (type)
            {
                case PackageKind.HotFix:
                    kindStr = Messages.Text_PackageType_Hotfix;
                    break;
                case PackageKind.Application:
                    kindStr = Messages.Text_PackageType_Application;
                    break;
                case PackageKind.LinuxPatch:
                    kindStr = Messages.Text_PackageType_LinuxPatch;
                    break;
                case PackageKind.SP:
                    kindStr = Messages.Text_PackageType_SP;
                    break;
                default:
                    kindStr = Messages.Text_InvaildValue;
                    logger.Warn("type is wrong. : ScenarioUtility.GetPackageType");
                    break;
            }
            logger.Debug("Exit : ScenarioUtility.GetPackageType");
            return kindStr;
        }

        /// <summary>
        /// Get scenario group tree for combobox. only scenario group names are included.
        /// </summary>
        /// <returns></returns>
        public static SSCTree GetScenarioGroupTree(bool includeScenario)
        {
            return GetScenarioGroupTree(includeScenario, String.Empty);
        }
        /// <summary>
        /// Get scenario group tree by jstree. the selected scenario node will be focused with style.
        /// </summary>
        /// <param name="includeScenario"></param>
        /// <param name="selectedScenarioId"></param>
        /// <returns></returns>
        public static SSCTree GetScenarioGroupTree(bool includeScenario, String selectedScenarioId)
        {
            logger.Debug("Enter : ScenarioUtility.GetScenarioGroupTree");
            // The root is a non-clickable text node that starts expanded; its children are filled
            // in one of two ways below.
            SSCTreeNode rootNode = new SSCTreeNode();
            rootNode.id = DPMUtility.CreateTreeNodeId("ScenarioGroupTree", "00000002", TreeNodeType.ScenarioGroupList);
            rootNode.nameText = Messages.TreeNode_Resource_ScenarioGroupRoot;
            rootNode.icon = Images.Img_ScenarioGroup_Root;
            rootNode.action = "javascript:void(0);";
            rootNode.isTextNode = true;
            rootNode.delayStatus = TreeNodeDelayStatus.EXPanded;

            bool isRoot = true;
            // The resource id extracted from selectedScenarioId is what gets checked against
            // BuiltInScenarios and looked up through the API.
            string selectedScnrId = DPMUtility.GetObjectResourceId(selectedScenarioId);
            if (includeScenario && !String.IsNullOrEmpty(selectedScnrId) && !BuiltInScenarios.Contains(selectedScnrId))
            {
                IScenarioInfo selectedScnrInfo = null;
                // A failed lookup is only logged; selectedScnrInfo stays null and the tree falls
                // back to the top-level listing.
                try
                {

                    selectedScnrInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetScenarioInfo(selectedScnrId);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Failed to get scenario({0}) information.\n{1}", selectedScnrId, ex);
                }

                if (selectedScnrInfo != null)
                {
                    // Builds the chain from the scenario's own group up to the top level with
                    // every ancestor on that path expanded, so the selected scenario is visible at
                    // once; the list returned is the top-level set.
                    isRoot = false;
                    List<SSCTreeNode> scenarioGroupNodes = GetChildSNRGroupNodes(selectedScnrInfo.ScenarioGroupName, String.Empty, null, includeScenario);
                    rootNode.Add(scenarioGroupNodes);
                }
            }

            // Reached when scenarios are excluded, no usable id was given, the id is built-in, or
            // the lookup failed or returned null.
            if (isRoot)
            {
                //Get all Scanario Group  
                IList<IScenarioGroupInfo> groupInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup().ScenarioGroupList;
                // Copied into a List so it can be sorted; Sort uses the default comparer for
                // IScenarioGroupInfo, so the display order depends on how those objects compare.
                List<IScenarioGroupInfo> groupList = new List<IScenarioGroupInfo>(groupInfoList);
                groupList.Sort();
                if (groupList != null && groupList.Count > 0)
                {
                    foreach (IScenarioGroupInfo groupInfo in groupList)
                    {
                        // Only the direct top-level groups are added here; deeper levels are not
                        // fetched by this branch.
                        rootNode.Add(CreateSNRGroupNode(groupInfo, includeScenario));
                    }
                }
            }

            SSCTree retTree = new SSCTree();
            retTree.rootnode = rootNode;
            logger.Debug("Exit : ScenarioUtility.GetScenarioGroupTree");
            return retTree;
        }

        public static List<SSCTreeNode> GetSubScenarioGroupTree(string groupId, bool includeScenario)
        {
            // Children of one group: its sub-groups first, then, when includeScenario is set, its
            // scenarios as leaves. groupId is resolved to the group name through
            // GetObjectResourceId.
            List<SSCTreeNode> subNodeList = new List<SSCTreeNode>();
            string subScenarioGroupName = DPMUtility.GetObjectResourceId(groupId);
            subNodeList.AddRange(GetChildSNRGroupNodes(subScenarioGroupName, includeScenario));
            if (includeScenario)
            {
                subNodeList.AddRange(GetChildScenarioNodes(subScenarioGroupName));
            }
            return subNodeList;
        }

        private static SSCTreeNode CreateSNRGroupNode(IScenarioGroupInfo groupInfo, bool includeScenario)
        {
            // The node id embeds the group name, so distinct names give distinct ids within the
            // tree.
            SSCTreeNode groupNode = new SSCTreeNode();
            groupNode.id = DPMUtility.CreateTreeNodeId("ScenarioGroupTree", groupInfo.GroupName, TreeNodeType.ScenarioGroup);
            groupNode.nameText = groupInfo.GroupName;
            groupNode.icon = Images.Img_ScenarioGroup;
            // Groups are clickable only when scenarios are shown as well.
            groupNode.action = includeScenario ? "javascript:selectSnrGrp();" : "javascript:void(0);";

            // See JsTree Wiki http://www.jstree.com/documentation/core#data about node icon
            if (includeScenario)
            {
                // delayStatus NONE marks a node with nothing to expand. With scenarios shown, a
                // group with no direct sub-groups and no direct scenarios is such a leaf;
                // otherwise the status keeps whatever SSCTreeNode starts with.
                if (groupInfo.DirectSubGroupCount <= 0 && groupInfo.DirectScenarioCount <= 0)
                {
                    groupNode.delayStatus = TreeNodeDelayStatus.NONE;
                }
            }
            else
            {
                // Without scenarios only direct sub-groups count, so a group holding scenarios but
                // no sub-groups is shown as a leaf.
                if (groupInfo.DirectSubGroupCount <= 0)
                {
                    groupNode.delayStatus = TreeNodeDelayStatus.NONE;
                }
            }
            return groupNode;
        }

        private static SSCTreeNode CreateSenarioNode(IScenarioInfo scenarioInfo)
        {
            // Scenario nodes are always leaves that call selectSnr on click; the id embeds the
            // scenario name.
            SSCTreeNode scenarioNode = scenarioNode = new SSCTreeNode();
            scenarioNode.id = DPMUtility.CreateTreeNodeId("ScenarioGroupTree", scenarioInfo.ScenarioName, TreeNodeType.Scenario);
            scenarioNode.nameText = scenarioInfo.ScenarioName;
            scenarioNode.icon = Images.Img_Scenario;
            scenarioNode.action = "javascript:selectSnr();";
            scenarioNode.delayStatus = TreeNodeDelayStatus.NONE;
            return scenarioNode;
        }

        private static List<SSCTreeNode> GetChildSNRGroupNodes(string groupName, bool includeScenario)
        {
            // One level only: the direct sub-groups of groupName, sorted and turned into nodes,
            // with no scenarios and no recursion.
            List<SSCTreeNode> retGroupList = new List<SSCTreeNode>();

            IList<IScenarioGroupInfo> groupInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(groupName).ScenarioGroupList;
            List<IScenarioGroupInfo> groupList = new List<IScenarioGroupInfo>(groupInfoList);
            groupList.Sort();
            if (groupList != null && groupList.Count > 0)
            {
                foreach (IScenarioGroupInfo groupInfo in groupList)
                {
                    retGroupList.Add(CreateSNRGroupNode(groupInfo, includeScenario));
                }
            }

            return retGroupList;
        }

        private static List<SSCTreeNode> GetChildSNRGroupNodes(string parentSNRGroupName, string childSNRGroupName, List<SSCTreeNode> childNodes, bool includeScenario)
        {
            // Rebuilds the path from a group up to the top of the tree, one API call per level,
            // wrapping the list built so far inside the matching node of the level above.
            List<SSCTreeNode> retGroupList = new List<SSCTreeNode>();

            // Besides the sub-groups, the listing reports ParentGroupName, which drives the next,
            // higher level of the recursion.
            ScenarioGroupListInfo parentScenarioInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGroupOfScenarioGroup(parentSNRGroupName);
            List<IScenarioGroupInfo> groupList = new List<IScenarioGroupInfo>(parentScenarioInfo.ScenarioGroupList);
            groupList.Sort();
            if (groupList != null && groupList.Count > 0)
            {
                foreach (IScenarioGroupInfo groupInfo in groupList)
                {
                    SSCTreeNode node = CreateSNRGroupNode(groupInfo, includeScenario);
                    // Only the node on the path gets the lower level attached and marked expanded;
                    // its siblings stay collapsed, and an empty lower level leaves the path node
                    // collapsed too.
                    if (groupInfo.GroupName.Equals(childSNRGroupName) && childNodes != null && childNodes.Count > 0)
                    {
                        //Load child node form current parent node
                        node.Add(childNodes);
                        node.delayStatus = TreeNodeDelayStatus.EXPanded;
                    }
                    retGroupList.Add(node);
                }
            }
            // The group's scenarios follow its sub-groups; the call made with an empty name gets
            // no scenario nodes.
            if (!String.IsNullOrEmpty(parentSNRGroupName))
            {
                //include scenario list
                retGroupList.AddRange(GetChildScenarioNodes(parentSNRGroupName));
            }

            // The recursion climbs while there is a level above and ends on the call whose group
            // name is empty and whose listing reports an empty parent. Example: scenario in B, B
            // under A, A at top: call (B) lists B's content, call (A, "B") nests it under node B,
            // call ("", "A") nests that under node A among the top-level groups and stops.
            if (!String.IsNullOrEmpty(parentScenarioInfo.ParentGroupName) || !String.IsNullOrEmpty(parentSNRGroupName))
            {
                // The result replaces retGroupList, so every caller receives the top-level list
                // rather than the level it asked for.
                retGroupList = GetChildSNRGroupNodes(parentScenarioInfo.ParentGroupName, parentSNRGroupName, retGroupList, includeScenario);
            }

            return retGroupList;
        }

        private static List<SSCTreeNode> GetChildScenarioNodes(string groupName)
        {
            // Turns the direct scenarios of a group into leaf nodes; a null or empty scenario list
            // gives an empty result. The numeric arguments are fixed values passed straight to the
            // API.
            List<SSCTreeNode> retScenarioNodes = new List<SSCTreeNode>();
            Caltetix.Dpm.Model.ScenarioListInfo scenarioNodeInfo = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectScenarioOfScenarioGroup(groupName, 1, 5, 10000);
            IList<IScenarioInfo> scenarioList = scenarioNodeInfo.ScenarioList;
            if (scenarioList != null && scenarioList.Count > 0)
            {
                foreach (IScenarioInfo scenarioInfo in scenarioList)
                {
                    retScenarioNodes.Add(CreateSenarioNode(scenarioInfo));
                }
            }
            return retScenarioNodes;
        }

        public static string GetScenarioType(int type)
        {
            // Joins the label of every kind whose mask shares a bit with type, in the order of the
            // types array, each followed by Text_Dot, then drops the final separator. Example:
            // type 273 shares bit 1 with the first mask and bits 16 and 256 with 272, giving the
            // hardware label, a dot, and the OS label; type 0 gives an empty string.
            logger.Debug("Enter : ScenarioUtility.GetScenarioType");
            logger.DebugFormat("GetScenarioType.ScenarioType = {0}", type);
            string result = String.Empty;
            StringBuilder builder = new StringBuilder();
            // Define the selected scenario.
            int[] types = new int[]{1,          // hardware setting
                                    272,        // OS setting
                                    69632,      // application update
                                    1048576,    // disk backup
                                    16777216,   // disk restore
                                    268435456}; // disk

            // Define the resource of scenario.
            string[] resource = new string[]{Messages.Text_HwSetting,
                                             Messages.Text_OS,
                                             Messages.Text_ScenarioType_Soft,
                                             Messages.Text_ScenarioType_Backup,
                                             Messages.Text_ScenarioType_Restore,
                                             Messages.Text_ScenarioType_Disk
                                            };

            // Check type and defined the result.
            for (int i = 0; i < types.Length; i++)
            {
                // types and resource are parallel arrays, entry i labelling entry i, so both must
                // change together. A mask matches if any of its bits is set, so 272, which has two
                // bits, matches a type carrying either.
                if ((type & types[i]) != 0)
                {
                    builder.Append(resource[i]).Append(Messages.Text_Dot);
                }
            }

            result = builder.ToString();
            // Removes one trailing character when the last separator sits at the very end, which
            // after the loop holds whenever a kind matched and Text_Dot is one character.
            if (!string.Empty.Equals(result) && result.LastIndexOf(Messages.Text_Dot) == result.Length - 1)
            {
                result = result.Substring(0, result.Length - 1);
            }
            logger.Debug("Exit : ScenarioUtility.GetScenarioType");
            return result;
        }

        #region Scenario
        public static SSCObjectTableView InitBaseInfoTable(IScenarioInfo scenarioInfo)
        {
            logger.DebugFormat("Enter : ScenarioUtility.InitBaseInfoTable");
            logger.DebugFormat("InitBaseInfoTable.ScenarioName = {0},ScenarioGroup = {1}", scenarioInfo.ScenarioName, scenarioInfo.ScenarioGroupName);
            // The rows are produced later by BaseInfoTableModel.ConvertToRows, which returns an
            // empty array for a non-scenario object.
            BaseInfoTableModel tableModel = new BaseInfoTableModel();
            tableModel.SetObject(scenarioInfo);

            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = tableModel;

            logger.DebugFormat("Exit : ScenarioUtility.InitBaseInfoTable");
            return tableView;
        }

        public static SSCObjectTableView InitOptionInfoTable(IScenarioInfo scenarioInfo)
        {
            logger.DebugFormat("Enter : ScenarioUtility.InitOptionInfoTable");
            // OptionInfoTableModel.ConvertToRows throws ArgumentError when the scenario or its
            // name is missing.
            OptionInfoTableModel tableModel = new OptionInfoTableModel();
            tableModel.SetObject(scenarioInfo);

            SSCObjectTableView tableView = new SSCObjectTableView();
            tableView.tableModel = tableModel;

            logger.DebugFormat("Exit : ScenarioUtility.InitOptionInfoTable");
            return tableView;
        }

        #endregion

        /// <summary>
        /// Table model of the scenario group list.
        /// </summary>
        private class ScenarioGroupTableModel : SSCTableModel
        {
            private const string COL_GROUPNAME = "Name";
            private const string COL_SUBGROUPCOUNT = "SubGroupCount";
            private const string COL_SCENARIOCOUNT = "ScenarioCount";
            private const string COL_EDIT = "Edit";

            /// <summary>
            /// Column order of the table: ConvertToCell receives a column index and looks its name
            /// up here, and the base constructor receives the count, 4.
            /// </summary>
            private static String[] tableColList = new String[] {
                COL_GROUPNAME,
                COL_SUBGROUPCOUNT,
                COL_SCENARIOCOUNT,
                COL_EDIT
            };

            /// <summary>
            /// Prefix for the tree node ids linked from the Name column.
            /// </summary>
            private String managerId;


            // Context the row of tableModel, the column is tableColList.
            public ScenarioGroupTableModel(String mngId)
                : base(tableColList.Length)
            {
                managerId = mngId;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Builds one cell for one group and column; a column index outside 0 to 3 throws
                // IndexOutOfRangeException from the array lookup.
                SSCTableCell cellObj = new SSCTableCell();
                IScenarioGroupInfo groupInfo = obj as IScenarioGroupInfo;

                String colName = tableColList[column];
                switch (colName)
                {
                    case COL_GROUPNAME:
                        // The link target is the selected-action URL of the group's tree node
                        // under managerId.
                        String nodeid = DPMUtility.CreateTreeNodeId(managerId, groupInfo.GroupName, TreeNodeType.ScenarioGroup);
                        String url = DPMUtility.GetActionSelectedUrl(nodeid);
                        cellObj = DPMUtility.CreateImageLinkSortCell(groupInfo.GroupName, url, Images.Img_ScenarioGroup, groupInfo.GroupName, groupInfo.GroupName);
                        break;
                    case COL_SUBGROUPCOUNT:
                        int directSubGroupCount = groupInfo.DirectSubGroupCount;
                        // Shows direct/total and sorts by the total; e.g. 2 direct of 5 sub-groups
                        // shows "2/5" with sort key 5. The scenario column below works the same
                        // way.
                        cellObj = DPMUtility.CreateNumberSortCell(directSubGroupCount.ToString() + "/" + groupInfo.SubGroupCount.ToString(), groupInfo.SubGroupCount);
                        break;
                    case COL_SCENARIOCOUNT:
                        int directScenarioCount = groupInfo.DirectScenarioCount;
                        cellObj = DPMUtility.CreateNumberSortCell(directScenarioCount.ToString() + "/" + groupInfo.ScenarioCount.ToString(), groupInfo.ScenarioCount);
                        break;
                    case COL_EDIT:
                        // Backslashes are escaped before single quotes so the backslashes added
                        // for quotes are not doubled again; e.g. a\b'c becomes a\\b\'c inside the
                        // JavaScript string. The Base64 form of the name is passed as a second
                        // argument.
                        string swtUrl = "javascript:editScenarioGroup('" + groupInfo.GroupName.Replace("\\", "\\\\").Replace("'", "\\'") + "','" + DPMUtility.ConvertToBase64String(groupInfo.GroupName) + "')";
                        cellObj = DPMUtility.CreatePropertyCell(swtUrl);
                        break;
                    default:
                        logger.DebugFormat("Exit : {0}.ConvertToCell", this.GetType().Name);
                        break;
                }

                return cellObj;
            }

        }

        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Kinds used to choose the detail sections; ConvertToRows tests membership in the list
            /// this model's GetScenarioType builds.
            /// </summary>
            enum ScenarioType
            {
                //Probe
                Probe = 0,
                //Restore
                Restore = 1,
                //Backup
                Backup = 2,
                //Software
                Package = 3,
                //Operate System 
                OS = 4,
                //Operate interface
                HW = 5
            }
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // A null or non-scenario object gives an empty array. Otherwise three fixed rows
                // come first, then one titled section per detected kind in the order HW, OS,
                // Package, Backup/Restore, whatever order the flags are stored in.
                IScenarioInfo scenarioInfo = obj as IScenarioInfo;
                List<SSCTableRow> list = new List<SSCTableRow>();

                if (scenarioInfo != null)
                {
                    //Scenario Name, Scenario Group, Kind of Scenario, 
                    list.Add(DPMUtility.CreateKeyValueTableRow(
                        Messages.Text_ScenarioName, scenarioInfo.ScenarioName));

                    list.Add(DPMUtility.CreateKeyValueTableRow(
                        Messages.Text_ScenarioGroup, scenarioInfo.ScenarioGroupName));

                    // The outer static GetScenarioType builds the text label, while the next line
                    // calls this class's private overload for the list of sections.
                    list.Add(DPMUtility.CreateKeyValueTableRow(
                        Messages.Text_Kind, ScenarioUtility.GetScenarioType(scenarioInfo.ScenarioTagInfo)));

                    List<ScenarioType> scenarioTypes = GetScenarioType(scenarioInfo.ScenarioTagInfo);

                    //if Operate interface,add Operate interface's detail data. 
                    if (scenarioTypes.Contains(ScenarioType.HW))
                    {
                        //HwSettingttoutil
                        list.Add(DPMUtility.CreateColSpanTableRow(Messages.Text_HwSetting, 2));

                        List<SSCTableRow> hwRowList = GetHWSettingRows(scenarioInfo);
                        list.AddRange(hwRowList);
                    }

                    //if Operate System contains "setting",add Operate System's detail data. 
                    if (scenarioTypes.Contains(ScenarioType.OS))
                    {
                        //OS Setting
                        list.Add(DPMUtility.CreateColSpanTableRow(Messages.Text_OSSetting, 2));

                        List<SSCTableRow> osRowList = GetOSSettingRows(scenarioInfo);
                        list.AddRange(osRowList);
                    }

                    //if software, add applyperformance.
                    if (scenarioTypes.Contains(ScenarioType.Package))
                    {
                        //Distribution Application Setting
                        list.Add(DPMUtility.CreateColSpanTableRow(Messages.Text_Update_App, 2));

                        List<SSCTableRow> packageRowList = GetPackageSettingRows(scenarioInfo);
                        list.AddRange(packageRowList);
                    }

                    //if Disk Backup and Recovery, add applyperformance.
                    if (scenarioTypes.Contains(ScenarioType.Backup) ||
                        scenarioTypes.Contains(ScenarioType.Restore))
                    {
                        // Backup and restore share one section; when both flags are set, the
                        // backup variant wins and no restore section is added.
                        bool isBackup = false;
                        string title = Messages.Text_ScenarioType_Restore;
                        if (scenarioTypes.Contains(ScenarioType.Backup))
                        {
                            isBackup = true;
                            title = Messages.Text_ScenarioType_Backup;
                        }
                        //Backup/Restore Disk Setting
                        list.Add(DPMUtility.CreateColSpanTableRow(title, 2));

                        List<SSCTableRow> backrestoreRowList = GetBackupSettingRows(scenarioInfo, isBackup);
                        list.AddRange(backrestoreRowList);
                    }
                }
                return list.ToArray();
            }

            private List<ScenarioType> GetScenarioType(int type)
            {
                logger.DebugFormat("Enter : ScenarioUtility.GetScenarioType");
                logger.DebugFormat("GetScenarioType.ScenarioType = {0}", type);
                // For each position i in values whose mask shares a bit with type, the member
                // ReadEnum returns for i is added, so the list follows the values order and can
                // hold several kinds.
                List<ScenarioType> result = new List<ScenarioType>();
                // Flags in the order of the ScenarioType members.
                int[] values = new int[] { 268435456, 16777216, 1048576, 69632, 272, 1 };
                for (int i = 0; i < values.Length; i++)
                {
                    if ((type & values[i]) != 0)
                    {
                        ScenarioType element = (ScenarioType)DataAccessHelper.ReadEnum(typeof(ScenarioType), i);
                        result.Add(element);
                    }
                }
                logger.DebugFormat("Exit : ScenarioUtility.GetScenarioType");
                return result;
            }

            private List<SSCTableRow> GetHWSettingRows(IScenarioInfo scenario)
            {
                // One row per image file: the first carries the label and the rest an empty key,
                // so they read as continuation lines. Files a, b, c give (label, a), ("", b), ("",
                // c); a null or empty selection leaves only the section heading.
                List<SSCTableRow> result = new List<SSCTableRow>();

                //First row contains header
                if (scenario.HwInfo.ImageFileSelect != null
                    && scenario.HwInfo.ImageFileSelect.Count != 0)
                {
                    int row = 0;
                    foreach (string fileName in scenario.HwInfo.ImageFileSelect)
                    {
                        if (row == 0)
                        {
                            result.Add(DPMUtility.CreateKeyValueTableRow(
                                            Messages.Text_ImageFileName, fileName));
                        }
                        else
                        {
                            result.Add(DPMUtility.CreateKeyValueTableRow(
                                String.Empty, fileName));
                        }
                        row++;
                    }
                }

                return result;
            }

            private List<SSCTableRow> GetOSSettingRows(IScenarioInfo scenario)
            {
                List<SSCTableRow> result = new List<SSCTableRow>();
                //OSName,OSType,ParameterFile

                result.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_OSName, scenario.OsInfo.OSSelect));

                // The OS type comes from the OsKind entry whose name matches OSSelect, or is empty
                // when none does.
                result.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_OSType, GetOSType(scenario)));

                // Without a parameter file the row shows the assign-by-equipment-name text instead
                // of a file name.
                if (!scenario.OsInfo.SetParameterFile)
                {
                    result.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ParameterFile,
                                Messages.Text_AssignByEquipmentName));
                }
                else
                {
                    string fileName = scenario.OsInfo.FileNameSelect;
                    // The prefix test is case-sensitive: "w_setup" is shown as "setup" while
                    // "W_setup" is shown unchanged.
                    if (fileName.StartsWith("w_") || fileName.StartsWith("l_"))
                    {
                        //Change trim into remove for .net 3.5
                        fileName = fileName.Remove(0, 2);
                    }
                    result.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_ParameterFile,
                               fileName));
                }

                return result;
            }

            private string GetOSType(IScenarioInfo scenario)
            {
                string result = string.Empty;

                // Scans all kinds; the last matching OsKind wins and no match gives an empty
                // string.
                foreach (OsKind osKind in scenario.OsInfo.OSKind)
                {
                    if (scenario.OsInfo.OSSelect.Equals(osKind.OSName))
                    {
                        result = osKind.OSKind;
                    }
                }
                return result;
            }
            private List<SSCTableRow> GetPackageSettingRows(IScenarioInfo scenario)
            {
                // Hotfixes, then applications, are listed under one label shown only on the first
                // row of the two lists, followed by timing, condition and transfer rows.
                List<SSCTableRow> result = new List<SSCTableRow>();

                if (scenario.HotfixInfo.HotfixSelect != null)
                {
                    int j = 0;
                    foreach (string hotfixSelect in scenario.HotfixInfo.HotfixSelect)
                    {
                        // j only moves from 0 to 1 after the first hotfix, so just that row
                        // carries the label.
                        if (j == 0)
                        {
                            result.Add(DPMUtility.CreateKeyValueTableRow(
                                Messages.Text_SPHotfix, hotfixSelect));
                            j++;
                        }
                        else
                        {
                            result.Add(DPMUtility.CreateKeyValueTableRow(
                                string.Empty, hotfixSelect));
                        }
                    }
                }
                if (scenario.ApInfo.ApplicationSelect != null)
                {
                    int j = 0;
                    foreach (string appSelect in scenario.ApInfo.ApplicationSelect)
                    {
                        if (j == 0)
                        {
                            // The first application takes the label only when no hotfix row came
                            // before it.
                            if (scenario.HotfixInfo.HotfixSelect.Count == 0)
                            {
                                result.Add(DPMUtility.CreateKeyValueTableRow(
                                Messages.Text_SPHotfix, appSelect));
                            }
                            else
                            {
                                result.Add(DPMUtility.CreateKeyValueTableRow(
                                string.Empty, appSelect));
                            }
                            j++;
                        }
                        else
                        {
                            result.Add(DPMUtility.CreateKeyValueTableRow(
                                string.Empty, appSelect));
                        }
                    }
                }
                // With neither hotfixes nor applications, one labelled row with an empty value
                // keeps the label visible.
                if (scenario.HotfixInfo.HotfixSelect.Count == 0 && scenario.ApInfo.ApplicationSelect.Count == 0)
                {
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                Messages.Text_SPHotfix, string.Empty));
                }

                //UpdateAtOnce
                {
                    string uaoStr = string.Empty;
                    if (scenario.HotfixInfo.UpdateAtOnce)
                    {
                        uaoStr = Messages.Text_PerformAfterDistribution;
                    }
                    else
                    {
                        uaoStr = Messages.Text_PerformAtNextStartup;
                    }
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_SpecifyUpdateExeTiming, uaoStr));
                }

                //Condition
                string conStr = string.Empty;
                // Mode is a bit set; only the Reboot bit decides the condition text and other bits
                // are ignored here.
                if ((scenario.HotfixInfo.Mode & Convert.ToInt32(ScenarioMode.Reboot)) != 0)
                {
                    conStr = Messages.Text_RestartAfterApplying;
                }
                else
                {
                    conStr = Messages.Text_DoNotSpecify;
                }
                result.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_SpecifyUpdateExeCondition, conStr));

                //MultiDisStart Conditions
                string modeStr = string.Empty;
                // Unicast gives a single row; without the Unicast bit the mode is shown as
                // multicast followed by its own settings.
                if ((scenario.HotfixInfo.Mode & Convert.ToInt32(ScenarioMode.Unicast)) != 0)
                {
                    modeStr = Messages.Text_TransUseUnicast;
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MultiDisStartConditions, modeStr));
                }
                else
                {
                    modeStr = Messages.Text_TransUseMulticast;
                    // A zero maximum target count or wait time is shown as a blank cell instead of
                    // 0.
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MultiDisStartConditions, modeStr));
                    //MaxTargets
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MaxTargets,
                                        scenario.HotfixInfo.Hotfixoption.TargetMaxNum == 0
                                            ? "" : scenario.HotfixInfo.Hotfixoption.TargetMaxNum.ToString()));
                    //WaitTime
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MaxWaitTime,
                                        scenario.HotfixInfo.Hotfixoption.WaitMaxTime == 0
                                            ? "" : scenario.HotfixInfo.Hotfixoption.WaitMaxTime.ToString()));
                    //multicast IP 
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MulticastIPAddress_Package,
                                    scenario.ExecutionInfo.DetailOption.UpAppAddress));
                    //TTL
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MulticastTTL,
                                    scenario.ExecutionInfo.DetailOption.TTL.ToString()));
                    //Tranrate
                    string tranRate = Messages.Text_DoNotSpecify;
                    // The rate row shows the value followed by the unit text only when the limit
                    // flag is on, e.g. 100 then Text_TransRate; otherwise it shows the
                    // do-not-specify text.
                    if (scenario.ExecutionInfo.DetailOption.MaxTransRate)
                    {
                        tranRate = scenario.ExecutionInfo.DetailOption.MaxTransRateValue.ToString() + Messages.Text_TransRate;
                    }
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_MaxTransRate,
                                    tranRate));
                }
                return result;
            }

            private List<SSCTableRow> GetBackupSettingRows(IScenarioInfo scenario, bool backup)
            {
                // backup selects between the backup and restore variants; both share the image
                // file, disk number, partition and hide-partition rows.
                List<SSCTableRow> result = new List<SSCTableRow>();

                //Set ImageFile
                result.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_ImageFile, scenario.BackupInfo.ImageFileName));
                if (backup)
                {
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                   Messages.Text_Comment, scenario.BackupInfo.Comment));
                }
                result.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_DiskNumber, scenario.BackupInfo.DiskNumber));
                //HasNoPartition
                if (scenario.BackupInfo.DiskNumber.Split(',').Length == 1)
                {
                    // Reached only for a single disk: "0" splits into one part and gets this row,
                    // "0,1" splits into two and skips it. Without the Partition flag the
                    // whole-disk text is shown.
                    string parti = Messages.Text_SpecifyEntireDisk;
                    if (scenario.BackupInfo.Partition)
                    {
                        parti = scenario.BackupInfo.PartitionNumber.ToString();
                    }
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                  Messages.Text_SpecifyPartition, parti));
                }
                //HideParty
                string hideStr = Messages.Text_NO;
                if (scenario.ExecutionInfo.DetailOption.HidePartition)
                {
                    hideStr = Messages.Text_Ingnore;
                }
                result.Add(DPMUtility.CreateKeyValueTableRow(
                              Messages.Text_HidePartition, hideStr));

                //backup
                if (backup)
                {
                    string comStr = Messages.Text_DoNotCompress;
                    if (scenario.ExecutionInfo.DetailOption.CompressionData)
                    {
                        comStr = Messages.Text_Compression;
                    }
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                Messages.Text_CompressData, comStr));
                }
                else
                {
                    string modeStr = string.Empty;
                    // Restore transfer mode is read from BackupInfo.Mode; unlike the package
                    // section, zero counts below are printed as 0 rather than left blank.
                    if ((scenario.BackupInfo.Mode & Convert.ToInt32(ScenarioMode.Unicast)) != 0)
                    {
                        modeStr = Messages.Text_TransUseUnicast;
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MultiDisStartConditions, modeStr));

                    }
                    else
                    {
                        modeStr = Messages.Text_TransUseMulticast;
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MultiDisStartConditions, modeStr));
                        //MaxTargets
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MaxTargets,
                                            scenario.BackupInfo.TargetMaxNumber.ToString()));
                        //WaitTime
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MaxWaitTime,
                                            scenario.BackupInfo.WaitMaxTime.ToString()));

                        //multicast IP 
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MulticastIPAddress_Restore,
                                            scenario.ExecutionInfo.DetailOption.BackResIPAddress));
                        //TTL
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MulticastTTL,
                                            scenario.ExecutionInfo.DetailOption.TTL.ToString()));
                        //Tranrate
                        string tranRate = Messages.Text_DoNotSpecify;
                        if (scenario.ExecutionInfo.DetailOption.MaxTransRate)
                        {
                            tranRate = scenario.ExecutionInfo.DetailOption.MaxTransRateValue.ToString() + Messages.Text_TransRate;
                        }
                        result.Add(DPMUtility.CreateKeyValueTableRow(
                                        Messages.Text_MaxTransRate,
                                            tranRate));
                    }
                }
                // The generation count and verify-data rows appear only for backups, after the
                // compression row.
                if (backup)
                {
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                    Messages.Text_NumberOfBackupGenerations,
                                        scenario.BackupInfo.StoresBackupFileNumber.ToString()));
                }

                //Generate VerifyData
                if (backup)
                {
                    string condition = Messages.Text_NO;
                    // Any VerifyLevel other than YES is shown as no.
                    if (scenario.BackupInfo.VerifyLevel == VerifyKind.YES)
                        condition = Messages.Text_Yes;
                    result.Add(DPMUtility.CreateKeyValueTableRow(
                                   Messages.Text_CreateVerifyData, condition));
                }
                return result;
            }



        }
        private class OptionInfoTableModel : SSCObjectTableModel
        {
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                IScenarioInfo scenarioInfo = obj as IScenarioInfo;
                // Unlike BaseInfoTableModel, a missing scenario or an empty name throws
                // ArgumentError instead of returning an empty array.
                if (scenarioInfo == null || String.IsNullOrEmpty(scenarioInfo.ScenarioName))
                {
                    throw InternalOperationException.ArgumentError;
                }
                List<SSCTableRow> list = new List<SSCTableRow>();

                string conStr = Messages.Text_NO;
                // Each execution option becomes one yes/no row, in a fixed order: Reboot first,
                // then Shutdown.
                if (scenarioInfo.ExecutionInfo.Reboot)
                {
                    conStr = Messages.Text_Yes;
                }
                list.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_ForceRebootBeforeExe, conStr));


                string autoPowerOffStr = Messages.Text_NO;
                if (scenarioInfo.ExecutionInfo.Shutdown)
                {
                    autoPowerOffStr = Messages.Text_Yes;
                }
                list.Add(DPMUtility.CreateKeyValueTableRow(
                               Messages.Text_TurnOffAfterExe, autoPowerOffStr));

                return list.ToArray();
            }
        }



    }
}
