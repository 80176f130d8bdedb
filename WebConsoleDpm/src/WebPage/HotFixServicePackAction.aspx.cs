/*
 * Builds the JSON for a client computer's hotfix and application lists. Page_Load reads the
 * computer id from extensionData, looks up the machine's info, and turns its hotfix and app name
 * arrays into sorted single-column tables. Each table goes both into the response and into the
 * saved detail view under its own key. The "show" action also adds the breadcrumb path, the
 * configuration menu and the edition flag through Initialize; "refresh" returns only the tables.
 * In the IsDraviriaEdtion edition the application table is left out entirely.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using log4net;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Resources;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// クライアント情報：HotFixとSP確認画面
    /// </summary>
    public partial class Resource_Computer_Action_HotFixServicePackAction : SSCPage
    {

        #region Property

        /// <summary>
        /// ロガー
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// ページ名
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_HotFixServicePackAction).Name;

        #endregion

        #region Control Method

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            // 画面パラメータを出力する
            DPMUtility.DumpHttpReuest(Request, logger);
            
            // Both actions rebuild the tables, and any other value only logs a warning and writes
            // no response body.
            if ("show".Equals(Request["action"]) || "refresh".Equals(Request["action"]))
            {
                Hashtable dataSerializer = new Hashtable();

                // コンピュータIDを取得する
                string computer = Request["extensionData"];
                // An empty or missing id stops the request with code 7890 before any API call is
                // made.
                if (string.IsNullOrEmpty(computer))
                {
                    logger.Error("computerID is null");
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }
                ComputerIdentifier identifier = new ComputerIdentifier(computer);


                // コンピュータ情報を取得する
                IComputerInfo computerInfo = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetTargetInfo(identifier.UUID, identifier.MACAddress, GetPowerStatusKind.ExceptionStatus, 1);
                // When the lookup returns null, the response is still written, but from the empty
                // Hashtable, so the client receives no table keys.
                if (computerInfo != null)
                {
                    // 初期化の場合、
                    if ("show".Equals(Request["action"]))
                    {
                        // HotFix & SpのaspアクションのnodepathとかConfigurationMenuを初期化する
                        this.Initialize(dataSerializer, computerInfo);
                    }

                    // The same "hotfixlisttable" key names both these parameters and the saved
                    // view, so the sort column and direction taken from it are applied before the
                    // view is stored and serialized; the stored and returned tables therefore
                    // share one order.
                    TableParameters tableParameter = new TableParameters("hotfixlisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
                    
                    // HotFixテーブルを処理する
                    SSCTableView hotFixServicePackView = this.InitMachineInfoTable(computerInfo.MachineInfo.HotfixInfo, Resources.Messages.Text_HotfixName);
                    hotFixServicePackView.tableModel.Sort(tableParameter.SortColumn, tableParameter.IsAsc);
                    dataSerializer.Add("hotfixtable", hotFixServicePackView);
                    // The application table below is saved under "applisttable", so the two saved
                    // views never overwrite each other.
                    CommonUtility.SaveDetailTableView(hotFixServicePackView, "hotfixlisttable");

                    // App情報
                    if (!ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
                    {
                        // This block runs only outside the IsDraviriaEdtion edition, so in that
                        // edition the JSON has no "apptable" key; Initialize sends the same check
                        // as "productType" so the client can tell why.
                        TableParameters applicationParameter = new TableParameters("applisttable", DPMUtility.GetDefaultDisplayCount(), 1, 0, true);
                        SSCTableView applicationView = this.InitMachineInfoTable(computerInfo.MachineInfo.AppInfo, Resources.Messages.Text_AppName);
                        applicationView.tableModel.Sort(applicationParameter.SortColumn, applicationParameter.IsAsc);
                        dataSerializer.Add("apptable", applicationView);
                        CommonUtility.SaveDetailTableView(applicationView, "applisttable");
                    }
                }
                else
                {
                    logger.Warn("computerInfo is null.");
                }

                // The hashtable is serialized whether or not the lookup succeeded.
                Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            }
            else
            {
                // Unknown or missing actions produce an empty response rather than an exception.
                logger.Warn("Request[\"action\"] is error.");
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion

        #region Init Method

        /// <summary>
        /// 初期化します。
        /// </summary>
        /// <param name="dataSerializer">シリアル化された結果</param>
        /// <param name="computerInfo">クライアント情報</param>
        private void Initialize(Hashtable dataSerializer, IComputerInfo computerInfo)
        {
            logger.InfoFormat("Enter : {0} :: Initialize", pageName);

            // パンくずリスト
            string caption = string.Empty;
            // The caption follows the same edition check Page_Load uses to decide whether an
            // application table exists, so the title names only the lists that are actually
            // returned.
            if (ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                caption = Resources.Message.DPM.Global.Title_HotFixList;
            }
            else
            {
                caption = Resources.Message.DPM.Global.Title_HotFixApplicationList;
            }


            // The id is rebuilt from the looked-up machine rather than copied from the request,
            // for example UUID "u1" and MAC "m1" give "u1:m1".
            string extensionData = computerInfo.MachineInfo.UUID + ":" + computerInfo.MachineInfo.PrimaryMACAddress.MacValue;
            string actionUrl = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName
                    , Request["parentID"], extensionData, "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
            // The breadcrumb links back to the computer detail page through actionUrl and ends
            // with the caption, which has the "void(0)" target.
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(computerInfo), actionUrl, caption, "void(0)"));

            // クライアントの設定
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "HotFix", "Configuration", this.CurrentLicenseValue, Resources.Messages.ResourceManager);
            // The menu entries depend on the current license value, so two users with different
            // licenses can receive different menus for the same computer.
            dataSerializer.Add("ConfigurationMenu", menu);
            dataSerializer.Add("productType", ProductManager.Instance.ManifestInfo.IsDraviriaEdtion());

            logger.InfoFormat("Exit : {0} :: Initialize", pageName);
        }

        /// <summary>
        /// クライアント情報のデータ初期化を取得する
        /// </summary>
        /// <param name="machineInfos">クライアントの情報</param>
        /// <param name="tableHeadText">表のヘッダータイトル</param>
        /// <returns>クライアント情報</returns>
        private SSCTableView InitMachineInfoTable(string[] machineInfos, string tableHeadText)
        {
            logger.DebugFormat("Enter : {0} :: InitMachineInfoTable", pageName);
            MachineInfoTableModel machineInfoTableModel = new MachineInfoTableModel();
            machineInfoTableModel.SetObjects(machineInfos);
            // The header row has exactly one cell, which matches ConvertToCell ignoring the column
            // index.
            machineInfoTableModel.head = DPMUtility.CreateTableHeadRow(new string[] { tableHeadText });
            SSCTableView machineInfoTableView = CommonUtility.CreateSSCTableView(machineInfoTableModel);
            logger.DebugFormat("Exit : {0} :: InitMachineInfoTable", pageName);
            return machineInfoTableView;
        }

        #endregion

        #region Private class

        /// <summary>
        /// Table model for a plain string array: each element becomes one row with a single text
        /// cell.
        /// </summary>
        private class MachineInfoTableModel : SSCTableModel
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MachineInfoTableModel() : base(1) { }

            /// <summary>
            /// ConvertToCell関数
            /// </summary>
            /// <param name="obj">テーブルセルのデータ</param>
            /// <param name="column">列数</param>
            /// <returns>テーブルセル</returns>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                // Elements that are null or not strings are logged and shown as an empty cell
                // instead of failing the whole table.
                string name = obj as string;
                if (name == null)
                {
                    logger.Warn("Hotfix or App info is null.");
                    name = string.Empty;
                }
                // The same text is passed as both arguments, so the shown value and the value rows
                // are sorted by are identical.
                return DPMUtility.CreateTextSortCell(name, name);
            }
        }

        #endregion
    }

}
