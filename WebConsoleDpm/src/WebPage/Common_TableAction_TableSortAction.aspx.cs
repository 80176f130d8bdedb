/*
 * Sorts a table view the browser already holds and sends it back as JSON. GetCurrentTableView
 * reads the view id, sort column and direction from the request and loads the stored view. Action
 * sorts the view's model and, where a table-view delegate is registered for the id, lets the
 * delegate rebuild the view. Finish then saves the view under the same id and writes it only if
 * pageStatus was set to 1. Load, sort and finish must run in that order, because they share state
 * only through the instance fields.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using log4net;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_TableAction_TableSortAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_TableAction_TableSortAction).Name;


        /// <summary>
        /// Fields carry one request's state from GetCurrentTableView through Action to Finish.
        /// </summary>
        private SSCTableView currentView;
        private int sortColumn;
        /// <summary>
        /// Only the exact lowercase string "true" in isasc sets this field; any other value,
        /// including null, leaves it false.
        /// </summary>
        private bool isAsc;
        private string viewId;
        /// <summary>
        /// Stays at its default of 0 unless a sort took effect or a multi-page delegate rebuilt the
        /// view. While it is 0, Finish neither saves nor writes anything.
        /// </summary>
        private int pageStatus;
        
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            GetCurrentTableView();
            Action();
            Finish();
            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }

        private void GetCurrentTableView()
        {
            logger.DebugFormat("Enter : {0} :: GetCurrentTableView", pageName);
            viewId = Request["tableviewid"];
            string Column = Request["column"];
            // Int32.Parse throws on a missing or non-numeric column, so such a request fails
            // before any view is loaded.
            sortColumn = Int32.Parse(Column);
            Column = Request["isasc"];
            if ("true".Equals(Column))
            {
                isAsc = true;
            }
            currentView = CommonUtility.GetDetailTableView(viewId);
            logger.DebugFormat("Exit : {0} :: GetCurrentTableView", pageName);
        }

        private void Action()
        {
            logger.DebugFormat("Enter : {0} :: Action", pageName);
            switch (currentView.tableModel.TableModelType)
            {
                // The stored model is sorted first. The registered delegate is then asked for page
                // 1 at the current page size, sorted the same way, and its view replaces
                // currentView. pageStatus becomes 1 whether or not the local sort returned true.
                // Without a delegate the request throws and nothing is saved.
                case TableModelType.MULTIPLE_PAGE:
                    SSCTableModel tModel = currentView.tableModel;
                    if (tModel.Sort(sortColumn, isAsc))
                    {
                        currentView.tableModel = tModel;
                    }
                    TableMultiPageSortDelegate tableMPSortDelegate = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (null != tableMPSortDelegate)
                    {
                        SSCTableView newView = tableMPSortDelegate(TableViewOperation.Sort, viewId, currentView.maxRows, 1, sortColumn, isAsc);
                        currentView = newView;
                        pageStatus = 1;
                    }
                    else
                    {
                        logger.ErrorFormat("{0} :: Action, TableMultiPageSortDelegate is null, viewId : {1}.", pageName, viewId);
                        throw new Exception("MultiPage or Sort Error!");
                    }
                    break;
                case TableModelType.SIMPLE_PRE_PAGE:
                case TableModelType.SIMPLE:
                // In-memory sort. On success the view goes back to page 1, so the caller sees the
                // start of the newly ordered rows.
                default:
                    SSCTableModel model = currentView.tableModel;
                    if( model.Sort( sortColumn, isAsc ) ) {
                        currentView.tableModel = model;
                        currentView.currentPage = 1;
                        pageStatus = 1;
                    }
                    //only effect for resource List
                    TableMultiPageSortDelegate objTableMPSortDelegate = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    // A registered delegate rebuilds the view from the model's own column and
                    // direction and from the page, which may just have been reset. Its result is
                    // saved only if the local sort succeeded, since pageStatus is still 0
                    // otherwise.
                    if (null != objTableMPSortDelegate)
                    {
                        currentView = objTableMPSortDelegate(TableViewOperation.Sort, viewId, currentView.maxRows, currentView.currentPage, currentView.tableModel.column, currentView.tableModel.isAsc);
                    }
                    break;
            }
            logger.DebugFormat("Exit : {0} :: Action", pageName);
        }

        private void Finish()
        {
            logger.DebugFormat("Enter : {0} :: Finish", pageName);
            // Storing the sorted view under its id means later paging requests, which load the
            // view by the same id, start from the new order. When nothing set pageStatus, the
            // response body stays empty.
            if (1 == pageStatus)
            {
                CommonUtility.SaveDetailTableView(currentView, viewId);
                string jsonModel = JsonSerializer.Instance.ToJson(currentView);
                Response.Write(jsonModel);
            }
            else
            {
                logger.WarnFormat("{0} :: Finish, invalid pageStatus : {1}.", pageName, pageStatus.ToString());
            }
            logger.DebugFormat("Exit : {0} :: Finish", pageName);
        }
    }
}
