/*
 * Sorts a stored table view by the posted column and direction and returns it as JSON. Page_Load
 * runs GetCurrentTableView, Action and Finish in that order, sharing the view ID, sort column,
 * direction, current view and pageStatus through fields. Only when a sort step succeeds does
 * Finish save the view under its ID with CommonUtility.SaveDetailTableView, so later requests that
 * load it through GetDetailTableView, such as paging, see the new order.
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
using Caltetix.Dpm.IO;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Util;
namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Sort the current table.
    /// </summary>
    public partial class Common_TableAction_TableSortAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_TableAction_TableSortAction).Name;

        private SSCTableView currentView= null;
        private int sortColumn;
        private bool isAsc = false;

        private string viewId;
        /// <summary>
        /// Set to 1 by Action once the sort succeeds. While it stays 0, Finish neither saves the
        /// view nor writes a response.
        /// </summary>
        private int pageStatus =0;

        #region Page Event

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            //GetSrotParameter/GetRecord  
            GetCurrentTableView();

            //Gather new Records
            Action();

            Finish();
            logger.DebugFormat("Exit : {0} :: PageInit", pageName);
        }
        #endregion Page Event

        #region Private Method
        
        private void GetCurrentTableView()
        {
            logger.DebugFormat("Enter : {0} :: GetCurrentTableView", pageName);

            //GetSortParameter
            viewId = Request["tableviewid"];
            string sortColumnString = Request["column"];
            // "column" must be an integer; int.Parse throws on a missing or non-numeric value, and
            // there is no fallback here.
            sortColumn = int.Parse(sortColumnString);
            string isAscString = Request["isasc"];
            // Only the exact lowercase "true" sorts ascending; anything else, including "True" or
            // a missing value, sorts descending.
            if ("true".Equals(isAscString))
            {
                isAsc = true;
            }

            currentView = CommonUtility.GetDetailTableView(viewId);
       
            logger.DebugFormat("Exit : {0} :: GetCurrentTableView", pageName);

        }

        private void Action()
        {
            logger.DebugFormat("Enter : {0} :: Action", pageName);
            TableModelType tableModelType = currentView.tableModel.TableModelType;
            switch(tableModelType)
            {
                // TablePart views are sorted by the registered delegate, which is asked for page 1
                // at the current page size. A missing delegate throws.
                case TableModelType.TablePartType:
                    TableMultiPageSortDelegate sortMethod = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (sortMethod != null)
                    {
                        SSCTableView view = sortMethod(TableViewOperation.Sort, viewId,
                            currentView.maxRows, 1, sortColumn, isAsc);
                        currentView = view;
                        pageStatus = 1;
                    }
                    else
                    {
                        logger.ErrorFormat("{0} :: Action, TableMultiPageSortDelegate is null, viewId : {1}.", pageName, viewId);
                        throw new Exception("MultiPage or Sort Error!");
                    }
                    break;
                // Other views sort their model in memory, and when Sort returns true the view goes
                // back to page 1. A registered delegate then rebuilds the view from the model's
                // column and direction. If Sort returned false, pageStatus stays 0 and nothing is
                // saved, even though the delegate ran.
                default:
                    SSCTableModel tableModel = currentView.tableModel;
                    if (tableModel.Sort(sortColumn, isAsc))
                    {
                        currentView.tableModel = tableModel;
                        currentView.currentPage = 1;
                        pageStatus = 1;
                    }

                    TableMultiPageSortDelegate sortMethodNormal = DPMUtility.GetTableViewDelegate(viewId) as TableMultiPageSortDelegate;
                    if (sortMethodNormal != null)
                    {
                        currentView = sortMethodNormal(TableViewOperation.Sort, viewId,
                            currentView.maxRows, currentView.currentPage,currentView.tableModel.column,currentView.tableModel.isAsc);
                    }
                    break;
            }
            logger.DebugFormat("Exit : {0} :: Action", pageName);
        }

        private void Finish()
        {
            logger.DebugFormat("Enter : {0} :: Finish", pageName);

            if(pageStatus == 1)
            {
                CommonUtility.SaveDetailTableView(currentView, viewId);
                string jsonString = JsonSerializer.Instance.ToJson(currentView);
                Response.Write(jsonString);   
            }
            else
            {
                logger.WarnFormat("{0} :: Finish, invalid pageStatus : {1}.", pageName, pageStatus.ToString());
            }

            logger.DebugFormat("Exit : {0} :: Finish", pageName);
        }
        #endregion  Private Method


    }
}
