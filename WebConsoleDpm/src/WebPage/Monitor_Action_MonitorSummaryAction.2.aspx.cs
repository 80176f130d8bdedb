/*
 * Serves the monitor summary screen as JSON: when the request's action is "show", it writes one
 * object holding the node path for the request id and a two-column function list table.
 * GetFunctions builds three FunctionDetail rows that all share one trial period value read at
 * request time. CreateFunctionListTable hands those rows to FunctionListTableModel, whose
 * ConvertToCell turns each row into a name cell and a description cell. The name cell is a link to
 * the row's action URL unless the trial period is -2, in which case it is plain text. Any other
 * action value only logs a warning and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.SessionState;

using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// モニタ概要/Monitor/Action/MonitorSummaryAction
    /// </summary>
    public class Monitor_Action_MonitorSummaryAction : SSCPage, IRequiresSessionState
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

        #region 定数

        /// <summary>
        /// ページ名称
        /// </summary>
        private static readonly string pageName = typeof(Monitor_Action_MonitorSummaryAction).Name;

        #endregion

        #region 内部サブクラス

        /// <summary>
        /// Data for one row of the function list: display name, link target, description and the
        /// trial period that decides whether the name becomes a link. Values are set through the
        /// constructor and read back by FunctionListTableModel.
        /// </summary>
        private class FunctionDetail
        {
            #region プロパティ

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string Action
            {
                get { return action; }
                set { action = value; }
            }

            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            /// <summary>
            /// Only the value -2 changes behaviour in this page; every other value, including 0 and
            /// negatives other than -2, leaves the name as a link.
            /// </summary>
            public int TrialPeriod
            {
                get { return trialPeriod; }
                set { trialPeriod = value; }
            }

            #endregion    //プロパティ

            #region コンストラクタ

            public FunctionDetail(string name, string action, string description, int trialPeriod)
            {
                this.name = name;
                this.action = action;
                this.description = description;
                this.trialPeriod = trialPeriod;
            }

            #endregion

            #region 非公開メンバ変数

            /// <summary>
            /// 機能名
            /// </summary>
            private string name;

            /// <summary>
            /// アクションURL
            /// </summary>
            private string action;

            /// <summary>
            /// 説明
            /// </summary>
            private string description;

            /// <summary>
            /// 試用期限
            /// </summary>
            private int trialPeriod;

            #endregion
        }


        /// <summary>
        /// Table model that renders FunctionDetail rows by column index. It handles column 0 (name)
        /// and column 1 (description), which is why CreateFunctionListTable constructs it with a
        /// column count of 2.
        /// </summary>
        private class FunctionListTableModel : SSCTableModel
        {
            public FunctionListTableModel(int columnCount)
                : base(columnCount)
            {
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                if ((obj is FunctionDetail))
                {
                    // The cell starts as an empty cell, so a column index other than 0 or 1
                    // returns this blank cell rather than null.
                    SSCTableCell cell = new SSCTableCell();

                    FunctionDetail detail = obj as FunctionDetail;
                    switch (column)
                    {
                        case 0:     // 機能名リンク
                            // 試用期限切れの場合、リンクを表示しない
                            // ライセンス情報が認証に失敗すると、-2が通知されます
                            if (detail.TrialPeriod == -2)
                            {
                                cell = SSCTableCell.CreateTextCell(detail.Name);
                            }
                            else
                            {
                                // Any trial period other than -2 gives a clickable link whose
                                // target is the row's Action URL.
                                cell = SSCTableCell.CreateLinkCell(detail.Name, detail.Action);
                            }
                            break;

                        case 1:     // 説明
                            cell = SSCTableCell.CreateTextCell(detail.Description);
                            break;
                        default:
                            break;
                    }
                    return cell;
                }
                else
                {
                    // A row object of any other type is logged and yields null instead of a cell.
                    logger.WarnFormat("{0}.FunctionListTableModel :: ConvertToRows, Object is Not FunctionDetail Type.", pageName);
                    return null;
                }
            }
        }

        #endregion

        #region ログ

        /// <summary>
        /// ロガー
        /// </summary>
        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ページロード処理
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            DPMUtility.DumpHttpReuest(Request, logger);
            // Only the exact value "show" produces a response body; a missing or different action
            // leaves the response empty apart from the warning in the log.
            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;
                default:
                    // A missing parameter is logged as the text "null" so the message still shows
                    // which case occurred.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);

            // The hashtable keys become the property names of the JSON object written below, so
            // "nodepath" and "functionlisttable" must stay in step with whatever reads the
            // response.
            Hashtable hash = new Hashtable();
            // テーブルの操作メニューと、テーブルの上のComboBox以外を初期化
            hash.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            hash.Add("functionlisttable", this.CreateFunctionListTable());
            // This single write is the whole response body for the "show" action.
            Response.Write(JsonSerializer.Instance.ToJson(hash));

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// 機能一覧テーブル作成処理
        /// </summary>
        /// <returns>機能一覧</returns>
        private SSCTableView CreateFunctionListTable()
        {
            logger.DebugFormat("Enter : {0} :: CreateFunctionListTable", pageName);
            SSCTableView functionListTable = new SSCTableView();
            
            // The column count of 2 has to match both the two header strings below and the two
            // columns handled in ConvertToCell.
            FunctionListTableModel target = new FunctionListTableModel(2);          // 機能一覧フォーマット作成
            // Header labels and widths pair up by position: the function name column gets 40% and
            // the description column 60%.
            target.head = DPMUtility.CreateTableHeadRow(new string[] { Resources.Messages.Text_Function,
                                                                       Resources.Messages.Text_Description},
                                                        new string[] { "40%", "60%" });

            // Rows appear in the order GetFunctions returns them.
            target.SetObjects(this.GetFunctions());                                // データをセット
            functionListTable = CommonUtility.CreateSSCTableView(target);            // テーブルを作成

            logger.DebugFormat("Exit : {0} :: CreateFunctionListTable", pageName);
            return functionListTable;
        }

        /// <summary>
        /// 機能一覧取得処理
        /// </summary>
        /// <returns>機能一覧</returns>
        private FunctionDetail[] GetFunctions()
        {
            logger.DebugFormat("Enter : {0} :: GetFunctions", pageName);
            List<FunctionDetail> list = new List<FunctionDetail>();

            // The trial period is read once and copied into every row, so either all three names
            // are links or, when it is -2, none are.
            int trialPeriod = DPMUtility.GetTrialPeriod();

            // Each row's name comes from the global message resources, its link from a fixed code
            // passed to GetActionSelectedUrl, and its description from this page's local
            // resources, cast to string.
            FunctionDetail functionScenarioExecuteList = new FunctionDetail(
                Resources.Messages.Text_ScenarioExecuteList
                , DPMUtility.GetActionSelectedUrl("40000001")
                , (string)GetLocalResourceObjectWithoutTransliteration("Text_ScenarioExecuteListDescription")
                , trialPeriod
                );
            list.Add(functionScenarioExecuteList);

            FunctionDetail functionScenarioExecuteResultList = new FunctionDetail(
                Resources.Messages.Text_ScenarioExecuteResultList
                , DPMUtility.GetActionSelectedUrl("40000002")
                , (string)GetLocalResourceObjectWithoutTransliteration("Text_ScenarioExecuteResultListDescription")
                , trialPeriod
                );
            list.Add(functionScenarioExecuteResultList);

            FunctionDetail functionAutoUpdateResultList = new FunctionDetail(
                Resources.Messages.Text_AutoUpdateResultList
                , DPMUtility.GetActionSelectedUrl("40000003")
                , (string)GetLocalResourceObjectWithoutTransliteration("Text_AutoUpdateResultListDescription")
                , trialPeriod
                );
            list.Add(functionAutoUpdateResultList);
            
            // The resulting array order is scenario execute list, scenario execute result list,
            // then auto update result list.
            FunctionDetail[] detailList = list.ToArray();

            logger.DebugFormat("Exit : {0} :: GetFunctions", pageName);
            return detailList;
        }

        #endregion
    }
}
