/*
 * Answers a request whose action is "show" by writing one JSON object with the breadcrumb node
 * path for the requested id and a two-column table of monitoring functions. Page_Load dispatches
 * on the action, PageInit builds the hashtable, and CreateFunctionListTable fills a
 * FunctionListTableModel from the five FunctionDetail entries that GetFunctions returns. Each
 * entry's name becomes either a link or plain text, depending on its trial period value. Any other
 * action, including a missing one, only logs a warning and writes no response body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Monitor_Action_MonitorSummaryAction : SSCPage
    {
        /// <summary>
        /// Shared static logger used by the page and by its nested model class.
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// The class name, used as the prefix in every log message from this page.
        /// </summary>
        private static readonly string pageName = typeof(Monitor_Action_MonitorSummaryAction).Name;

        #region Model
        /// <summary>
        /// Table model that turns each FunctionDetail into cells one column at a time; the column
        /// count is given at construction and must match the header arrays.
        /// </summary>
        private class FunctionListTableModel : SSCTableModel
        {
            public FunctionListTableModel(int columnCount)
                : base(columnCount)
            {
            }

            /// <summary>
            /// Column 0 yields the function name and column 1 its description. Any other column
            /// index returns the blank SSCTableCell created first, and an object that is not a
            /// FunctionDetail is logged and turned into null.
            /// </summary>
            public override SSCTableCell ConvertToCell(Object obj, int column)
            {
                if (obj is FunctionDetail)
                {
                    SSCTableCell cell = new SSCTableCell();
                    FunctionDetail function = obj as FunctionDetail;
                    switch (column)
                    {
                        case 0:
                            // A trial period of -2 renders the name as plain text with no link.
                            // GetFunctions gives every entry the same value, so either all five
                            // names are links or none are.
                            if (function.TrialPeriod == -2)
                            {
                                cell = SSCTableCell.CreateTextCell(function.Name);
                            }
                            else
                            {
                                // The link target is the action URL that GetFunctions builds for
                                // this entry.
                                cell = SSCTableCell.CreateLinkCell(function.Name, function.Action);
                            }                            
                            break;
                        case 1:
                            cell = SSCTableCell.CreateTextCell(function.Description);
                            break;
                    }
                    return cell;
                }

                logger.WarnFormat("{0}.FunctionListTableModel :: ConvertToRows, Object is Not FunctionDetail Type.", pageName);
                return null;
            }
        }
        #endregion Model

        #region Page Event

        /// <summary>
        /// ページロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            DPMUtility.DumpHttpReuest(Request, logger);

            // A missing action parameter is null, which matches no case and falls through to the
            // warning branch.
            switch (Request["action"])
            {
                case "show":
                    PageInit();
                    break;
                default:
                    // Null is written out as the text "null" so the warning always shows a value.
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 機能一覧情報を生成する(画面初期化で使用する)
        /// </summary>
        private void PageInit()
        {
            logger.DebugFormat("Enter : {0} :: PageInit", pageName);
            Hashtable ht = new Hashtable();

            // The breadcrumb is built from the id parameter of the request.
            ht.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));

            // 機能一覧情報を生成する
            ht.Add("functionlisttable", CreateFunctionListTable());

            // The serialized hashtable is the whole response body, with the keys "nodepath" and
            // "functionlisttable".
            Response.Write(JsonSerializer.Instance.ToJson(ht));

            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        /// <summary>
        /// 機能一覧情報を生成する(画面初期化時に使用する)
        /// </summary>
        /// <returns>機能一覧情報</returns>
        private SSCTableView CreateFunctionListTable()
        {
            logger.DebugFormat("Enter : {0} :: CreateFunctionListTable", pageName);
            SSCTableView tableview = new SSCTableView();
            // Two columns, matching the two header labels and the two widths set next.
            FunctionListTableModel model = new FunctionListTableModel(2);

            // The label and width arrays are parallel: Function takes 40% and Description 60%,
            // which add up to 100%.
            model.head = DPMUtility.CreateTableHeadRow(new string[] { Resources.Messages.Text_Function, Resources.Messages.Text_Description }, new string[] { "40%", "60%" });
            // The rows are loaded before the view is created, so the view is built from a filled
            // model.
            model.SetObjects(GetFunctions());
            tableview = CommonUtility.CreateSSCTableView(model);

            logger.DebugFormat("Exit : {0} :: CreateFunctionListTable", pageName);
            return tableview;
        }
        #endregion Private Method

        /// <summary>
        /// トップ画面の機能一覧で表示する機能情報リストを取得する
        /// </summary>
        private FunctionDetail[] GetFunctions()
        {
            
            logger.DebugFormat("Enter : {0} :: GetFunctions", pageName);

            List<FunctionDetail> functions = new List<FunctionDetail>();
            // The trial period is read once and shared by every entry, so all rows get the same
            // link decision.
            int trialPeriod = DPMUtility.GetTrialPeriod();
            // シナリオ実行一覧
            var scenarioExecuteList = new FunctionDetail(
                Resources.Messages.Text_ScenarioExecuteList,
                DPMUtility.GetActionSelectedUrl("40000001"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_ScenarioExecuteListDescription"),
                trialPeriod);
            // The order of the Add calls sets the row order: scenario runs, scenario results,
            // auto-update results, file operations, then packages.
            functions.Add(scenarioExecuteList);

            // シナリオ実行結果一覧
            var scenarioExecuteResultList = new FunctionDetail(
                Resources.Messages.Text_ScenarioExecuteResultList,
                DPMUtility.GetActionSelectedUrl("40000002"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_ScenarioExecuteResultListDescription"),
                trialPeriod);
            functions.Add(scenarioExecuteResultList);

            // 資源自動更新結果一覧
            var autoUpdateResultList = new FunctionDetail(
                Resources.Messages.Text_AutoUpdateResultList,
                DPMUtility.GetActionSelectedUrl("40000003"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_AutoUpdateResultListDescription"),
                trialPeriod);
            functions.Add(autoUpdateResultList);

            // 定型作業ファイル実行一覧
            var fileExecuteResultList = new FunctionDetail(
                Resources.Messages.Text_FileExecuteResultList,
                DPMUtility.GetActionSelectedUrl("40000004"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_FileExecuteResultListDescription"),
                trialPeriod);
            functions.Add(fileExecuteResultList);

            // パッケージ実行結果一覧
            var packageExecuteResultList = new FunctionDetail(
                Resources.Messages.Text_PackageExecuteResultList,
                DPMUtility.GetActionSelectedUrl("40000005"),
                (string)GetLocalResourceObjectWithoutTransliteration("Text_PackageExecuteResultListDescription"),
                trialPeriod);
            functions.Add(packageExecuteResultList);
            
            // The list is copied into an array because SetObjects receives it in that form.
            var functionArray = functions.ToArray();
            logger.DebugFormat("Exit : {0} :: GetFunctions", pageName);
            return functionArray;
        }

   

        /// <summary>
        /// トップ画面の機能一覧の表示項目情報
        /// </summary>
        private class FunctionDetail
        {
            private string name;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            private string action;
            public string Action
            {
                get { return action; }
                set { action = value; }
            }

            private string description;
            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            /// <summary>
            /// ConvertToCell compares this value with -2 to choose between a link cell and a text
            /// cell.
            /// </summary>
            private int trialPeriod;
            public int TrialPeriod
            {
                get { return trialPeriod; }
                set { trialPeriod = value; }
            }

            /// <summary>
            /// All four values are stored as given; null or empty strings are not checked here.
            /// </summary>
            public FunctionDetail(string name, string action, string description,int trialPeriod)
            {
                this.name = name;
                this.action = action;
                this.description = description;
                this.trialPeriod = trialPeriod;
            }
        }
    }
}
