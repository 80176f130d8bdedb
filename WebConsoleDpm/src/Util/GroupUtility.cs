/*
 * Builds the console's computer-group views: a paged checkbox table of groups with name links,
 * subgroup and computer counts and an edit column; a navigation tree of computer groups loaded
 * through the current session's DPM API; and two read-only key/value tables for a group's network
 * settings and automatic-update schedule. The list table is rendered through
 * GroupListTableModel.ConvertToCell, which calls back into the cell builders in this class. Each
 * detail view wraps a small model whose ConvertToRows passes the stored object back to
 * GetGroupNetWorkInfoRows or GetGroupAutoUpdateInfoRows. A group whose runtime type is exactly
 * NewCMPGroupInfo is treated differently throughout: it gets its own icon, no subgroup counts, a
 * fixed link target and no edit action. InitAuOption separately copies the update settings into a
 * hashtable under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// グループに関するユーティリティ。
    /// </summary>
    public static class GroupUtility
    {
        /// <summary>
        /// グループ名で画像リンクのセルを作成する。
        /// </summary>
        /// <param name="group">グループ情報</param>
        /// <param name="href">URI</param>
        /// <returns>グループ名で画像リンクのセル</returns>
        public static SSCTableCell CreateGroupNameImageLinkCell(IGroupInfo group, string href)
        {
            // Both arguments are required, and an empty href is rejected the same way as a null
            // one, so every name cell this returns carries a link.
            if (group == null || string.IsNullOrEmpty(href))
            {
                throw InternalOperationException.ArgumentError;
            }
            string src = GetGroupIcon(group);
            // The group name is used as the link text, the image alt text and, on the next line,
            // the sort value, so the column sorts by name rather than by the rendered markup.
            SSCTableCell cell = SSCTableCell.CreateImageLinkCell(group.Name, href, src, group.Name);
            cell.SetSortValue(group.Name);
            return cell;
        }

        /// <summary>
        /// グループのアイコンを取得する。
        /// </summary>
        /// <param name="group">グループ情報</param>
        /// <returns>グループのアイコン</returns>
        public static string GetGroupIcon(IGroupInfo group)
        {
            if (group == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            string imgUrl = string.Empty;
            // This compares exact runtime types, so only an object whose type is NewCMPGroupInfo
            // itself matches; a type derived from it gets the ordinary computer-group icon. A
            // throwaway instance is built on every call just to obtain that type.
            if (group.GetType().Equals(new NewCMPGroupInfo().GetType()))
            {
                imgUrl = Images.Img_CMPGroup_new.ToString();
            }
            else
            {
                imgUrl = Images.Img_ComputerGroup.ToString();
            }
            return imgUrl;
        }

        /// <summary>
        /// サブグループ数のセルを作成する。
        /// </summary>
        /// <param name="group">グループ情報</param>
        /// <returns>サブグループ数のセル</returns>
        public static SSCTableCell CreateSubGrpCountCell(IGroupInfo group)
        {
            if (group == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            StringBuilder sortText = new StringBuilder();
            int numberSortValue = 0;
            // Ordinary groups show "direct/all". For example, 2 direct and 5 total subgroups give
            // "2/5" with sort value 6. A new group keeps empty text and sort value 0. The +1 gives
            // an ordinary group with no subgroups the value 1, so it never ties with a new group,
            // and sorting follows the total count rather than the direct count.
            if (!group.GetType().Equals(new NewCMPGroupInfo().GetType()))
            {
                sortText.Append(group.DirectSubGrpCount).Append("/");
                sortText.Append(group.AllSubGrpCount);
                numberSortValue = group.AllSubGrpCount + 1;
            }
            return DPMUtility.CreateNumberSortCell(sortText.ToString(), numberSortValue);
        }

        /// <summary>
        /// コンピュータ数のセルを作成する。
        /// </summary>
        /// <param name="group">グループ情報</param>
        /// <returns>コンピュータ数のセル</returns>
        public static SSCTableCell CreateCMPCountCell(IGroupInfo group)
        {
            if (group == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            StringBuilder sortText = new StringBuilder();
            // A new group shows only its direct computer count, for example "3", while other
            // groups show direct and total, for example "3/10".
            if (group.GetType().Equals(new NewCMPGroupInfo().GetType()))
            {
                sortText.Append(group.DirectCMPCount);
            }
            else
            {
                sortText.Append(group.DirectCMPCount).Append("/");
                sortText.Append(group.AllCMPCount);
            }
            // Sorting uses only the direct count, passed as text, and not the total shown after
            // the slash.
            return DPMUtility.CreateNumberSortCell(sortText.ToString(), group.DirectCMPCount.ToString());
        }

        /// <summary>
        /// グループの更新モードを取得する。
        /// </summary>
        /// <param name="AUTimeSettingInfo">自動更新時刻設定情報</param>
        /// <returns>グループの更新モード</returns>
        public static string GetGroupAutoUpdateType(AutoUpdateTimeSetting AUTimeSettingInfo)
        {
            logger.Debug("Enter :GroupUtility.GetGroupAutoUpdateType");
            string strType = string.Empty;
            // A null setting returns an empty string after a warning instead of throwing, so
            // callers can put the result straight into a row.
            if (AUTimeSettingInfo == null)
            {
                logger.Warn("AUTimeSettingInfo is null.");
                return strType;
            }
            // Only these three modes map to text. Any other value logs a warning and also returns
            // the empty string, which the caller cannot tell apart from the null case.
            switch (AUTimeSettingInfo.AuMode)
            {
                case AuMode.AUOFF:
                    {
                        strType = Resources.Messages.Text_AU_Cons_Off;
                        break;
                    }
                case AuMode.AUOFFWhenStartup:
                    {
                        strType = Resources.Messages.Text_AU_OFF_Startup;
                        break;
                    }
                case AuMode.AUONWhenStartup:
                    {
                        strType = Resources.Messages.Text_AU_ON_Startup;
                        break;
                    }
                default:
                    logger.Warn("group.AUTimeSettingInfo.AuMode is wrong. : GroupUtility.GetGroupAutoUpdateType");
                    break;
            }
            logger.Debug("Exit :GroupUtility.GetGroupAutoUpdateType");
            return strType;
        }

        /// <summary>
        /// 自動更新をオプションを作成する。
        /// </summary>
        /// <param name="auTime">自動更新情報</param>
        /// <param name="dataSerializer">データシリアライザー</param>
        public static void InitAuOption(AutoUpdateTimeSetting auTime, System.Collections.Hashtable dataSerializer)
        {
            // Hashtable.Add throws ArgumentException when a key is already present. The table
            // passed in must therefore contain none of these keys, and a second call on the same
            // table fails at "aumode".
            if (auTime == null || dataSerializer == null)
            {
                throw InternalOperationException.ArgumentError;
            }
            dataSerializer.Add("aumode", auTime.AuMode);
            // The weekday is stored as the string from AutoUpdateUtility.GetWeekDayMode, the same
            // conversion GetGroupAutoUpdateInfoRows applies before it matches day names.
            string autoUpdateTime = AutoUpdateUtility.GetWeekDayMode(auTime.WeekDay);
            dataSerializer.Add("autoupdatetime", autoUpdateTime);
            dataSerializer.Add("auhours", auTime.Time);
            dataSerializer.Add("setupmode", auTime.SetupMode);
            dataSerializer.Add("retrycount", auTime.RetryCount);
            dataSerializer.Add("internaltime", auTime.InternalTime);
            dataSerializer.Add("logOnNoExectue", auTime.LogOnNoExectue);
            // The "logOffExecute" key holds LogOffWait, so readers of this table must use that key
            // to get the logoff flag. Keys are matched exactly as spelled, including
            // "logOnNoExectue".
            dataSerializer.Add("logOffExecute", auTime.LogOffWait);
            dataSerializer.Add("ExecuteTimeFlag", auTime.ExecuteTimeFlag);
            dataSerializer.Add("startTime", auTime.StartTime);
            dataSerializer.Add("endTime", auTime.EndTime);
        }

        /// <summary>
        /// グループ一覧テーブルビューを作成する。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="groupList">グループリスト一覧</param>
        /// <param name="maxRow">最大行数</param>
        /// <param name="currentPage">現在のページ</param>
        /// <returns>グループ一覧テーブルビュー</returns>
        public static SSCTableView InitGroupListTable(string id, IList<IGroupInfo> groupList, int maxRow, int currentPage)
        {
            // Only the list is checked here; GroupListTableModel's constructor rejects a null or
            // empty id. An empty list is accepted and yields a table with no rows.
            if (groupList == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            SSCTableView view = new SSCTableView();
            GroupListTableModel tableModel = new GroupListTableModel(id);

            // setRowId walks the same list in the same order, so the i-th checkbox id is the Id of
            // the i-th group object.
            tableModel.SetObjects(groupList.ToArray<IGroupInfo>(),setRowId(groupList));
            // The labels follow the model's column order Name, GroupCount, ComputerCount,
            // GroupEdit, so changing one order without the other mislabels the columns.
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(
                new string[] { Resources.Messages.Text_Name, Resources.Messages.Text_SubgroupCount, Resources.Messages.Text_CMPCount, Resources.Messages.Text_Edit },
                new string[] { "5%", "35%", "25%", "25%", "10%" });
            // Paging by maxRow and currentPage is done inside DPMUtility.CreateSSCTableView, whose
            // result replaces the empty view created above.
            view = DPMUtility.CreateSSCTableView(tableModel, maxRow, currentPage);

            return view;
        }
        /// <summary>
        /// チェックボックスID
        /// </summary>
        /// <param name="groupList"></param>
        /// <returns>チェックボックスID</returns>
        public static string[] setRowId(IList<IGroupInfo> groupList)
        {
           
            // There is no null check, so a null list throws NullReferenceException in the foreach;
            // InitGroupListTable checks before calling. Null or duplicate ids are copied
            // unchanged.
            List<string> rowlist = new List<string>();
            foreach (IGroupInfo grp in groupList)
            {
                rowlist.Add(grp.Id);
            }
            return rowlist.ToArray<string>();
        }

        /// <summary>
        /// コンピュータ グループ ツリーを取得する。
        /// </summary>
        /// <returns>コンピュータ グループ ツリー</returns>
        public static SSCTree GetCMPGroupTree()
        {
            // With a null action, every group node falls back to the "javascript:void(0);"
            // placeholder in CreateCMPGroupNode.
            return GetCMPGroupTree(null);
        }

        /// <summary>
        /// コンピュータ グループ ツリーを取得する。
        /// </summary>
        /// <returns>コンピュータ グループ ツリー</returns>
        public static SSCTree GetCMPGroupTree(string action)
        {
            SSCTreeNode rootNode = new SSCTreeNode();
            // The root id is built from constant arguments with type ComputerGroupList, so it is
            // identical on every call.
            rootNode.id = DPMUtility.CreateTreeNodeId(
                TreeID.ComputerGroupTreeID, TreeID.Resource_ComputerGroupRootID, TreeNodeType.ComputerGroupList);
            rootNode.nameText = Messages.TreeNode_Resource_ComputerGroupRoot;
            rootNode.icon = Images.Img_Tree_CMPGroup;
            // The root is a non-navigating text node marked IsAllExpand.
            rootNode.action = "javascript:void(0);";
            rootNode.isTextNode = true;
            rootNode.delayStatus = TreeNodeDelayStatus.IsAllExpand;

            // Top-level groups are those the session's API returns for parent "0". This reads
            // HttpContext.Current.Session, so it only works during a request that has session
            // state.
            IList<IGroupInfo> grpInfoList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGrpOfCMPGrp("0");
            List<IGroupInfo> grpInfoArr = new List<IGroupInfo>(grpInfoList);
            // List.Sort uses the elements' default comparer, so group objects must be comparable
            // or Sort throws InvalidOperationException. That comparison decides the order of the
            // tree's children.
            grpInfoArr.Sort();
            // With no top-level groups, the root is returned without children.
            if (grpInfoArr != null && grpInfoArr.Count > 0)
            {
                foreach (IGroupInfo grpInfo in grpInfoArr)
                {
                    rootNode.Add(CreateCMPGroupNode(grpInfo, action));
                }
            }

            SSCTree tree = new SSCTree()
            {
                rootnode = rootNode,
            };

            return tree;

        }

        /// <summary>
        /// サブ コンピュータ グループ ツリーを取得する。
        /// </summary>
        /// <param name="parentGroupId">親グループID</param>
        /// <returns>サブ コンピュータ グループ ツリー</returns>
        public static List<SSCTreeNode> GetSubCMPGroupTree(string parentGroupId)
        {
            return GetSubCMPGroupTree(parentGroupId, null);
        }

        /// <summary>
        /// サブ コンピュータ グループ ツリーを取得する。
        /// </summary>
        /// <param name="parentGroupId">親グループID</param>
        /// <param name="action">アクション</param>
        /// <returns>サブ コンピュータ グループ ツリー</returns>
        public static List<SSCTreeNode> GetSubCMPGroupTree(string parentGroupId, string action)
        {
            List<SSCTreeNode> nodeList = null;

            // The incoming value is a tree node id; it is converted to a resource id before the
            // API is queried.
            string parentResourceId = DPMUtility.GetObjectResourceId(parentGroupId);

            IList<IGroupInfo> childGrouplist = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetDirectGrpOfCMPGrp(parentResourceId);
            List<IGroupInfo> grpInfoArr = new List<IGroupInfo>(childGrouplist);
            grpInfoArr.Sort();

            // With no direct subgroups, this returns null rather than an empty list, so callers
            // must handle null.
            if (grpInfoArr != null && grpInfoArr.Count > 0)
            {
                nodeList = new List<SSCTreeNode>(grpInfoArr.Count);

                foreach (IGroupInfo grpInfo in grpInfoArr)
                {
                    nodeList.Add(CreateCMPGroupNode(grpInfo, action));
                }
            }

            return nodeList;
        }

        /// <summary>
        /// コンピュータ グループ のノードを作成する。
        /// </summary>
        /// <param name="groupInfo">グループ情報</param>
        /// <param name="action">アクション</param>
        /// <returns>コンピュータ グループ のノード</returns>
        private static SSCTreeNode CreateCMPGroupNode(IGroupInfo groupInfo, string action)
        {
            SSCTreeNode node = new SSCTreeNode();
            // Node ids use the same "ComputerGroupTree" prefix as the root, combined with the
            // group's Id and type ComputerGroup.
            node.id = DPMUtility.CreateTreeNodeId(TreeID.ComputerGroupTreeID, groupInfo.Id, TreeNodeType.ComputerGroup);
            node.nameText = groupInfo.Name;
            // Tree nodes always use the ordinary group icon, whatever the group's type, unlike
            // GetGroupIcon.
            node.icon = Images.Img_ComputerGroup;
            node.action = string.IsNullOrEmpty(action) ? "javascript:void(0);" : action;
            // サブグループがない場合
            if (groupInfo.DirectSubGrpCount <= 0)
            {
                // A zero or negative count marks the node collapsed. Otherwise delayStatus keeps
                // whatever default SSCTreeNode gives it.
                node.delayStatus = TreeNodeDelayStatus.IsCollapse;
            }

            return node;
        }

        /// <summary>
        /// ネットワークテーブルビューを作成する。
        /// </summary>
        /// <param name="networkInfo">ネットワーク情報</param>
        /// <returns>ネットワークテーブルビュー</returns>
        public static SSCObjectTableView InitNetWork(NetworkInfo networkInfo)
        {
            logger.Debug("Enter :GroupUtility.InitNetWork");
            NetWorkInfoTableModel tableModel = new NetWorkInfoTableModel();
            // The model only stores the object here. Rows are produced when the model's
            // ConvertToRows runs, which calls GetGroupNetWorkInfoRows. A null networkInfo ends up
            // as an empty table.
            tableModel.SetObject(networkInfo);
            SSCObjectTableView tableModelView = new SSCObjectTableView();
            tableModelView.tableModel = tableModel;
            logger.Debug("Exit :GroupUtility.InitNetWork");
            return tableModelView;
        }

        /// <summary>
        /// ネットワーク行一覧を取得する。
        /// </summary>
        /// <param name="networkInfo">ネットワーク情報</param>
        /// <returns>ネットワーク行一覧</returns>
        public static List<SSCTableRow> GetGroupNetWorkInfoRows(NetworkInfo networkInfo)
        {
            // A null networkInfo returns an empty list. Otherwise the list always has exactly
            // three rows: network, default gateway and subnet mask.
            List<SSCTableRow> rows = new List<SSCTableRow>();

            if (networkInfo != null)
            {
                string netWork = string.Empty;
                // A true NetworkSign means the group is on another subnet; false means the same
                // subnet.
                if (networkInfo.NetworkSign)
                {
                    netWork = Messages.Text_OtherSubnet;
                }
                else
                {
                    netWork = Messages.Text_SameSubnet;
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Network, netWork));

                // The gateway here and the subnet mask below follow the same rule. On another
                // subnet, a set value is shown and a null or empty one shows invalid-value text.
                // On the same subnet, blank text is shown whatever is stored. For example,
                // NetworkSign true, an empty gateway and a set mask give: other subnet, invalid
                // value, the mask.
                if (networkInfo.NetworkSign && !string.IsNullOrEmpty(networkInfo.DefaultGateway))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Defaultgateway, networkInfo.DefaultGateway));
                }
                else if (networkInfo.NetworkSign && string.IsNullOrEmpty(networkInfo.DefaultGateway))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Defaultgateway, Messages.Text_InvaildValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_Defaultgateway, Messages.Text_BlankValue));
                }

                if (networkInfo.NetworkSign && !string.IsNullOrEmpty(networkInfo.SubnetMask))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_SubnetMask, networkInfo.SubnetMask));
                }
                else if (networkInfo.NetworkSign && string.IsNullOrEmpty(networkInfo.SubnetMask))
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_SubnetMask, Messages.Text_InvaildValue));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_SubnetMask, Messages.Text_BlankValue));
                }
            }

            return rows;
        }
       
        /// <summary>
        /// 自動更新テーブルビューを作成する。
        /// </summary>
        /// <param name="AUTimeSettingInfo">自動更新時刻設定情報</param>
        /// <returns>自動更新テーブルビュー</returns>
        public static SSCObjectTableView InitAutoUpdate(AutoUpdateTimeSetting AUTimeSettingInfo)
        {
            logger.Debug("Enter :GroupUtility.InitAutoUpdate");
            AutoUpdateInfoTableModel tableModel = new AutoUpdateInfoTableModel();
            // As with the network view, rows are built later by
            // AutoUpdateInfoTableModel.ConvertToRows through GetGroupAutoUpdateInfoRows, and a
            // null setting gives an empty table.
            tableModel.SetObject(AUTimeSettingInfo);
            SSCObjectTableView tableModelView = new SSCObjectTableView();
            tableModelView.tableModel = tableModel;
            logger.Debug("Exit :GroupUtility.InitAutoUpdate");
            return tableModelView;
        } 

        /// <summary>
        /// 自動更新行一覧を取得する。
        /// </summary>
        /// <param name="AUTimeSettingInfo">自動更新時刻設定情報</param>
        /// <returns>自動更新行一覧</returns>
        public static List<SSCTableRow> GetGroupAutoUpdateInfoRows(AutoUpdateTimeSetting AUTimeSettingInfo)
        {
            // A null setting returns an empty list. Otherwise exactly ten rows are added in fixed
            // order: mode, time, apply timing, retry count, retry interval, logon, logoff,
            // execution-window flag, start and end.
            List<SSCTableRow> rows = new List<SSCTableRow>();
            if (AUTimeSettingInfo != null)
            {
                // The mode text is empty when the mode is unrecognised; the row is still added.
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AU, GetGroupAutoUpdateType(AUTimeSettingInfo)));
                bool isOFF = false;
                // Only AUOFF blanks the next four rows. The startup modes and any unrecognised
                // mode go through the full checks below.
                if (AUTimeSettingInfo.AuMode == AuMode.AUOFF)
                {
                    isOFF = true;
                }
                if (isOFF)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUTime, Messages.Text_BlankValue));
                }
                else
                {
                    // The weekday string is matched against English day names. "" means no day is
                    // set and is shown blank.
                    string strWeekDay = AutoUpdateUtility.GetWeekDayMode(AUTimeSettingInfo.WeekDay);
                    string strText = string.Empty;
                    switch (strWeekDay)
                    {
                        case "":
                            strText = string.Empty;
                            break;
                        case "Everyday":
                            strText = Resources.Messages.Text_AU_Everyday;
                            break;
                        case "Monday":
                            strText = Resources.Messages.Text_AU_Mon;
                            break;
                        case "Tuesday":
                            strText = Resources.Messages.Text_AU_Tue;
                            break;
                        case "Wednesday":
                            strText = Resources.Messages.Text_AU_Wed;
                            break;
                        case "Thursday":
                            strText = Resources.Messages.Text_AU_Thu;
                            break;
                        case "Friday":
                            strText = Resources.Messages.Text_AU_Fri;
                            break;
                        case "Saturday":
                            strText = Resources.Messages.Text_AU_Sat;
                            break;
                        case "Sunday":
                            strText = Resources.Messages.Text_AU_Sun;
                            break;
                        default:
                            // Unrecognised day strings map to the ERR_WeekDay sentinel so the
                            // check below can tell them apart from the empty case.
                            strText = ERR_WeekDay;
                            break;
                    }

                    if (ERR_WeekDay.Equals(strText))
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUTime, Messages.Text_InvaildValue));
                        logger.Warn("strWeekDay is wrong. : AutoUpdateInfoTableModel.ConvertToRows");
                    }
                    else if (string.Empty.Equals(strText))
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUTime, Messages.Text_BlankValue));
                    }
                    else
                    {
                        // For example, "Monday" with Time 3 gives the Monday text followed by "
                        // 3:00". Time is appended as-is without padding or range checks.
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUTime, strText + " " + AUTimeSettingInfo.Time + ":00"));
                    }
                }

                if (isOFF)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUApplyTiming, Messages.Text_BlankValue));
                }
                else
                {
                    string strSetupMode = string.Empty;
                    // A setup mode outside these three cases leaves the text empty, and the row
                    // below shows invalid-value text with a warning.
                    switch (AUTimeSettingInfo.SetupMode)
                    {
                        case AuSetupMode.ApplayImmediately:
                            strSetupMode = Resources.Messages.Text_AU_Immediately;
                            break;
                        case AuSetupMode.ApplayNextStart:
                            strSetupMode = Resources.Messages.Text_AU_NextStartup;
                            break;
                        case AuSetupMode.ShowConfirmDlg:
                            strSetupMode = Resources.Messages.Text_AU_ShowConfirm;
                            break;
                    }

                    if (string.IsNullOrEmpty(strSetupMode))
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUApplyTiming, Messages.Text_InvaildValue));
                        logger.Warn("strSetupMode is wrong. : AutoUpdateInfoTableModel.ConvertToRows");
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUApplyTiming, strSetupMode));
                    }
                }

                if (isOFF)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AURetryCount, Messages.Text_BlankValue));
                }
                else
                {
                    // The retry count is valid from 0 to 5 inclusive; for example, -1 or 6 shows
                    // invalid-value text instead of the number.
                    if (AUTimeSettingInfo.RetryCount >= 0 && AUTimeSettingInfo.RetryCount <= 5)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AURetryCount, AUTimeSettingInfo.RetryCount.ToString()));
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AURetryCount, Messages.Text_InvaildValue));
                    }
                }

                if (isOFF)
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AURetryInterval, Messages.Text_BlankValue));
                }
                else
                {
                    // The interval must be a multiple of 5 from 5 to 30 (5, 10, 15, 20, 25 or 30);
                    // for example, 0, 12 or 35 shows invalid-value text.
                    if (AUTimeSettingInfo.InternalTime >= 5
                        && AUTimeSettingInfo.InternalTime <= 30
                        && AUTimeSettingInfo.InternalTime % 5 == 0)
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AURetryInterval, AUTimeSettingInfo.InternalTime.ToString()));
                    }
                    else
                    {
                        rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AURetryInterval, Messages.Text_InvaildValue));
                    }
                }

                // The logon, logoff and execution-window rows are shown even when the mode is
                // AUOFF. strLogStatus is reset to the "no" text before each flag so one flag's
                // value never carries into the next.
                string strLogStatus = Messages.Text_NO;
                if (AUTimeSettingInfo.LogOnNoExectue)
                {
                    strLogStatus = Messages.Text_Yes;
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AULogOnNoExecute, strLogStatus));

                strLogStatus = Messages.Text_NO;
                if (AUTimeSettingInfo.LogOffWait)
                {
                    strLogStatus = Messages.Text_Yes;
                }
                rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AULogOffExecute, strLogStatus));

                strLogStatus = Messages.Text_NO;
                if (AUTimeSettingInfo.ExecuteTimeFlag)
                {
                    strLogStatus = Messages.Text_Yes;
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUExecuteTime, strLogStatus));
                    // StartTime and EndTime get ":00" appended without range checks; for example,
                    // 9 becomes "9:00". When the flag is off, both rows are blank whatever values
                    // are stored.
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_StartDateTime, AUTimeSettingInfo.StartTime + ":00"));
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_EndDateTime, AUTimeSettingInfo.EndTime + ":00"));
                }
                else
                {
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_AUExecuteTime, strLogStatus));
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_StartDateTime, Messages.Text_BlankValue));
                    rows.Add(DPMUtility.CreateKeyValueTableRow(Messages.Text_EndDateTime, Messages.Text_BlankValue));
                }               
            }
            return rows;
        }

        /// <summary>
        /// This is a shared log4net logger, used for enter/exit debug lines and for warnings about
        /// unrecognised setting values.
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// This sentinel is internal to GetGroupAutoUpdateInfoRows and is never displayed; when it
        /// is matched, invalid-value text is shown instead.
        /// </summary>
        private static readonly string ERR_WeekDay = "ERR_WeekDay";

        /// <summary>
        /// グループ一覧テーブルビューのモデル。
        /// </summary>
        public class GroupListTableModel : SSCTableModel
        {
            /// <summary>
            /// 列一覧。
            /// </summary>
            private static string[] tableColList = new string[]
                {
                    COL_GROUPNAME,
                    COL_GROUPCOUNT,
                    COL_COMPUTERCOUNT,
                    COL_EDIT,
                };

            /// <summary>
            /// 列-グループ名。
            /// </summary>
            private const string COL_GROUPNAME = "Name";

            /// <summary>
            /// 列-コンピュータ数。
            /// </summary>
            private const string COL_COMPUTERCOUNT = "ComputerCount";

            /// <summary>
            /// 列-サブグループ数。
            /// </summary>
            private const string COL_GROUPCOUNT = "GroupCount";

            /// <summary>
            /// 列-編集。
            /// </summary>
            private const string COL_EDIT = "GroupEdit";

            /// <summary>
            /// グループ管理者のID。
            /// </summary>
            private string managerId;

            /// <summary>
            /// 親グループのID。
            /// </summary>
            private string id;

            /// <summary>
            /// This is the link target for new-group rows. It is built once per model from
            /// managerId with type NewComputerGroup, so every NewCMPGroupInfo row links to the same
            /// node instead of one keyed by the group's Id.
            /// </summary>
            private string newGroupId;

            /// <summary>
            /// 新しいインスタンスを作成します。
            /// </summary>
            /// <param name="id">ID</param>
            public GroupListTableModel(string id)
                : base(GroupListTableModel.tableColList.Length)
            {
                // The id must be non-empty because managerId is derived from it and it is passed
                // as the third argument of editGroup in the edit column.
                if (string.IsNullOrEmpty(id))
                {
                    throw InternalOperationException.ArgumentError;
                }
                // managerId must be assigned before newGroupId, because newGroupId is built from
                // it.
                managerId = DPMUtility.GetManagerTreeNodeId(id);
                this.id = id;
                this.newGroupId = DPMUtility.CreateTreeNodeId(this.managerId, TreeID.Resource_NewComputerGroupID, TreeNodeType.NewComputerGroup);
            }

            /// <summary>
            /// セルを作成する。
            /// </summary>
            /// <param name="obj">オブジェクト</param>
            /// <param name="column">列</param>
            /// <returns>セル</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // column must be 0 to 3, or the array index throws IndexOutOfRangeException. The
                // order here must match the header labels built in InitGroupListTable.
                string colName = tableColList[column];
                SSCTableCell cell=new SSCTableCell();
                // obj must be an IGroupInfo. Anything else leaves group null, and the GetType call
                // on the next line throws NullReferenceException.
                IGroupInfo group = obj as IGroupInfo;
                bool isNewGroup = group.GetType().Equals(new NewCMPGroupInfo().GetType());
                // There is no default case, so an unmatched column name returns the empty cell
                // created above.
                switch (colName)
                {
                    case COL_GROUPNAME:
                        string treeNodeId;
                        if (isNewGroup)
                        {
                            treeNodeId = this.newGroupId;
                        }
                        else
                        {
                            // Ordinary rows link to a node id built from managerId, the group's Id
                            // and type ComputerGroup, wrapped by GetActionSelectedUrl.
                            treeNodeId = DPMUtility.CreateTreeNodeId(this.managerId, group.Id, TreeNodeType.ComputerGroup);
                        }
                        cell = GroupUtility.CreateGroupNameImageLinkCell(group, DPMUtility.GetActionSelectedUrl(treeNodeId));
                        break;
                    case COL_GROUPCOUNT:
                        cell = GroupUtility.CreateSubGrpCountCell(group);
                        break;
                    case COL_COMPUTERCOUNT:
                        cell = GroupUtility.CreateCMPCountCell(group);
                        break;
                    case COL_EDIT:
                        if (isNewGroup)
                        {
                            // A new group gets a read-only image with "cannot edit" alt text
                            // instead of an edit action.
                            cell = new SSCTableCell()
                            {
                                type = "image",
                                alt = Messages.Text_CannotEdit,
                                src = Images.Img_Property_readonly
                            };
                        }
                        else
                        {
                            // Backslashes are doubled before single quotes are escaped, so the
                            // backslash added for a quote is not doubled again. For example, the
                            // name a\b'c becomes a\\b\'c inside the single-quoted JavaScript
                            // string. group.Id and the model's id are inserted unchanged.
                            string crlValue = "javascript:editGroup('" + group.Name.Replace("\\", "\\\\").Replace("'", "\\'") + "','" + group.Id + "','" + id + "')";
                            cell = DPMUtility.CreatePropertyCell(crlValue);
                        }
                        break;
                }
                return cell;
            }
        }

        /// <summary>ネットワークテーブルビューのモデル。
        /// </summary>
        private class NetWorkInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// 行一覧に変換する。
            /// </summary>
            /// <param name="obj">オブジェクト</param>
            /// <returns>行一覧</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rows;
                // Anything that is not a NetworkInfo, including null, yields an empty array. Rows
                // come from GroupUtility, so this table matches what GetGroupNetWorkInfoRows
                // returns.
                if (obj is NetworkInfo)
                {
                    NetworkInfo networkInfo = obj as NetworkInfo;
                    rows = GroupUtility.GetGroupNetWorkInfoRows(networkInfo);
                }
                else
                {
                    rows = new List<SSCTableRow>();
                }
                return rows.ToArray();
            }
        }

        /// <summary>自動更新テーブルビューのモデル。
        /// </summary>
        private class AutoUpdateInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// 行一覧に変換する。
            /// </summary>
            /// <param name="obj">オブジェクト</param>
            /// <returns>行一覧</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                List<SSCTableRow> rows;
                // Anything that is not an AutoUpdateTimeSetting, including null, yields an empty
                // array; otherwise the rows are exactly those from GetGroupAutoUpdateInfoRows.
                if (obj is AutoUpdateTimeSetting)
                {
                    AutoUpdateTimeSetting AUTimeSettingInfo = obj as AutoUpdateTimeSetting;
                    rows = GroupUtility.GetGroupAutoUpdateInfoRows(AUTimeSettingInfo);
                }
                else
                {
                    rows = new List<SSCTableRow>();
                }
                return rows.ToArray();
            }
        }
    }
}
