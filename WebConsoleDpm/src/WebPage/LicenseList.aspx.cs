/*
 * Serves the license list screen's requests and always answers with one JSON object. The action
 * parameter first picks extra work: show adds the node path, a display-count combo box and three
 * license-filtered menus; delete removes the selected license key through the session's DPM API;
 * refresh and unknown actions add nothing. Then, unless an action throws, the registered licenses
 * are fetched and wrapped in a LicenseListTableModel. The table is paged and sorted by the
 * request's table parameters, saved through CommonUtility.SaveDetailTableView and written under
 * the licenseListTable key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_License_Action_LicenseListAction : SSCPage
    {
        #region ロガー

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        #endregion

        #region ProfileCommon

        /// <summary>
        /// ユーザプロファイルを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)base.Context.Profile;
            }
        }
        #endregion

        #region ApplicationInstance

        /// <summary>
        /// アプリケーションインスタンスを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }
        #endregion

        #region Page_Load

        /// <summary>
        /// ページロード時に呼ばれる関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);

            Hashtable output = new Hashtable();

            // The switch runs before the license fetch, so a delete is already reflected in the
            // list returned by the same request.
            switch (Request["action"])
            {
                // refresh adds nothing of its own; the response then holds only licenseListTable.
                case "refresh":

                    break;
                // Only show adds nodepath, DisplayCountCombBox and the three menu keys, so every
                // other action returns a smaller object.
                case "show":
                    output.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                    output.Add("DisplayCountCombBox", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));

                    //構成タブ用メニュー作成
                    SSCMenu menu_configuration = CustomConfigManager.Instance.CreateMenuByLicense(
                        "Management"
                        , "LicenseList"
                        , "Configuration"
                        , CurrentLicenseValue
                        , Resources.Messages.ResourceManager
                    );
                    // The three menus differ only in the third argument (Configuration, Resource,
                    // LicensePopMenu). Each is built for the Management/LicenseList screen against
                    // CurrentLicenseValue and localized through Messages.ResourceManager.
                    output.Add("ConfigurationMenu", menu_configuration);

                    //リソースタブ用メニュー作成
                    SSCMenu menu_resource = CustomConfigManager.Instance.CreateMenuByLicense(
                        "Management"
                        , "LicenseList"
                        , "Resource"
                        , CurrentLicenseValue
                        , Resources.Messages.ResourceManager
                    );
                    output.Add("ResourceMenu", menu_resource);

                    //ポップアップメニュー
                    SSCMenu pop_menu = CustomConfigManager.Instance.CreateMenuByLicense(
                        "Management"
                        , "LicenseList"
                        , "LicensePopMenu"
                        , CurrentLicenseValue
                        , Resources.Messages.ResourceManager
                    );
                    output.Add("LicensePopMenu", pop_menu);
                    break;
                case "delete":
                    DeleteLicense();
                    break;
                // A missing or unknown action is only logged, and the list is still fetched and
                // written as for refresh.
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            // License情報取得
            LicenseInfo[] licenseArray = DpmAPIManager.GetAPI(Session.SessionID).License.GetRegisterLicense();
            // The list is sized to the array and filled in order; zero registered licenses give an
            // empty table rather than an error.
            List<LicenseInfo> licenseInfos = new List<LicenseInfo>(licenseArray.Length);
            foreach (LicenseInfo licensearr in licenseArray)
            {
                licenseInfos.Add(licensearr);
            }

            // TableParameters is keyed by the table name licenseListTable and supplies the
            // MaxRows, CurrentPage, SortColumn and IsAsc used below; the row count comes from
            // MAXRow through GetTableDisplayCount.
            TableParameters _param
                = new TableParameters("licenseListTable", DPMUtility.GetTableDisplayCount(Request["MAXRow"]));

            //テーブルのソート済TableViewオブジェクト作成
            SSCTableView licenseListTable = InitLicenseListTable(licenseInfos, _param.MaxRows, _param.CurrentPage);
            // Sorting acts on the model held by the already built view, after the page size and
            // current page were passed to CreateSSCTableView.
            licenseListTable.tableModel.Sort(_param.SortColumn, _param.IsAsc);

            output.Add("licenseListTable", licenseListTable);

            //セッションにテーブル情報を保存
            CommonUtility.SaveDetailTableView(licenseListTable, "licenseListTable");

            // The serialized object always includes licenseListTable, plus whatever the chosen
            // action added above.
            Response.Write(JsonSerializer.Instance.ToJson(output));

            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }
        #endregion

        #region Method

        /// <summary>
        /// License一覧テーブルの初期化
        /// </summary>
        /// <param name="licenseInfos">表示するLicense情報</param>
        /// <param name="maxRow">最大表示行数</param>
        /// <param name="currentPage">現在ページ位置</param>
        /// <returns>テーブルビュー</returns>
        private SSCTableView InitLicenseListTable(List<LicenseInfo> licenseInfos, int maxRow, int currentPage)
        {
            logger.DebugFormat("Enter : {0}.InitLicenseListTable", GetType().Name);

            SSCTableView tableView = new SSCTableView();

            // The model is created with 3 columns while the header gets four labels and widths. An
            // empty 5% column comes first, then name, key and registration date at 30%, 35% and
            // 30%, which ConvertToCell fills as columns 0 to 2.
            LicenseListTableModel tableModel = new LicenseListTableModel(3)
                                                        {
                                                            head = DPMUtility.CreateTableHeadRow(
                                                                new string[]{string.Empty
                                                                    , Messages.Text_LicenseName
                                                                    , Messages.Text_LicenseKey
                                                                    , Messages.Text_RegistDate
                                                                }
                                                                , new string[]{"5%", "30%", "35%", "30%"}
                                                            ),
                                                            
                                                        };
            // Row IDs are the license keys in object order, e.g. licenses A and B give
            // [A.LicenseKey, B.LicenseKey]. DeleteLicense passes the selected parameter straight
            // to DeleteLicenseKey, so that parameter must carry such a key.
            tableModel.SetObjects(licenseInfos.ToArray(), SetRowId(licenseInfos));

            // The view returned to Page_Load is the one CreateSSCTableView builds from the model
            // with the given page size and page.
            tableView = DPMUtility.CreateSSCTableView(tableModel, maxRow, currentPage);

            logger.DebugFormat("Exit : {0}.InitLicenseListTable", GetType().Name);
            return tableView;
        }

        /// <summary>
        /// テーブルの行IDをライセンス情報からListに格納する
        /// </summary>
        /// <param name="licenseList">表示データ</param>
        /// <returns>行ID一覧</returns>
        private string[] SetRowId(List<LicenseInfo> licenseList)
        {
            logger.DebugFormat("Enter : {0}.SetRowId", GetType().Name);

            // Built in the order of licenseList, so index i of the result matches row i of the
            // objects handed to SetObjects.
            List<string> rowids = new List<string>();
            foreach (LicenseInfo obj in licenseList)
            {
                rowids.Add(obj.LicenseKey);
            }

            logger.DebugFormat("Exit : {0}.SetRowId", GetType().Name);
            return rowids.ToArray();
        }

        /// <summary>
        /// License一覧テーブルのオブジェクトモデル = 表示データ
        /// </summary>
        public class LicenseListTableModel : SSCTableModel
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="col">テーブルのカラム数</param>
            public LicenseListTableModel(int col)
                : base(col)
            {
            }

            /// <summary>
            /// 表示データを指定した列のテーブルセルに変換する
            /// </summary>
            /// <param name="obj">表示データ</param>
            /// <param name="column">列インデックス</param>
            /// <returns>テーブルセルの情報</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Starts from an empty cell so a column outside 0 to 2 still returns a non-null
                // cell after the warning.
                SSCTableCell cell = new SSCTableCell();
                // The as cast gives null for an object that is not a LicenseInfo; columns 0 to 2
                // then throw NullReferenceException when reading its properties.
                LicenseInfo licenseInfo = obj as LicenseInfo;

                switch (column)
                {
                    case 0:
                        string licenseName = licenseInfo.LicenseName;
                        // Each column uses the same string for display and for sorting, so sorting
                        // is textual, e.g. registration times sort by their string form.
                        cell = DPMUtility.CreateTextSortCell(licenseName, licenseName);
                        break;
                    case 1:
                        string licenseKey = licenseInfo.LicenseKey;
                        cell = DPMUtility.CreateTextSortCell(licenseKey, licenseKey);
                        break;
                    case 2:
                        string registDaytime = licenseInfo.RegistDaytime;
                        cell = DPMUtility.CreateTextSortCell(registDaytime, registDaytime);
                        break;
                    default:
                        logger.WarnFormat("{0}.ConvertToCell : The column is incorrect.", GetType().Name);
                        break;
                }

                return cell;
            }
        }

        /// <summary>
        /// 指定したライセンスを削除する
        /// </summary>
        private void DeleteLicense()
        {
            logger.DebugFormat("Enter : {0}.DeleteLicense", GetType().Name);

            // selected carries one license key; a missing or empty value throws
            // InvalidOperationError before any API call.
            string licenseKey = Request["selected"];
            if (!string.IsNullOrEmpty(licenseKey))
            {
                // The trial-period information in session is refreshed only after DeleteLicenseKey
                // returns without throwing.
                DpmAPIManager.GetAPI(Session.SessionID).License.DeleteLicenseKey(licenseKey);
                // 試用期間の表示を更新する
                DPMUtility.UpdateTrialPeriodInSession();
            }
            else
            {
                throw InternalOperationException.InvalidOperationError;
            }

            logger.DebugFormat("Exit : {0}.DeleteLicense", GetType().Name);
        }
        #endregion
    }
}
