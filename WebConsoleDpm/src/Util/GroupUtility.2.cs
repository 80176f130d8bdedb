/*
 * Turns computer group data into table cells, tree nodes and key/value rows for the web console's
 * serialized views. InitGroupListTable hands the groups, with their names as row ids, to
 * GroupListTableModel. That model's ConvertToCell calls the cell builders here once per column. An
 * object whose exact type is NewCMPGroupInfo gets its own icon, counts, link and a read-only edit
 * cell. GetCMPGroupTree and GetSubCMPGroupTree fetch direct subgroups through the session's DPM
 * API, sort them and wrap each with CreateCMPGroupNode. InitNetWork and InitAutoUpdate attach
 * object table models whose ConvertToRows call the row builders, which map values to localized
 * text and show out-of-range values as invalid.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.ServiceProxy;
using log4net;

using WebConsole.Dpm.Business;
using WebConsole.Common;
using WebConsole.Common.Plugins;
using WebConsole.Common.Util;
using WebConsole.Common.Business;
using WebConsole.Common.Serialize;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Group情報ユーティリティ
    /// </summary>
    public static class GroupUtility
    {
        /// <summary>
        /// logger
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// 自動更新タイミング不正用の固定値。
        /// </summary>
        private static readonly string ERR_WeekDay = "ERR_WeekDay";

        #region GroupUtility GroupList method

        /// <summary>
        /// グループ一覧用固有部を生成する。(GroupListTableModel専用)
        /// </summary>
        /// <param name="group">グループ情報</param>
        /// <param name="href">グループリンク</param>
        /// <returns>グループ名セル</returns>
        public static SSCTableCell CreateGroupNameImageLinkCell(IGroupInfo group, string href)
        {
            // Both arguments are required, and an empty href is rejected the same way as a null
            // one.
            if (group == null || string.IsNullOrEmpty(href))
            {
                throw InternalOperationException.ArgumentError;
            }

            string imageSrc = GetGroupIcon(group);
            // The group name is used as the link text and again as the image's alt text.
            SSCTableCell groupNameCell = SSCTableCell.CreateImageLinkCell(group.Name, href, imageSrc, group.Name);
            // The sort value is the plain name, so the column orders by name rather than by the
            // rendered link markup.
            groupNameCell.SetSortValue(group.Name);
            return groupNameCell;
        }

        /// <summary>
        /// Picks the icon by exact runtime type. Only an object whose type equals NewCMPGroupInfo
        /// gets the new-group image; a subclass of it or any other IGroupInfo gets the ordinary
        /// computer group image.
        /// </summary>
        public static string GetGroupIcon(IGroupInfo group)
        {
            if (group == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            string iconName = string.Empty;

            // A throwaway NewCMPGroupInfo is created only to obtain its Type for the comparison,
            // so that type must have a public parameterless constructor.
            if (group.GetType().Equals(new NewCMPGroupInfo().GetType()))
            {
                iconName = Resources.Images.Img_CMPGroup_new.ToString();
            }
            else
            {
                iconName = Resources.Images.Img_ComputerGroup.ToString();
            }

            return iconName;
        }

        /// <summary>
        /// 下位グループ数セル作成
        /// </summary>
        /// <param name="group">GroupInfo</param>
        /// <returns>数表示結果</returns>
        public static SSCTableCell CreateSubGrpCountCell(IGroupInfo group)
        {
            if (group == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            StringBuilder sb = new StringBuilder();
            int resourceId = 0;
            // The new-computer group leaves the text empty and the sort key at 0. Any other group
            // shows "direct/all", for example 2 direct and 5 total subgroups gives "2/5".
            if (false == group.GetType().Equals(new NewCMPGroupInfo().GetType()))
            {
                sb.Append(group.DirectSubGrpCount).Append("/");
                sb.Append(group.AllSubGrpCount);
                // The sort key is the total plus one, so an ordinary group with no subgroups gets
                // key 1 and stays distinct from the new-computer group's 0.
                resourceId = group.AllSubGrpCount + 1;
            }
                SSCTableCell countCell = DPMUtility.CreateNumberSortCell(sb.ToString(), resourceId);
            return countCell;
        }

        /// <summary>
        /// CMP数セル作成
        /// </summary>
        /// <param name="group">GroupInfo</param>
        /// <returns>数表示結果</returns>
        public static SSCTableCell CreateCMPCountCell(IGroupInfo group)
        {
            if (group == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            StringBuilder sb = new StringBuilder();
            // The new-computer group shows only its direct count, for example "3". Other groups
            // show direct and total, for example "3/10".
            if (group.GetType().Equals(new NewCMPGroupInfo().GetType()))
            {
                sb.Append (group.DirectCMPCount);
            }
            else
            {
                sb.Append(group.DirectCMPCount).Append("/");
                sb.Append(group.AllCMPCount);
            }
            string orgCountString = sb.ToString();
            // The sort value is always the direct count, so "3/10" sorts as 3 whatever the total
            // is.
            int orgCount = group.DirectCMPCount;
            SSCTableCell countCell = DPMUtility.CreateNumberSortCell(orgCountString, orgCount.ToString());
            return countCell;
        }

        /// <summary>
        /// 自動更新モードを表す文字列を返す
        /// </summary>
        /// <param name="AUTimeSettingInfo">グループの自動更新情報設定情報</param>
        /// <returns>自動更新モードを表す文字列</returns>
        public static string GetGroupAutoUpdateType(AutoUpdateTimeSetting AUTimeSettingInfo)
        {
            logger.Debug("Enter :GroupUtility.GetGroupAutoUpdateType");
            string strAutoUpdateType = string.Empty;
            // A null setting returns an empty string with a warning instead of throwing.
            if (AUTimeSettingInfo == null)
            {
                logger.Warn("AUTimeSettingInfo is null.");
                return strAutoUpdateType;
            }
            switch (AUTimeSettingInfo.AuMode)
            {
                case AuMode.OFF:
                    strAutoUpdateType = Resources.Messages.Text_AU_Cons_Off;
                    break;
                case AuMode.OFF_AFTER_START_CLIENT:
                    strAutoUpdateType = Resources.Messages.Text_AU_OFF_Startup;
                    break;
                case AuMode.ON_AFTER_START_CLIENT:
                    strAutoUpdateType = Resources.Messages.Text_AU_ON_Startup;
                    break;
                // An AuMode outside the three handled values leaves the result empty, so callers
                // show a blank label rather than fail.
                default:
                    logger.Warn("group.AUTimeSettingInfo.AuMode is wrong. : GroupUtility.GetGroupAutoUpdateType");
                    break;
            }

            logger.Debug("Exit :GroupUtility.GetGroupAutoUpdateType");
            return strAutoUpdateType;
        }

        /// <summary>
        /// 自動更新情報画面の初期化処理
        /// </summary>
        /// <param name="auTime">グループの自動更新情報設定情報</param>
        /// <param name="dataSerializer">コントロールの状態を取得するHashtable</param>
        public static void InitAuOption(AutoUpdateTimeSetting auTime, Hashtable dataSerializer)
        {
            // Hashtable.Add throws on a duplicate key, so dataSerializer must not already contain
            // any of these control keys. Calling this twice on the same table fails.
            if (auTime == null || dataSerializer == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            //HashMap<control , value>
            dataSerializer.Add("aumode", auTime.AuMode);
            // Only the weekday is converted, through AutoUpdateUtility, into a mode string. The
            // other settings are stored as their raw values.
            string autoUpdateWeekday = AutoUpdateUtility.GetWeekDayMode(auTime.WeekDay);
            dataSerializer.Add("autoupdatetime", autoUpdateWeekday);
            dataSerializer.Add("auhours", auTime.Time);
            dataSerializer.Add("setupmode", auTime.SetupMode);
            dataSerializer.Add("retrycount", auTime.RetryCount);
            dataSerializer.Add("internaltime", auTime.InternalTime);
        }

        /// <summary>
        /// グループ一覧テーブルを取得
        /// </summary>
        /// <param name="id">リンク先のID</param>
        /// <param name="groupList">グループ情報一覧</param>
        /// <param name="maxRow">最大表示行数</param>
        /// <param name="currentPage">現在ページ</param>
        /// <returns>グループ一覧テーブル情報</returns>
        public static SSCTableView InitGroupListTable(string id, IList<IGroupInfo> groupList, int maxRow, int currentPage)
        {
            // Only the list is checked here; an empty id is rejected by the GroupListTableModel
            // constructor.
            if (groupList == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            SSCTableView groupTableView = new SSCTableView();
            GroupListTableModel groupModel = new GroupListTableModel(id);

            // rowId
            groupModel.SetObjects(groupList.ToArray(), setRowId(groupList));
            // ヘッダー情報
            groupModel.head = DPMUtility.CreateTableHeadRow(
                               new string[] {
                                string.Empty,
                                Resources.Messages.Text_Name,
                                Resources.Messages.Text_SubgroupCount,
                                Resources.Messages.Text_CMPCount,
                                Resources.Messages.Text_Edit
                                }, new string[] { "5%", "35%", "25%", "25%", "10%" });

            // Paging by maxRow and currentPage is applied here, over the whole group list set on
            // the model.
            groupTableView = DPMUtility.CreateSSCTableView(groupModel, maxRow, currentPage);

            return groupTableView;
        }

        /// <summary>
        /// RowIdの作成
        /// </summary>
        /// <param name="groupList">グループ情報一覧</param>
        /// <returns>RowIdの配列</returns>
        public static string[] setRowId(IList<IGroupInfo> groupList)
        {
            // One row id per group, in list order. Two groups with the same name would get the
            // same id.
            List<string> rowId = new List<string>();
            //RowIdにはグループ名を設定する。
            foreach (IGroupInfo group in groupList)
            {
                rowId.Add(group.Name);
            }
            return rowId.ToArray();
        }

        #endregion
        
        #region GroupUtilty Tree method

        /// <summary>
        /// コンピュータグループツリールートノードを取得
        /// </summary>
        /// <returns>ルートノード情報</returns>
        public static SSCTree GetCMPGroupTree()
        {
            // A null action makes every group node fall back to the no-op javascript link.
            return GetCMPGroupTree(null);
        }

        /// <summary>
        /// 指定したアクションのコンピュータグループツリールートノードを取得
        /// </summary>
        /// <returns>ルートノード情報</returns>
        public static SSCTree GetCMPGroupTree(string action)
        {
            SSCTreeNode treeNode = new SSCTreeNode();
            // The root id is built from a fixed key and the list node type. Subgroup nodes are
            // keyed by group name instead.
            string id = DPMUtility.CreateTreeNodeId(
                "ComputerGroupTree",
                "00000001",
                TreeNodeType.ComputerGroupList);
            treeNode.id = id;
            treeNode.nameText = Resources.Messages.TreeNode_Resource_ComputerGroupRoot;
            treeNode.icon = Resources.Images.Img_Tree_CMPGroup;
            treeNode.action = "javascript:void(0);";
            treeNode.isTextNode = true;
            // The root is marked Dynamic, while childless groups are marked ServerStatic in
            // CreateCMPGroupNode.
            treeNode.delayStatus = TreeNodeDelayStatus.Dynamic;

            // ルートグループ情報取得
            IList<IGroupInfo> grpList = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.GetDirectGrpOfCMPGrp(string.Empty);
            // The API result is copied into a List so it can be sorted. Sort uses the default
            // comparer, so the group type's own comparison decides the order.
            List<IGroupInfo> groupList = new List<IGroupInfo>(grpList);
            groupList.Sort();

            // With no top-level groups, the tree still has its root node, just with no children.
            if (groupList != null && groupList.Count > 0)
            {
                // ルートグループ配下にグループを追加
                foreach (IGroupInfo group in groupList)
                {
                    SSCTreeNode node = CreateCMPGroupNode(group, action);
                    treeNode.Add(node);
                }
            }

            // 各ノード情報を詰めたツリー情報
            SSCTree tree = new SSCTree();
            tree.rootnode = treeNode;

            return tree;
        }

        /// <summary>
        /// 指定したグループに所属するグループのツリー情報をリストで取得
        /// </summary>
        /// <param name="parentGroupId">親グループID(ex:TreeNode_00000001)</param>
        /// <returns>指定したグループに所属するグループのツリー情報リスト</returns>
        public static List<SSCTreeNode> GetSubCMPGroupTree(string parentGroupId)
        {
            // Passing a null action gives the same no-op links as the root tree.
            return GetSubCMPGroupTree(parentGroupId, null);
        }

        /// <summary>
        /// 指定したグループに所属するグループのツリー情報をリストで取得
        /// </summary>
        /// <param name="parentGroupId">親グループID(ex:TreeNode_00000001)</param>
        /// <param name="action">The action.</param>
        /// <returns>指定したグループに所属するグループのツリー情報リスト</returns>
        public static List<SSCTreeNode> GetSubCMPGroupTree(string parentGroupId, string action)
        {
            // Stays null when the parent has no subgroups, so callers receive null rather than an
            // empty list.
            List<SSCTreeNode> nodeList = null;
            // 親グループIDからリソースIDを抽出
            string parentResourceId = DPMUtility.GetObjectResourceId(parentGroupId);

            // 指定グループの下に存在するグループ情報を取得
            IList<IGroupInfo> grpList = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Resource.GetDirectGrpOfCMPGrp(parentResourceId);
            // The groups are copied and sorted the same way as for the root, so siblings appear in
            // the same order at every level.
            List<IGroupInfo> groupList= new List<IGroupInfo>(grpList);
            groupList.Sort();
            if (groupList != null && groupList.Count > 0)
            {
                // 返却用リスト初期化
                nodeList = new List<SSCTreeNode>(groupList.Count);
                // グループ情報分繰り返し
                foreach (var group in groupList)
                {
                    SSCTreeNode node = CreateCMPGroupNode(group, action);

                    // リストに追加
                    nodeList.Add(node);
                }
            }

            return nodeList;
        }

        /// <summary>
        /// グループのツリー用ノード情報を作成
        /// </summary>
        /// <param name="groupInfo">コンピュータグループ情報</param>
        /// <param name="action">アクション</param>
        /// <returns>共通ツリー用ノード情報</returns>
        private static SSCTreeNode CreateCMPGroupNode(IGroupInfo groupInfo, string action)
        {
            SSCTreeNode node = new SSCTreeNode();
            // The node id includes the group name, so renaming a group changes its tree node id.
            node.id = DPMUtility.CreateTreeNodeId(
                "ComputerGroupTree", 
                groupInfo.Name, TreeNodeType.ComputerGroup);
            node.nameText = groupInfo.Name;
            node.icon = Resources.Images.Img_ComputerGroup;
            // A null or empty action falls back to the no-op javascript link.
            node.action = (!string.IsNullOrEmpty(action)) ? action : "javascript:void(0);";

            // 子グループなしの場合
            if (groupInfo.DirectSubGrpCount <= 0)
            {
                // Only a group with zero (or a negative count of) direct subgroups becomes
                // ServerStatic. Other groups keep whatever delay status SSCTreeNode starts with.
                node.delayStatus = TreeNodeDelayStatus.ServerStatic;
            }
            return node;
        }

        #endregion

        #region GroupUtility Information, both info table and detail table

        /// <summary>
        /// Groupネットワーク情報を初期化
        /// </summary>
        /// <param name="networkInfo">ネットワーク情報</param>
        /// <returns>ネットワーク情報テーブルビューデータ</returns>
        public static SSCObjectTableView InitNetWork(NetworkInfo networkInfo)
        {
            logger.Debug("Enter :GroupUtility.InitNetWork");

            // テーブルビューを取得
            NetWorkInfoTableModel tableModel = new NetWorkInfoTableModel();
            // The value is not checked here; a null or non-NetworkInfo object makes the model
            // return an empty row array.
            tableModel.SetObject(networkInfo);
            SSCObjectTableView table = new SSCObjectTableView();
            table.tableModel = tableModel;

            logger.Debug("Exit :GroupUtility.InitNetWork");

            return table;
        }

        /// <summary>
        /// ネットワーク情報から画面情報出力用Rows取得
        /// </summary>
        /// <param name="networkInfo">ネットワーク情報</param>
        /// <returns>Rows</returns>
        public static List<SSCTableRow> GetGroupNetWorkInfoRows(NetworkInfo networkInfo)
        {
            List<SSCTableRow> rows = new List<SSCTableRow>();

            // A null input yields an empty list. Otherwise exactly three rows follow: network,
            // default gateway and subnet mask.
            if (networkInfo != null)
            {
                string strNetWork = string.Empty;
                // True selects the other-subnet text and false the same-subnet text.
                if (networkInfo.NetworkSign == true)
                {
                    strNetWork = Resources.Messages.Text_OtherSubnet;
                }
                //サブネットごとのマネージャ
                else if (networkInfo.NetworkSign == false)
                {
                    strNetWork = Resources.Messages.Text_SameSubnet;
                }

                rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Network, strNetWork));
                // Gateway and mask show their real values only when NetworkSign is true and the
                // value is non-empty. True with an empty value shows the invalid marker, and every
                // other case shows the blank marker.
                if (networkInfo.NetworkSign == true && (!string.IsNullOrEmpty(networkInfo.DefaultGateway)))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Defaultgateway, networkInfo.DefaultGateway));
                }
                else if (networkInfo.NetworkSign == true && string.IsNullOrEmpty(networkInfo.DefaultGateway))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Defaultgateway, Resources.Messages.Text_InvaildValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_Defaultgateway, Resources.Messages.Text_BlankValue));
                }
                if (networkInfo.NetworkSign == true && (!string.IsNullOrEmpty(networkInfo.SubnetMask)))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SubnetMask, networkInfo.SubnetMask));
                }
                else if (networkInfo.NetworkSign == true && string.IsNullOrEmpty(networkInfo.SubnetMask))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SubnetMask, Resources.Messages.Text_InvaildValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_SubnetMask, Resources.Messages.Text_BlankValue));
                }
            }
            return rows;
        }

        /// <summary>
        /// コンピューター自動更新情報を初期化
        /// </summary>
        /// <param name="AUTimeSettingInfo">グループ自動更新タイミング情報</param>
        /// <returns>コンピューター自動更新情報テーブルビューデータ</returns>
        public static SSCObjectTableView InitAutoUpdate(AutoUpdateTimeSetting AUTimeSettingInfo)
        {
            logger.Debug("Enter :GroupUtility.InitAutoUpdate");

            // 自動更新タイミング情報を取得
            AutoUpdateInfoTableModel tableModel = new AutoUpdateInfoTableModel();
            // As with the network table, a null setting makes the model return no rows.
            tableModel.SetObject(AUTimeSettingInfo);
            // テーブルビューを取得
            SSCObjectTableView table = new SSCObjectTableView();
            table.tableModel = tableModel;

            logger.Debug("Exit :GroupUtility.InitAutoUpdate");
            return table;
        }

        /// <summary>
        /// 自動更新タイミング情報から画面情報出力用自動更新Rows取得
        /// </summary>
        /// <param name="AUTimeSettingInfo">自動更新タイミング情報</param>
        /// <returns>自動更新Rows</returns>
        public static List<SSCTableRow> GetGroupAutoUpdateInfoRows(AutoUpdateTimeSetting AUTimeSettingInfo)
        {
            // TableRow : Header行は画面で設定する
            List<SSCTableRow> autoUpdateRows = new List<SSCTableRow>();

            // A null setting yields no rows. Otherwise exactly five rows follow in this order:
            // mode, timing, apply timing, retry count and retry interval.
            if (AUTimeSettingInfo != null)
            {
                // 自動更新
                autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                    Resources.Messages.Text_AU, GetGroupAutoUpdateType(AUTimeSettingInfo)));

                // 自動更新モードにより判定
                bool isDisabled = false;
                // Only OFF blanks the four detail rows. Both startup-related modes still validate
                // and show them.
                if (AUTimeSettingInfo.AuMode == AuMode.OFF)
                {
                    isDisabled = true;
                }

                // 自動更新タイミングを取得
                if (isDisabled)
                {
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AUTime, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // The mode string is mapped to localized day text. Any value not listed below
                    // becomes the ERR_WeekDay sentinel.
                    var weekDay = AutoUpdateUtility.GetWeekDayMode(AUTimeSettingInfo.WeekDay);
                    string strWeekDay;
                    switch (weekDay)
                    {
                        // An empty mode is treated as blank, not invalid.
                        case "":
                            strWeekDay = string.Empty;
                            break;
                        case "Everyday":
                            strWeekDay = Resources.Messages.Text_AU_Everyday;
                            break;
                        case "Monday":
                            strWeekDay = Resources.Messages.Text_AU_Mon;
                            break;
                        case "Tuesday":
                            strWeekDay = Resources.Messages.Text_AU_Tue;
                            break;
                        case "Wednesday":
                            strWeekDay = Resources.Messages.Text_AU_Wed;
                            break;
                        case "Thursday":
                            strWeekDay = Resources.Messages.Text_AU_Thu;
                            break;
                        case "Friday":
                            strWeekDay = Resources.Messages.Text_AU_Fri;
                            break;
                        case "Saturday":
                            strWeekDay = Resources.Messages.Text_AU_Sat;
                            break;
                        case "Sunday":
                            strWeekDay = Resources.Messages.Text_AU_Sun;
                            break;
                        default:
                            strWeekDay = ERR_WeekDay;
                            break;
                    }

                    // The sentinel is compared first, so an unknown mode is reported as invalid
                    // and logged. For example, "Monday" with Time 9 displays the localized Monday
                    // followed by " 9:00".
                    if (ERR_WeekDay.Equals(strWeekDay))
                    {
                        // 自動更新タイミング不正
                        autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_AUTime, Resources.Messages.Text_InvaildValue));
                        logger.Warn("strWeekDay is wrong. : AutoUpdateInfoTableModel.ConvertToRows");
                    }
                    else if (string.Empty.Equals(strWeekDay))
                    {
                        // 自動更新タイミング空白
                        autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_AUTime, Resources.Messages.Text_BlankValue));
                    }
                    else
                    {
                        // 自動更新タイミング
                        autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_AUTime,
                            strWeekDay + " " + AUTimeSettingInfo.Time + ":00"));
                    }
                }

                // 自動更新適用タイミングを取得
                if (isDisabled)
                {
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AUApplyTiming, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // A SetupMode not handled below leaves the text empty, and the check below
                    // then shows it as invalid.
                    string strSetupMode = string.Empty;
                    switch (AUTimeSettingInfo.SetupMode)
                    {
                        case AuSetupMode.INSTALL_IMMEDIATELY:
                            strSetupMode = Resources.Messages.Text_AU_Immediately;
                            break;
                        case AuSetupMode.INSTALL_AFTER_START_CLIENT:
                            strSetupMode = Resources.Messages.Text_AU_NextStartup;
                            break;
                        case AuSetupMode.SHOW_CONFIRM:
                            strSetupMode = Resources.Messages.Text_AU_ShowConfirm;
                            break;
                    }

                    if (string.IsNullOrEmpty(strSetupMode))
                    {
                        // 自動更新適用タイミング不正
                        autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_AUApplyTiming, Resources.Messages.Text_InvaildValue));
                        logger.Warn("strSetupMode is wrong. : AutoUpdateInfoTableModel.ConvertToRows");
                    }
                    else
                    {
                        // 自動更新適用タイミング
                        autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                            Resources.Messages.Text_AUApplyTiming, strSetupMode));
                    }
                }

                // リトライ回数を取得
                if (isDisabled)
                {
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AURetryCount, Resources.Messages.Text_BlankValue));
                }
                else if (AUTimeSettingInfo.RetryCount >= 0 && AUTimeSettingInfo.RetryCount <= 5)
                {
                    // Counts from 0 to 5 inclusive are shown as numbers.
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AURetryCount, AUTimeSettingInfo.RetryCount.ToString()));
                }
                else
                {
                    // Any count outside 0 to 5, such as 6 or -1, shows the invalid marker.
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AURetryCount, Resources.Messages.Text_InvaildValue));
                }

                // リトライ間隔を取得
                if (isDisabled)
                {
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AURetryInterval, Resources.Messages.Text_BlankValue));
                }
                else if (AUTimeSettingInfo.InternalTime >= 5 && AUTimeSettingInfo.InternalTime <= 30
                    && AUTimeSettingInfo.InternalTime % 5 == 0)
                {
                    // 5～30分以内で5の倍数を正常値判定とする
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AURetryInterval, AUTimeSettingInfo.InternalTime.ToString()));
                }
                else
                {
                    // Reached for values such as 12 (not a multiple of 5), 0 or 35 (outside the
                    // range).
                    autoUpdateRows.Add(DPMUtility.CreateKeyValueTableRow(
                        Resources.Messages.Text_AURetryInterval, Resources.Messages.Text_InvaildValue));
                }
            }

            return autoUpdateRows;
        }

        #endregion

        #region GroupUtility Inner Class

        /// <summary>
        /// グループ一覧Serialize用テーブルデータ生成クラス
        /// </summary>
        public class GroupListTableModel : SSCTableModel
        {
            /// <summary>
            /// サーバ側の表示用リソースID
            /// </summary>
            private string managerId;

            /// <summary>
            /// リンク先のアドレス
            /// </summary>
            private string id;

            /// <summary>
            /// NEWCMPのNODEID
            /// </summary>
            private string newGroupId;

            /// <summary>
            /// 列インデックス定義
            /// </summary>
            /// <remarks>グループ名</remarks>
            private const string COL_GROUPNAME = "Name";
            /// <remarks>CMP数</remarks>
            private const string COL_COMPUTERCOUNT = "ComputerCount";
            /// <remarks>子GROUP数</remarks>
            private const string COL_GROUPCOUNT = "GroupCount";
            /// <remarks>編集</remarks>
            private const string COL_EDIT = "GroupEdit";

            /// <summary>
            /// 列情報
            /// </summary>
            private static string[] tableColList = { 
                                                   COL_GROUPNAME,
                                                   COL_GROUPCOUNT,
                                                   COL_COMPUTERCOUNT,
                                                   COL_EDIT
                                               };

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public GroupListTableModel(string id) : base(tableColList.Length)
            {
                if (string.IsNullOrEmpty(id))
                {
                    throw InternalOperationException.ArgumentError;
                }
                // The manager part of the link id is taken from the given id and shared by every
                // row's group link.
                this.managerId = DPMUtility.GetManagerTreeNodeId(id);
                this.id = id;
                // The new-computer group's link target is built once per model, from the manager
                // id and a fixed key.
                this.newGroupId = DPMUtility.CreateTreeNodeId(
                        this.managerId,
                        "00000011",
                        TreeNodeType.NewComputerGroup);
            }

            /// <summary>
            /// Serialize処理
            /// </summary>
            /// <param name="obj">GroupInfoオブジェクト</param>
            /// <param name="column">列番号</param>
            /// <returns>グループ一覧テーブル</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // The column index selects from tableColList: 0 is name, 1 is subgroup count, 2 is
                // computer count and 3 is edit. An index outside 0 to 3 throws
                // IndexOutOfRangeException.
                string columnId = tableColList[column];
                SSCTableCell cell = new SSCTableCell();
                IGroupInfo group = obj as IGroupInfo;
                // The row object must be an IGroupInfo, because its type is read here to detect
                // the new-computer group.
                bool isNewCMP = group.GetType().Equals(new NewCMPGroupInfo().GetType());

                switch (columnId)
                {
                    case COL_GROUPNAME:
                        {
                            string groupLink;
                            if (isNewCMP)
                            {
                                groupLink = this.newGroupId;
                            }
                            else
                            {
                                // グループ名で繋げないと名称変更を検知できない
                                string treeNodeId = DPMUtility.CreateTreeNodeId(
                                    this.managerId, group.Name, TreeNodeType.ComputerGroup);
                                // The link id carries the group name, so the link follows a
                                // renamed group.
                                groupLink = treeNodeId;
                            }

                            // The node id is wrapped by GetActionSelectedUrl before it is used as
                            // the href.
                            cell = GroupUtility.CreateGroupNameImageLinkCell(group, DPMUtility.GetActionSelectedUrl(groupLink));
                            break;
                        }
                    case COL_COMPUTERCOUNT:
                        {
                            cell = GroupUtility.CreateCMPCountCell(group);
                            break;
                        }
                    case COL_GROUPCOUNT:
                        {
                            cell = GroupUtility.CreateSubGrpCountCell(group);
                            break;
                        }
                    case COL_EDIT:
                        {
                            if (isNewCMP)
                            {
                                // The new-computer group gets only a read-only image, with no
                                // click handler.
                                cell = new SSCTableCell 
                                {
                                    type = "image",
                                    alt = Resources.Messages.Text_CannotEdit,
                                    src = Resources.Images.Img_Property_readonly
                                };
                            }
                            else
                            {
                                // 編集
                                // グループ名のシングルクォート、バックスラッシュをエスケープ
                                string onclickUrl = "javascript:editGroup('" +
                                    group.Name.Replace("\\", "\\\\").Replace("'", "\\'") + "','" +
                                    DPMUtility.ConvertToBase64String(group.Name) + "'" + ",'" +
                                    id + "')";
                                // Backslashes are escaped before quotes, so the backslashes added
                                // in front of quotes are not doubled again. For example, It's
                                // becomes It\'s and a\b becomes a\\b. The handler also receives
                                // the name Base64-encoded and the model's id.
                                cell = DPMUtility.CreatePropertyCell(onclickUrl);
                                
                            }
                            break;
                        }

                    // An unknown column id returns the empty cell created above.
                    default:
                        // Do nothing.
                        break;
                }
                return cell;
            }
        }

        /// <summary>
        /// グループネットワーク情報Serialize用テーブルデータ生成クラス
        /// </summary>
        private class NetWorkInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Serialize処理
            /// </summary>
            /// <param name="obj">NetworkInfoオブジェクト</param>
            /// <returns>グループネットワーク情報テーブル</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Anything that is not a NetworkInfo, including null, yields an empty array rather
                // than null.
                if (obj is NetworkInfo)
                {
                    NetworkInfo networkInfo = obj as NetworkInfo;
                    List<SSCTableRow> rows = GroupUtility.GetGroupNetWorkInfoRows(networkInfo);

                    return rows.ToArray();
                }
                else
                {
                    List<SSCTableRow> rows = new List<SSCTableRow>();
                    return rows.ToArray();
                }
            }
        }
        /// <summary>
        /// グループ自動更新情報Serialize用テーブルデータ生成クラス
        /// </summary>
        private class AutoUpdateInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Serialize処理
            /// </summary>
            /// <param name="obj">AutoUpdateTimeSettingオブジェクト</param>
            /// <returns>グループ自動更新情報テーブル</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Anything that is not an AutoUpdateTimeSetting, including null, yields an empty
                // array.
                if (obj is AutoUpdateTimeSetting)
                {
                    AutoUpdateTimeSetting AUTimeSettingInfo = obj as AutoUpdateTimeSetting;
                    List<SSCTableRow> rows = GroupUtility.GetGroupAutoUpdateInfoRows(AUTimeSettingInfo);

                    return rows.ToArray();
                }
                else
                {
                    List<SSCTableRow> rows = new List<SSCTableRow>();
                    return rows.ToArray();
                }
            }
        }

        #endregion
    }
}
