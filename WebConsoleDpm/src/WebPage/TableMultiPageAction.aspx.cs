/*
 * Answers a paging request for the table view stored under "tableviewid". It reads the page size
 * and page number and loads the view through CommonUtility.GetDetailTableView. The delegate
 * registered for that view in DPMUtility then rebuilds the requested page, receiving the view's
 * current sort column and direction so the order is kept. The resulting view is written as JSON;
 * this page does not save it back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Spring.Web.UI;
using WebConsole.Common.Serialize;
using Caltetix.Dpm;
using WebConsole.Common.Util;
using TableView = WebConsole.Common.Serialize.SSCTableView;
using log4net;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    ///Page type : Sort or MultiPage
    /// Package type : Schedule::FixedSchedule, PackageStatus
    /// </summary>
    public partial class Common_TableAction_TableMultiPageAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_TableAction_TableMultiPageAction).Name;

        private int maxRows = 5;
        private int currentPage = 1;

        private SSCTableView currentView = null;
        private string viewId;
        #region Page Event

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            InitPageArg();
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(currentView));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }
        #endregion Page Event

        #region private Method

        private void InitPageArg()
        {
            logger.DebugFormat("Enter : {0} :: InitPageArg", pageName);

            //get page attribute value
            string maxRowsString = string.Empty;
            string currentPageString = string.Empty;
            
            viewId = Request["tableviewid"];
            currentPageString = Request["currentpage"];
            currentView = CommonUtility.GetDetailTableView(viewId);
            //if maxrows equals all
            if ("All".Equals(Request["maxrows"]))
            {
                if (currentView.tableModel.TableModelType == TableModelType.TablePartType
                    || currentView.tableModel.TableModelType == TableModelType.SpreadSheetType)
                {
                    int count = currentView.tableModel.TotalRowCount;
                    maxRowsString = count.ToString();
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
            // int.Parse throws on null or non-numeric text, such as a missing "maxrows" or "10x",
            // and the catch then uses DPMUtility.GetDefaultDisplayCount(). A missing or bad
            // "currentpage" falls back to page 1 in the same way. Zero or negative numbers parse
            // and are passed on as given.
            try
            {
                maxRows = int.Parse(maxRowsString);
            }
            catch
            {
                logger.WarnFormat("{0} :: InitPageArg, invalid maxRowsString : {1}.",pageName , maxRowsString ?? "null");
                maxRows = DPMUtility.GetDefaultDisplayCount();
            }
            try
            {
                currentPage = int.Parse(currentPageString);
            }
            catch
            {
                logger.WarnFormat("{0} :: InitPageArg, invalid currentPageString : {1}.", pageName, currentPageString ?? "null");
                currentPage = 1;
            }
            //Just for two type : Multipage and Sort
            switch(currentView.tableModel.TableModelType)
            {
                // TablePart views can only be paged by the registered delegate; without one the
                // request ends with an exception.
                case TableModelType.TablePartType:
                    TableMultiPageSortDelegate pagesortMethod = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (pagesortMethod != null)
                    {
                        SSCTableView view = pagesortMethod(TableViewOperation.ChangePage, viewId, maxRows, currentPage, currentView.tableModel.column, currentView.tableModel.isAsc);
                        currentView = view;
                    }
                    else
                    {
                        logger.ErrorFormat("{0} :: InitPageArg, TableMultiPageSortDelegate is null, viewId : {1}.", pageName, viewId);
                        throw new Exception("MultiPage or Sort Error!");
                    }
                    break;
                // SpreadSheet views are paged on the stored model first, so the view is already on
                // the new page even with no delegate registered. A registered delegate then
                // receives the view's updated maxRows and currentPage.
                case TableModelType.SpreadSheetType:
                    currentView.currentPage = currentPage;
                    currentView.maxRows = maxRows;
                    currentView.tableModel.ChangePage(currentPage, maxRows); 
                    TableMultiPageSortDelegate pagesortMethodSpreedSheet = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (pagesortMethodSpreedSheet != null)
                    { 
                        currentView = pagesortMethodSpreedSheet(TableViewOperation.ChangePage, viewId, currentView.maxRows, currentView.currentPage,currentView.tableModel.column, currentView.tableModel.isAsc);
                    }
                    break;
                // Other views only get the new page number and size. The delegate, when present,
                // builds the page; without one, those two values are all that change in the
                // returned JSON.
                default:
                    currentView.currentPage = currentPage;
                    currentView.maxRows = maxRows;
                    TableMultiPageSortDelegate pagesortMethodNormal = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (pagesortMethodNormal != null)
                    { 
                        currentView = pagesortMethodNormal(TableViewOperation.ChangePage, viewId, currentView.maxRows, currentView.currentPage, currentView.tableModel.column, currentView.tableModel.isAsc);
                    }
                    break;
            }

            logger.DebugFormat("Exit : {0} :: InitPageArg", pageName);
        }
        #endregion Page Private Method
    }
}
