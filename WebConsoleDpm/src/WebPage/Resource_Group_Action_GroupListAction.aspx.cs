/*
 * Produces the group list screen's JSON, and it builds the group list table on every request
 * whatever the action. The action only adds to the output or acts first. "show" adds the node
 * path, a display-count combo box and three license-dependent menus. "deletegroup" deletes the
 * selected groups before the list is read, so the response already reflects the deletion.
 * "refresh" echoes the id back. The table is then built from the API's groups, plus one synthetic
 * new-computer group when the count is positive, sorted, stored through SaveDetailTableView, and
 * written as JSON together with the other entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.SessionState;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Group一覧Action (/Resource/Group/Action/GroupListAction)
    /// </summary>
    public class Resource_Group_Action_GroupListAction : SSCPage, IRequiresSessionState
    {
        // ProfileCommon プロパティ宣言
        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }
        // global_asax プロパティ宣言
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #region メソッド

        /// <summary>
        /// ページがロードされた時に呼ばれるイベント
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            DPMUtility.DumpHttpReuest(Request, logger);

            Hashtable hash = new Hashtable();
            // An unrecognised action logs a warning, but execution continues, so the group list is
            // still returned.
            switch (Request["action"])
            {
                case "show":
                    // テーブルの操作メニューと、テーブルの上のComboBox以外を初期化
                    hash.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));

                    #region プルダウンメニュー作成

                    hash.Add("groupDisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("groupDisplayCountCombBox"));

                    // The three menus come from the same configuration lookup with the current
                    // license value and differ only in the menu key, so the items offered depend
                    // on the license.
                    SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "GroupList", "Resource", base.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    hash.Add("ResourceMenu", resourceMenu);

                    SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "GroupList", "Configuration", base.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    hash.Add("ConfigurationMenu", configurationMenu);

                    SSCMenu groupActionMenu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "GroupList", "GroupPopMenu", base.CurrentLicenseValue, Resources.Messages.ResourceManager);
                    hash.Add("groupActionComboBox", groupActionMenu);

                    #endregion
                    break;
                // If deletion throws, the exception leaves Page_Load before anything is written,
                // so no list is returned for that request.
                case "deletegroup":
                    // 選択されたGroupを削除
                    this.DeleteSelectedGroups();
                    break;

                case "refresh":
                    hash.Add("Id", Request["id"]);
                    break;

                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            #region GroupList

            // The list is fetched after the action switch, so a deletion made above is already
            // reflected in it.
            IList<IGroupInfo> list = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetDirectGrpOfCMPGrp("");
            // 新規コンピュータグループの台数をチェック
            int newCMPCount = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount();
            // Only a positive count adds the extra entry. For example, a count of 3 appends one
            // NewCMPGroupInfo row at the end of the list, with DirectCMPCount set to 3; a count of
            // 0 adds nothing.
            if (newCMPCount > 0)       //新規コンピュータの数が0でない場合
            {
                IGroupInfo newGroup = new NewCMPGroupInfo();
                newGroup.Name = Resources.Messages.TreeNode_Resource_NewComputerGroup;
                newGroup.DirectCMPCount = newCMPCount;
                list.Add(newGroup);
            }

            // Paging and sort settings are built from fixed values and the default display count,
            // not from request parameters.
            SSCPage.TableParameters tparams = new SSCPage.TableParameters("grouplisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);

            SSCTableView groupListTable = GroupUtility.InitGroupListTable(Request["id"],list, tparams.MaxRows, tparams.CurrentPage);
            // Sorting is applied to the table model after the table is built from the list.
            groupListTable.tableModel.Sort(tparams.SortColumn, tparams.IsAsc);
            hash.Add("grouplisttable", groupListTable);

            // The table is saved under the same "grouplisttable" key that is used in the JSON
            // output.
            CommonUtility.SaveDetailTableView(groupListTable, "grouplisttable");

            #endregion

            Response.Write(JsonSerializer.Instance.ToJson(hash));

            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// グループ一覧で選択されたGroupを削除します。
        /// </summary>
        private void DeleteSelectedGroups()
        {
            logger.DebugFormat("Enter : {0}.DeleteSelectedGroups", this.GetType().Name);

            // The whole selected parameter is passed to DeleteGroup as one string; a null or empty
            // value is logged and throws InternalOperationException with code 7890 instead of
            // calling the API.
            string selected = Request["selected"];
            if (string.IsNullOrEmpty(selected))
            {
                logger.Error("Parameter is null");
                throw new InternalOperationException(7890);
            }

            DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteGroup(selected);
            logger.DebugFormat("Exit : {0}.DeleteSelectedGroups", this.GetType().Name);
        }

        /// <summary>
        /// パス文字列操作メニューを初期化します。
        /// </summary>
        /// <param name="targetObjectId">保存しているtargetObjectId</param>
        /// <returns>メニューの情報</returns>
        private SSCMenu InitNodepath(string targetObjectId)
        {
            logger.DebugFormat("Enter : {0}.InitNodepath", this.GetType().Name);
            SSCMenu menu = DPMUtility.GetNodepath(targetObjectId);
            logger.DebugFormat("Exit : {0}.InitNodepath", this.GetType().Name);
            return menu;
        }

        #endregion

        #region 変数

        /// <summary>
        /// ログオブジェクト
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;

        #endregion
    }
}
