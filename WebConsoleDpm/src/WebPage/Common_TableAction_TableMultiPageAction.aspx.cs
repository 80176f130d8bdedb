/*
 * Moves a stored table view to another page or page size and returns it as JSON. The view id, page
 * and page size are read from the request, and the view is loaded from storage. "All" as the page
 * size becomes the model's full row count. Unparsable numbers fall back to defaults instead of
 * failing. How the page is applied depends on the model type: in memory, through the table-view
 * delegate registered for the id, or both.
 */
using System;
using WebConsole.Dpm.Util;
using System.Web.SessionState;
using WebConsole.Common.Serialize;
using log4net;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{

    public partial class Common_TableAction_TableMultiPageAction : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_TableAction_TableMultiPageAction).Name;

        private SSCTableView currentView;
        private string viewId;

        /// <summary>
        /// Used only until InitPageArg parses the request. When parsing fails, maxRows falls back
        /// to DPMUtility.GetDefaultDisplayCount, not to this 5.
        /// </summary>
        private int maxRows = 5;
        private int currentPage = 1;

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
            InitPageArg();
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(currentView));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private void InitPageArg()
        {
            logger.DebugFormat("Enter : {0} :: InitPageArg", pageName);
            string currentPageString = string.Empty;
            string maxRowsString = string.Empty;

            this.viewId = Request["tableviewid"];
            currentPageString = Request["currentpage"];

            currentView = CommonUtility.GetDetailTableView(viewId);
            // "All" puts every row on one page. Multi-page and simple models report TotalRowCount;
            // other types report GetRowCount. For example, 42 rows give maxRows 42, so page 1
            // shows the whole table.
            if ("All".Equals(Request["maxrows"]))
            {
                if ((currentView.tableModel.TableModelType == TableModelType.MULTIPLE_PAGE) || (currentView.tableModel.TableModelType == TableModelType.SIMPLE))
                {
                    int totalRowCount = currentView.tableModel.TotalRowCount;
                    maxRowsString = totalRowCount.ToString();
                }
                else
                {
                    maxRowsString = currentView.tableModel.GetRowCount().ToString();
                }
            }
            else
            {
                maxRowsString = Request["maxrows"];
            }

            // A bare catch covers both a null parameter and non-numeric text. For example,
            // maxrows=abc with currentpage=3 shows page 3 at the default page size, and a missing
            // currentpage shows page 1.
            try
            {
                maxRows = Int32.Parse(maxRowsString);
            }
            catch
            {
                logger.WarnFormat("{0} :: InitPageArg, invalid maxRowsString : {1}.", pageName, (null == maxRowsString ? "null" : maxRowsString));
                maxRows = DPMUtility.GetDefaultDisplayCount();
            }
            try
            {
                currentPage = Int32.Parse(currentPageString);
            }
            catch
            {
                logger.WarnFormat("{0} :: InitPageArg, invalid currentPageString : {1}.", pageName, (null == currentPageString ? "null" : currentPageString));
                currentPage = 1;
            }

            TableModelType tableModelType = currentView.tableModel.TableModelType;
            switch (tableModelType)
            {
                // The new page and size are recorded on the view, and the delegate must then
                // rebuild it with the stored sort column and direction. No delegate means an
                // exception and no JSON.
                case TableModelType.MULTIPLE_PAGE:
                    currentView.currentPage = currentPage;
                    currentView.maxRows = maxRows;
                    TableMultiPageSortDelegate tableMPSortDelegate = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (tableMPSortDelegate != null)
                    {
                        SSCTableView newView = tableMPSortDelegate(TableViewOperation.ChangePage, viewId, maxRows, currentPage, currentView.tableModel.column, currentView.tableModel.isAsc);
                        currentView = newView;
                    }
                    else
                    {
                        logger.ErrorFormat("{0} :: InitPageArg, TableMultiPageSortDelegate is null, viewId : {1}.", pageName, viewId);
                        throw new Exception("MultiPage or Sort Error!");
                    }
                    break;
                // Simple tables first page their rows in memory through ChangePage. A registered
                // delegate can then replace the view, keeping the stored sort.
                case TableModelType.SIMPLE:
                    currentView.currentPage = currentPage;
                    currentView.maxRows = maxRows;
                    currentView.tableModel.ChangePage(currentPage, maxRows);
                    TableMultiPageSortDelegate tSortDelegateForResourceListPage = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (null != tSortDelegateForResourceListPage)
                    {
                        currentView = tSortDelegateForResourceListPage(TableViewOperation.ChangePage, viewId, currentView.maxRows, 
                            currentView.currentPage, currentView.tableModel.column, currentView.tableModel.isAsc);
                    }
                    break;
                // No in-memory ChangePage is done for these types. Without a delegate, the view
                // goes back with only its page and size changed.
                case TableModelType.SIMPLE_PRE_PAGE:
                default:
                    currentView.currentPage = currentPage;
                    currentView.maxRows = maxRows;

                    TableMultiPageSortDelegate objTableMPSortDelegate = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (null != objTableMPSortDelegate)
                    {
                        currentView = objTableMPSortDelegate(TableViewOperation.ChangePage, viewId, currentView.maxRows
                            , currentView.currentPage, currentView.tableModel.column, currentView.tableModel.isAsc);
                    }
                    break;
            }
            logger.DebugFormat("Exit : {0} :: InitPageArg", pageName);
        }
    }
}
