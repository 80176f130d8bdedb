/*
 * Static helpers that web console pages call to turn service data and request state into display
 * objects. Table pieces build upward: the cell factories feed the row builders, and rows feed
 * SSCTableView. Page sizes come from GetDisplayCounts, which caches the user's profile choice in
 * the session under TableDisplayCounts. Breadcrumb menus are built from the tree view's node path,
 * extended with items the caller supplies, and stored in the session under NodePath by every
 * GetNodepath overload. Exceptions are mapped to SSCException, given an error code derived from
 * the current page path and its action parameter, and logged; other helpers emit JavaScript link
 * strings, write CSV downloads, format byte counts and look up service-pack display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Security.Permissions;


using System.ServiceModel;


using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using WebConsole.Dpm.Business;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Common.Plugins;
using WebConsole.Dpm.Perspective;

using DpmLog = Caltetix.Dpm.DpmLog;

namespace WebConsole.Dpm.Util
{
	/// <summary>
	/// DPM自有関数Class
	/// </summary>
	public partial class DPMUtility:CommonUtility
	{
		#region Constant

		#region logger
		/// <summary>
		/// Shared log4net logger for every helper in this class; each message written through it
		/// starts with pageName.
		/// </summary>
		private static log4net.ILog logger = DpmLog.WebConsole;
		/// <summary>
		/// Evaluates to the class name DPMUtility and is used as the first format argument of the
		/// log messages here.
		/// </summary>
		private static readonly string pageName = typeof(DPMUtility).Name;
		#endregion

		/// <summary>
		/// Maps service-pack codes to display names. A code is a Windows family tag, an optional
		/// -X64 marker, then -SP and a number, and SP0 is shown as SP None. GetSPDisplayName looks
		/// codes up through the dictionary's default string comparer, so a code must match exactly,
		/// letter case included.
		/// </summary>
		private static readonly Dictionary<string, string> ServerPackNames
					= new Dictionary<string, string>()
					{
						//Windows.NT4.0
						{"WNT-SP3", "Windows NT 4.0 SP 3"},
						{"WNT-SP4", "Windows NT 4.0 SP 4"},
						{"WNT-SP5", "Windows NT 4.0 SP 5"},
						{"WNT-SP6", "Windows NT 4.0 SP 6"},
						{"WNT-SP6a", "Windows NT 4.0 SP 6a"},

						//Windows2000
						{"W2K-SP0", "Windows 2000 SP None"},
						{"W2K-SP1", "Windows 2000 SP 1"},
						{"W2K-SP2", "Windows 2000 SP 2"},
						{"W2K-SP3", "Windows 2000 SP 3"},
						{"W2K-SP4", "Windows 2000 SP 4"},
						{"W2K-SP5", "Windows 2000 SP 5"},
						
						//WindowsXP
						{"WXP-SP0", "Windows XP SP None"},
						{"WXP-SP1", "Windows XP SP 1"},
						{"WXP-SP2", "Windows XP SP 2"},
						{"WXP-SP3", "Windows XP SP 3"},
						{"WXP-SP4", "Windows XP SP 4"},
						{"WXP-SP5", "Windows XP SP 5"},
						{"WXP-SP6", "Windows XP SP 6"},
						
						//Windows2003
						{"W2K3-SP0", "Windows 2003 SP None"},
						{"W2K3-SP1", "Windows 2003 SP 1"},
						{"W2K3-SP2", "Windows 2003 SP 2"},
						{"W2K3-SP3", "Windows 2003 SP 3"},
						{"W2K3-SP4", "Windows 2003 SP 4"},
						{"W2K3-SP5", "Windows 2003 SP 5"},
						{"W2K3-SP6", "Windows 2003 SP 6"},
						
						//Windows2003 x64
						{"W2K3-X64-SP0", "Windows 2003 x64 SP None"},
						{"W2K3-X64-SP1", "Windows 2003 x64 SP 1"},
						{"W2K3-X64-SP2", "Windows 2003 x64 SP 2"},
						{"W2K3-X64-SP3", "Windows 2003 x64 SP 3"},
						{"W2K3-X64-SP4", "Windows 2003 x64 SP 4"},
						{"W2K3-X64-SP5", "Windows 2003 x64 SP 5"},
						{"W2K3-X64-SP6", "Windows 2003 x64 SP 6"},
						
						//Windows2008
						{"W2K8-SP0", "Windows 2008 SP None"},
						{"W2K8-SP1", "Windows 2008 SP 1"},
						{"W2K8-SP2", "Windows 2008 SP 2"},
						{"W2K8-SP3", "Windows 2008 SP 3"},
						{"W2K8-SP4", "Windows 2008 SP 4"},
						{"W2K8-SP5", "Windows 2008 SP 5"},
						{"W2K8-SP6", "Windows 2008 SP 6"},
						
						//Windows2008 x64
						{"W2K8-X64-SP0", "Windows 2008 x64 SP None"},
						{"W2K8-X64-SP1", "Windows 2008 x64 SP 1"},
						{"W2K8-X64-SP2", "Windows 2008 x64 SP 2"},
						{"W2K8-X64-SP3", "Windows 2008 x64 SP 3"},
						{"W2K8-X64-SP4", "Windows 2008 x64 SP 4"},
						{"W2K8-X64-SP5", "Windows 2008 x64 SP 5"},
						{"W2K8-X64-SP6", "Windows 2008 x64 SP 6"},
						
						//WindowsVista
						{"WVista-SP0", "Windows Vista SP None"},
						{"WVista-SP1", "Windows Vista SP 1"},
						{"WVista-SP2", "Windows Vista SP 2"},
						{"WVista-SP3", "Windows Vista SP 3"},
						{"WVista-SP4", "Windows Vista SP 4"},
						{"WVista-SP5", "Windows Vista SP 5"},
						{"WVista-SP6", "Windows Vista SP 6"},
						
						//Windows2008R2
						{"W2K8R2-SP0", "Windows 2008 R2 SP None"},
						{"W2K8R2-SP1", "Windows 2008 R2 SP 1"},
						{"W2K8R2-SP2", "Windows 2008 R2 SP 2"},
						{"W2K8R2-SP3", "Windows 2008 R2 SP 3"},
						{"W2K8R2-SP4", "Windows 2008 R2 SP 4"},
						{"W2K8R2-SP5", "Windows 2008 R2 SP 5"},
						{"W2K8R2-SP6", "Windows 2008 R2 SP 6"},
						
						//Windows7
						{"W7-SP0", "Windows 7 SP None"},
						{"W7-SP1", "Windows 7 SP 1"},
						{"W7-SP2", "Windows 7 SP 2"},
						{"W7-SP3", "Windows 7 SP 3"},
						{"W7-SP4", "Windows 7 SP 4"},
						{"W7-SP5", "Windows 7 SP 5"},
						{"W7-SP6", "Windows 7 SP 6"},
						
						//Windows7 x64
						{"W7-X64-SP0", "Windows 7 x64 SP None"},
						{"W7-X64-SP1", "Windows 7 x64 SP 1"},
						{"W7-X64-SP2", "Windows 7 x64 SP 2"},
						{"W7-X64-SP3", "Windows 7 x64 SP 3"},
						{"W7-X64-SP4", "Windows 7 x64 SP 4"},
						{"W7-X64-SP5", "Windows 7 x64 SP 5"},
						{"W7-X64-SP6", "Windows 7 x64 SP 6"},
						
						//Windows2012
						{"W2K12-SP0", "Windows 2012 SP None"},
						{"W2K12-SP1", "Windows 2012 SP 1"},
						{"W2K12-SP2", "Windows 2012 SP 2"},
						{"W2K12-SP3", "Windows 2012 SP 3"},
						{"W2K12-SP4", "Windows 2012 SP 4"},
						{"W2K12-SP5", "Windows 2012 SP 5"},
						{"W2K12-SP6", "Windows 2012 SP 6"},
						
						//Windows8
						{"W8-SP0", "Windows 8 SP None"},
						{"W8-SP1", "Windows 8 SP 1"},
						{"W8-SP2", "Windows 8 SP 2"},
						{"W8-SP3", "Windows 8 SP 3"},
						{"W8-SP4", "Windows 8 SP 4"},
						{"W8-SP5", "Windows 8 SP 5"},
						{"W8-SP6", "Windows 8 SP 6"},
						
						//Windows8 x64
						{"W8-X64-SP0", "Windows 8 x64 SP None"},
						{"W8-X64-SP1", "Windows 8 x64 SP 1"},
						{"W8-X64-SP2", "Windows 8 x64 SP 2"},
						{"W8-X64-SP3", "Windows 8 x64 SP 3"},
						{"W8-X64-SP4", "Windows 8 x64 SP 4"},
						{"W8-X64-SP5", "Windows 8 x64 SP 5"},
						{"W8-X64-SP6", "Windows 8 x64 SP 6"},
						
						//Windows2012R2
						{"W2K12R2-SP0", "Windows 2012 R2 SP None"},
						{"W2K12R2-SP1", "Windows 2012 R2 SP 1"},
						{"W2K12R2-SP2", "Windows 2012 R2 SP 2"},
						{"W2K12R2-SP3", "Windows 2012 R2 SP 3"},
						{"W2K12R2-SP4", "Windows 2012 R2 SP 4"},
						{"W2K12R2-SP5", "Windows 2012 R2 SP 5"},
						{"W2K12R2-SP6", "Windows 2012 R2 SP 6"},
						
						//Windows8.1
						{"W8.1-SP0", "Windows 8.1 SP None"},
						{"W8.1-SP1", "Windows 8.1 SP 1"},
						{"W8.1-SP2", "Windows 8.1 SP 2"},
						{"W8.1-SP3", "Windows 8.1 SP 3"},
						{"W8.1-SP4", "Windows 8.1 SP 4"},
						{"W8.1-SP5", "Windows 8.1 SP 5"},
						{"W8.1-SP6", "Windows 8.1 SP 6"},
						
						//Windows8.1 x64
						{"W8.1-X64-SP0", "Windows 8.1 x64 SP None"},
						{"W8.1-X64-SP1", "Windows 8.1 x64 SP 1"},
						{"W8.1-X64-SP2", "Windows 8.1 x64 SP 2"},
						{"W8.1-X64-SP3", "Windows 8.1 x64 SP 3"},
						{"W8.1-X64-SP4", "Windows 8.1 x64 SP 4"},
						{"W8.1-X64-SP5", "Windows 8.1 x64 SP 5"},
						{"W8.1-X64-SP6", "Windows 8.1 x64 SP 6"},
						
						//Windows2016
						{"W2K16-SP0", "Windows 2016 SP None"},
						{"W2K16-SP1", "Windows 2016 SP 1"},
						{"W2K16-SP2", "Windows 2016 SP 2"},
						{"W2K16-SP3", "Windows 2016 SP 3"},
						{"W2K16-SP4", "Windows 2016 SP 4"},
						{"W2K16-SP5", "Windows 2016 SP 5"},
						{"W2K16-SP6", "Windows 2016 SP 6"},
						
						//Windows10
						{"W10-SP0", "Windows 10 SP None"},
						{"W10-SP1", "Windows 10 SP 1"},
						{"W10-SP2", "Windows 10 SP 2"},
						{"W10-SP3", "Windows 10 SP 3"},
						{"W10-SP4", "Windows 10 SP 4"},
						{"W10-SP5", "Windows 10 SP 5"},
						{"W10-SP6", "Windows 10 SP 6"},
						
						//Windows10 x64
						{"W10-X64-SP0", "Windows 10 x64 SP None"},
						{"W10-X64-SP1", "Windows 10 x64 SP 1"},
						{"W10-X64-SP2", "Windows 10 x64 SP 2"},
						{"W10-X64-SP3", "Windows 10 x64 SP 3"},
						{"W10-X64-SP4", "Windows 10 x64 SP 4"},
						{"W10-X64-SP5", "Windows 10 x64 SP 5"},
						{"W10-X64-SP6", "Windows 10 x64 SP 6"}
						
					};
		#endregion

		#region DumpHttpReuest

		/// <summary>
		/// DumpHttpReuest
		/// </summary>
		/// <param name="request"></param>
		/// <param name="log"></param>
		public static void DumpHttpReuest(HttpRequest request, log4net.ILog log)
		{
			// Returns before HttpReuestDump runs, so the string building costs nothing unless
			// debug logging is enabled on the supplied logger.
			if (!log.IsDebugEnabled)
			{
                return;
            }

			log.Debug(HttpReuestDump(request));
		}

		/// <summary>
		/// HttpReuestDump
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		private static string HttpReuestDump(HttpRequest request)
		{
			// Builds one line per entry: first the client address and user, then every
			// query-string, form and cookie key, each tagged with its collection. All values are
			// read through request.Params, which merges query string, form, cookies and server
			// variables, so the printed value is whatever Params returns for that key.
			StringBuilder strBuilder = new StringBuilder();
			// REMOTE_ADDR and REMOTE_USER are server variables, which Params also exposes; a
			// missing one formats as an empty field.
			strBuilder.AppendFormat("REMOTE_ADDR:{0};REMOTE_USER:{1}"
									 , request.Params["REMOTE_ADDR"]
									 , request.Params["REMOTE_USER"]).AppendLine();

			string[] allKeys = null;

			allKeys = request.QueryString.AllKeys;
			if (allKeys.Length > 0)
			{
                foreach (string key in allKeys)
                {
                    strBuilder.AppendFormat("<QueryString>{0}:{1}", key, request.Params[key])
                                .AppendLine();
                }
            }

			allKeys = request.Form.AllKeys;
			if (allKeys.Length > 0)
			{
                foreach (string key in allKeys)
                {
                    strBuilder.AppendFormat("<Form>{0}:{1}", key, request.Params[key])
                                    .AppendLine();
                }
            }

			// Cookie names come from request.Cookies, and their values are likewise looked up by
			// name through request.Params.
			allKeys = request.Cookies.AllKeys;
			if (allKeys.Length > 0)
			{
                foreach (string key in allKeys)
                {
                    strBuilder.AppendFormat("<Cookie>{0}:{1}", key, request.Params[key])
                                    .AppendLine();
                }
            }

			return strBuilder.ToString();
		}

		#endregion DumpHttpReuest

		#region SSCTableView

		/// <summary>
		/// Instance SSCTableView by SSCTableModel.
		/// </summary>
		/// <param name="model">SSCTableModel instance.</param>
		/// <param name="maxRow"></param>
		/// <returns>SSCTableView instance.</returns>
		public static SSCTableView CreateSSCTableView(SSCTableModel model, int maxRow)
		{
			// Delegates with currentPage 1, so a paginated model loads its first page.
			return CreateSSCTableView(model, maxRow, 1);
		}
		
		/// <summary>
		/// Instance SSCTableView by SSCTableModel.
		/// </summary>
		/// <param name="model">SSCTableModel instance.</param>
		/// <param name="maxRow"></param>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		public static SSCTableView CreateSSCTableView(SSCTableModel model, int maxRow, int currentPage)
		{
			//check the Model is null or not.
			if (model == null)
			{
				// A null model yields a null view instead of an exception, so callers must check
				// the result before rendering.
				return null;
			}

			SSCTableView tableView = new SSCTableView();
			//check the maxRow and currentPage.
			maxRow = maxRow <= 0 ? GetDefaultDisplayCount() : maxRow;
			// Non-positive arguments are clamped: maxRow falls back to GetDefaultDisplayCount (the
			// user's first-listed page size, or 20) and currentPage falls back to 1, so ChangePage
			// never receives zero or a negative value. For example, maxRow 0 and currentPage -3
			// with a page-size list of 50, 20 give 50 rows on page 1.
			currentPage = currentPage <= 0 ? 1 : currentPage;

			tableView.currentPage = currentPage;
			tableView.maxRows = maxRow;
			tableView.tableModel = model;
			// Only Pagination models are asked to load the requested slice; other model types keep
			// all their rows, and the view merely records currentPage and maxRows.
			if (tableView.tableModel.TableModelType == TableModelType.Pagination)
			{
				tableView.tableModel.ChangePage(currentPage, maxRow);
			}

			return tableView;
		}

		/// <summary>
		/// Variant for data whose total size is known separately. It clamps maxRow and currentPage
		/// like the three-argument overload and clamps a negative totalRows to 0. It stores the
		/// total on the model itself through TotalRowCount. Unlike that overload, it never calls
		/// ChangePage, so the model's rows are used exactly as supplied.
		/// </summary>
		public static SSCTableView CreateSSCTableView(SSCTableModel model, int maxRow, int totalRows, int currentPage)
		{
			//check the Model is null or not.
			if (model == null)
			{
				return null;
			}

			SSCTableView tableView = new SSCTableView();
			//check the maxRow and currentPage.
			maxRow = maxRow <= 0 ? GetDefaultDisplayCount() : maxRow;
			totalRows = totalRows < 0 ? 0 : totalRows;
			currentPage = currentPage <= 0 ? 1 : currentPage;

			model.TotalRowCount = totalRows;
			tableView.currentPage = currentPage;
			tableView.maxRows = maxRow;
			tableView.tableModel = model;
			return tableView;
		}


		/// <summary>
		/// Transfer the requestValue to incoming.
		/// If requestValue invalids, to return with default incoming.
		/// </summary>
		/// <param name="requestValue"></param>
		/// <returns>Number of incoming for list</returns>
		public static int GetTableDisplayCount(string requestValue)
		{
			// TryParse leaves count at 0 on failure, and the same branch also rejects zero and
			// negative numbers. "abc", "0" and "-10" all yield the default display count, while
			// "50" yields 50 even when 50 is not one of the configured choices.
			int count = 0;
			if ((false == int.TryParse(requestValue, out count)) || (0 >= count))
			{
				count = GetDefaultDisplayCount();
			}

			return count;
		}

		/// <summary>
		/// Get the view type of the current perspective.
		/// </summary>
		/// <returns>ViewType of the current perspective, or null for an unknown perspective.</returns>
		public static object GetViewTypeByCurrentPerspective()
		{
			// Returns null when the current perspective's name is none of Resource, Monitor or
			// Management. The result is typed object, so callers cast it to ViewType themselves.
			object viewType = null;

			// Requires an active HTTP context and session. A missing or wrongly typed
			// PerspectiveManager entry, or a manager with no current perspective, is logged and
			// raised as InternalOperationException.ResultCanotBeNull rather than returning null.
			IPerspectiveManager perspectiveManager = HttpContext.Current.Session["PerspectiveManager"] as IPerspectiveManager;
			if (perspectiveManager == null)
			{
				logger.ErrorFormat("{0} :: GetViewTypeByCurrentPerspective, Session[\"PerspectiveManager\"] is not an IPerspectiveManager.", pageName);
				throw InternalOperationException.ResultCanotBeNull;
			}

			IPerspective perspective = perspectiveManager.CurrentPerspective;
			if (perspective == null)
			{
				logger.ErrorFormat("{0} :: GetViewTypeByCurrentPerspective, perspectiveManager.CurrentPerspective is null.", pageName);
				throw InternalOperationException.ResultCanotBeNull;
			}

			// Names are compared case-sensitively by the switch, so "resource" falls through to
			// null.
			switch (perspective.Name)
			{
				case "Resource":
					viewType = ViewType.ResourceView;
					break;
				case "Monitor":
					viewType = ViewType.MonitorView;
					break;
				case "Management":
					viewType = ViewType.ManagementView;
					break;
			}

			return viewType;
		}

		#endregion

		#region  SSCTableCell

		/// <summary>
		/// Instance <see cref="SSCTableRow"/> by CSV format data.
		/// </summary>
		/// <param name="key">Attribute Name.</param>
		/// <param name="value">Attribute Value.</param>
		/// <returns></returns>
		public static SSCTableRow CreateKeyValueTableRow(string key, string value)
		{
			//Initialize the lst_SSCTableCell.
			List<SSCTableCell> lst_SSCTableCell = new List<SSCTableCell>();

			// Initialize the keyCell.
			SSCTableCell keyCell = SSCTableCell.CreateTextCell(key);
			// Key and value columns split the row evenly; the two cells go to CreateSSCTableRow in
			// key, value order.
			keyCell.width = "50%";
			lst_SSCTableCell.Add(keyCell);

			// Initialize the valueCell.
			SSCTableCell valueCell = SSCTableCell.CreateTextCell(value);
			valueCell.width = "50%";
			lst_SSCTableCell.Add(valueCell);

			//返回SSCTableRow
			return CreateSSCTableRow(lst_SSCTableCell);
		}

        /// <summary>
        /// Instance <see cref="SSCTableRow"/> by CSV format data.
        /// </summary>
        /// <param name="key">Attribute Name.</param>
        /// <param name="colSpan"></param>
        /// <returns></returns>
        public static SSCTableRow CreateColSpanTableRow(string key, int colSpan)
        {
            //Initialize the lst_SSCTableCell.
            List<SSCTableCell> lst_SSCTableCell = new List<SSCTableCell>();

            // Initialize the keyCell.
            SSCTableCell keyCell = SSCTableCell.CreateTextCell(key);
            // The single cell spans colSpan columns at full width and is styled with the caption
            // class; colSpan is stored as text, so 3 becomes "3".
            keyCell.width = "100%";
            keyCell.colSpan = colSpan.ToString();
            keyCell.css = "caption";
            lst_SSCTableCell.Add(keyCell);

            //返回SSCTableRow
            SSCTableRow row = CreateSSCTableRow(lst_SSCTableCell);
            // Unlike the other row builders here, this row is marked with the CSV row type.
            row.rowType = SSCTableRowType.CSV;
            return row;
        }

		/// <summary>
		/// Like CreateKeyValueTableRow, but the value cell shows the img image beside the text, and
		/// the value also serves as the image's alternative text.
		/// </summary>
		public static SSCTableRow CreateKeyValueImgTableRow(string key, string value,string img)
		{
			//Initialize the lst_SSCTableCell.
			List<SSCTableCell> lst_SSCTableCell = new List<SSCTableCell>();

			// Initialize the keyCell.
			SSCTableCell keyCell = SSCTableCell.CreateTextCell(key);
			keyCell.width = "50%";
			lst_SSCTableCell.Add(keyCell);

			// Initialize the valueCell.
			SSCTableCell valueCell =  SSCTableCell.CreateImageTextCell(value,img,value);
			valueCell.width = "50%";
			lst_SSCTableCell.Add(valueCell);

			//返回SSCTableRow
			return CreateSSCTableRow(lst_SSCTableCell);
		}

		/// <summary>
		/// The key cell is the link to href and the value is plain text; CreateValueLinkTableRow is
		/// the mirror image with the same argument order.
		/// </summary>
		public static SSCTableRow CreateLinkTableRow(string key, string href, string value)
		{
			//Initialize the lst_SSCTableCell.
			List<SSCTableCell> lst_SSCTableCell = new List<SSCTableCell>();

			// Initialize the keyCell.
			SSCTableCell keyCell = SSCTableCell.CreateLinkCell(key, href);
			keyCell.width = "50%";
			lst_SSCTableCell.Add(keyCell);

			// Initialize the valueCell.
			SSCTableCell valueCell= SSCTableCell.CreateTextCell(value);
			valueCell.width = "50%";
			lst_SSCTableCell.Add(valueCell);

			//返回SSCTableRow
			return CreateSSCTableRow(lst_SSCTableCell);
		}

		/// <summary>
		/// The key is plain text and the value is the link to href; both link-row builders take
		/// key, href, value in that order.
		/// </summary>
		public static SSCTableRow CreateValueLinkTableRow(string key, string href, string value)
		{
			//Initialize the lst_SSCTableCell.
			List<SSCTableCell> lst_SSCTableCell = new List<SSCTableCell>();

			// Initialize the keyCell.
			SSCTableCell keyCell = SSCTableCell.CreateTextCell(key);
			keyCell.width = "50%";
			lst_SSCTableCell.Add(keyCell);

			// Initialize the valueCell.
			SSCTableCell valueCell = SSCTableCell.CreateLinkCell(value, href);
			valueCell.width = "50%";
			lst_SSCTableCell.Add(valueCell);

			//返回SSCTableRow
			return CreateSSCTableRow(lst_SSCTableCell);
		}

		/// <summary>
		/// Accepts any prebuilt value cell but overwrites its width with 50%, so a width the caller
		/// set is lost. valueCell must not be null, because its width is assigned before it is
		/// added.
		/// </summary>
		public static SSCTableRow CreateTableRow(string key, SSCTableCell valueCell)
		{
			//Initialize the lst_SSCTableCell.
			List<SSCTableCell> lst_SSCTableCell = new List<SSCTableCell>();

			// Initialize the keyCell.
			SSCTableCell keyCell = SSCTableCell.CreateTextCell(key);
			keyCell.width = "50%";
			lst_SSCTableCell.Add(keyCell);

			// Initialize the valueCell.
			valueCell.width = "50%";
			lst_SSCTableCell.Add(valueCell);

			//返回SSCTableRow
			return CreateSSCTableRow(lst_SSCTableCell);
		}
		/// <summary>
		/// Create SSCTableCell, and save the sortValue in Attributes.
        /// </summary>
        /// <param name="textValue"></param>
        /// <param name="sortValue">sortValue</param>
        /// <returns></returns>
        public static SSCTableCell CreateTextSortCell(string textValue, object sortValue)
        {
            // SetSortValue attaches the value the table sorts by, so the shown text and the sort
            // order can differ; for example, text "1,024" with sort value 1024 sorts numerically.
            SSCTableCell cell = SSCTableCell.CreateTextCell(textValue);
			cell.SetSortValue(sortValue);
			return cell;
		}

        /// <summary>
        /// Create SSCTableCell.
        /// </summary>
        /// <param name="actionText"></param>
        /// <returns></returns>
        public static SSCTableCell CreatePropertyCell(string actionText)
        {
            // Default policy: only Admin and Ope users get the editable icon.
            List<Authoritykind> allowedAuthority = new List<Authoritykind>();
            allowedAuthority.Add(Authoritykind.Admin);
            allowedAuthority.Add(Authoritykind.Ope);
            return CreatePropertyCell(actionText, allowedAuthority);
        }

        /// <summary>
        /// Create SSCTableCell.
        /// </summary>
        /// <param name="actionText"></param>
        /// <param name="allowedAuthority">権限</param>
        /// <returns></returns>
        public static SSCTableCell CreatePropertyCell(string actionText, List<Authoritykind> allowedAuthority)
        {
            // The cell is always an image. Only users whose session role is in allowedAuthority
            // get the edit icon with actionText as its onclick; everyone else gets the read-only
            // icon and no click handler.
            SSCTableCell cell = new SSCTableCell();
            cell.type = "image";

            // The SSCLoginUserType session entry is unboxed directly to Authoritykind below, so it
            // must hold that enum. A missing login type, or a null or empty allowance list, means
            // read-only.
            object loginUserType = HttpContext.Current.Session["SSCLoginUserType"];
            if (loginUserType == null
                || allowedAuthority == null
                || allowedAuthority.Count == 0)
            {
                cell.src = Resources.Images.Img_Property_readonly;
                cell.alt = Resources.Messages.Text_CannotEdit;
            }
            else
            {
                if (allowedAuthority.Contains((Authoritykind)loginUserType))
                {
                    cell.src = Resources.Images.Img_Property;
                    cell.alt = Resources.Messages.Text_Edit;
                    cell.onclick = actionText;
                }
                else
                {
                    cell.src = Resources.Images.Img_Property_readonly;
                    cell.alt = Resources.Messages.Text_CannotEdit;
                }
            }
            return cell;
        }

        /// <summary>
        /// ソートの使用可能の数字項目
        /// </summary>
        /// <param name="textValue"></param>
        /// <param name="sortValue"></param>
        /// <returns></returns>
		public static SSCTableCell CreateNumberSortCell(string textValue, object sortValue)
		{
			// Same as CreateTextSortCell but built through CreateNumberCell.
			SSCTableCell cell = SSCTableCell.CreateNumberCell(textValue);
			cell.SetSortValue(sortValue);
			return cell;
		}

		/// <summary>
		/// Link cell whose display text and sort key are independent, so a column of links sorts by
		/// sortValue rather than by the visible text.
		/// </summary>
		public static SSCTableCell CreateLinkSortCell(string textValue, string href, object sortValue)
		{
			SSCTableCell cell = SSCTableCell.CreateLinkCell(textValue, href);
			cell.SetSortValue(sortValue);
			return cell;
		}

		/// <summary>
		/// Image-and-text cell; the argument order is text, image source, alt text, then sort
		/// value.
		/// </summary>
		public static SSCTableCell CreateImageTextSortCell(string textValue, string src, string alt, object sortValue)
		{
			SSCTableCell cell = SSCTableCell.CreateImageTextCell(textValue,src,alt );
			cell.SetSortValue(sortValue);
			return cell;
		}

		/// <summary>
		/// Sorts by the DateTime itself, so the order is chronological whatever text
		/// CreateWebServerToClientDateTimeCell displays.
		/// </summary>
		public static SSCTableCell CreateDateTimeSortCell(DateTime dateTime)
		{
			SSCTableCell cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dateTime);
			cell.SetSortValue(dateTime);
			return cell;
		}
		/// <summary>
		/// ソートの使用可能の時間
		/// </summary>
		/// <param name="date"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		public static SSCTableCell CreateDateTimeSortCell(string date, string time)
		{
			// Passes a null format, which the three-argument overload treats as "use the
			// formatter's default".
			return CreateDateTimeSortCell(date,time,null);
		}	

		public static SSCTableCell CreateDateTimeSortCell(string date, string time, string dateTimeFormat)
		{
			// The DateTime.Now value is never used: TryParse overwrites it, and on failure the
			// method throws instead.
			DateTime dateTime = DateTime.Now;
			// Date and time are joined with one space and parsed under the current culture. A null
			// date or time simply becomes an empty part of the joined text, so a valid date with a
			// null time still parses.
			if (DateTime.TryParse(string.Format("{0} {1}", date, time), out dateTime))
			{ 
				SSCTableCell cell = null;
				// An empty format string is treated like null and falls back to the formatter's
				// default.
				if (!string.IsNullOrEmpty(dateTimeFormat))
				{
					cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dateTime,dateTimeFormat);
				}
				else
				{
					cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dateTime);
				}

				cell.SetSortValue(dateTime);

				return cell;
			}
			else
			{
				// A parse failure is logged with both inputs (null shown as empty) and raised as
				// InternalOperationException.ArgumentError, so callers must validate the text or
				// catch the exception.
				logger.ErrorFormat("{0} :: CreateDateTimeSortCell(string, string ,string) fail to parse string to DateTime, date : \"{1}\", time : \"{2}\".", pageName, date ?? string.Empty, time ?? string.Empty);
				throw InternalOperationException.ArgumentError;
			}
		}

		/// <summary>
		/// Single-string form of the same parse-then-format logic. It never takes a custom format
		/// and throws ArgumentError when the text does not parse under the current culture.
		/// </summary>
		public static SSCTableCell CreateDateTimeSortCell(string dateTimeStr)
		{
			DateTime dateTime = DateTime.Now;
			if (DateTime.TryParse(dateTimeStr, out dateTime))
			{
				SSCTableCell cell = null;
					cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dateTime);
				cell.SetSortValue(dateTime);
				return cell;
			}
			else
			{
				logger.ErrorFormat("{0} :: CreateDateTimeSortCell(string) fail to parse string to DateTime, dateTimeStr : \"{1}\".", pageName, dateTimeStr ?? string.Empty);
				throw InternalOperationException.ArgumentError;
			}
		}

		/// <summary>
		/// Image link cell with a separate sort value; the argument order is text, href, image
		/// source, alt, sortValue.
		/// </summary>
		public static SSCTableCell CreateImageLinkSortCell(string textValue, string href, string src, string alt, object sortValue)
		{
			SSCTableCell cell = SSCTableCell.CreateImageLinkCell(textValue, href, src, alt);
			cell.SetSortValue(sortValue);
			return cell;
		}

		#endregion

		#region SSCTableRow

		/// <summary>
		/// Create <see cref="SSCTableRow"/> for table head. 
		/// </summary>
		/// <param name="headText">Text for each cell of table head .</param>
		/// <returns></returns>
		public static SSCTableRow CreateTableHeadRow(string[] headText)
		{
			// Delegates with no widths, so every head cell keeps its default width.
			return CreateTableHeadRow(headText, null);
		}

		/// <summary>
		/// Create <see cref="SSCTableRow"/> for table head. 
		/// </summary>
		/// <param name="headText">Text for each cell of table head .</param>
		/// <param name="headWidth">apppoint width for each cell.</param>
		/// <returns></returns>
		public static SSCTableRow CreateTableHeadRow(string[] headText, string[] headWidth)
		{
			// Check argument.
			if (headText == null || headText.Length <= 0)
			{
				// Null or empty headText gives a null row, not an empty one.
				return null;
			}

			//Initialize Head Row.
			SSCTableRow headRow = new SSCTableRow(headText.Length);

			List<SSCTableCell> lstHeadCell = new List<SSCTableCell>();

			//The regex of cell.
			string widthRegex = @"^\d+(%|px)?$";
			// Builds one cell per text, in order. The literal text "CheckBoxHeader" is a marker
			// that produces a checkbox cell instead of a text cell.
			for (int index = 0; index < headText.Length; index++)
			{
				SSCTableCell headCell = null;
				if ("CheckBoxHeader".Equals(headText[index]))
				{
					// Initialize the checkBox type cell.
					headCell = new SSCTableCell();
					headCell.type = "checkBox";
				}
				else
				{
					// Initialize the text type cell.
					headCell = SSCTableCell.CreateTextCell(headText[index]);
				}

				// Widths are matched by index and applied only when present and made of digits,
				// optionally followed by % or px. "30%" and "120px" are applied; "auto", "30 %"
				// and "1.5%" are ignored and leave the default. A headWidth array shorter than
				// headText leaves the remaining cells unset, and extra entries are ignored.
				if (headWidth != null && index < headWidth.Length
					&& headWidth[index] != null && Regex.IsMatch(headWidth[index], widthRegex))
				{
					headCell.width = headWidth[index];
				}

				lstHeadCell.Add(headCell);
			}

			headRow.cells = lstHeadCell.ToArray();

			return headRow;
		}

		/// <summary>
		/// Create the first row of table with CheckBox.
		/// </summary>
		/// <param name="headText">Text for each cell of table head .</param>
		/// <returns></returns>
		public static SSCTableRow CreateCheckBoxTableHeadRow(string[] headText)
		{
			return CreateCheckBoxTableHeadRow(headText, null);
		}


		/// <summary>
		/// Create the first row of table with CheckBox.
		/// </summary>
		/// <param name="headText">Text for each cell of table head .</param>
		/// <param name="headWidth">apppoint width for each cell.</param>
		/// <returns></returns>
		public static SSCTableRow CreateCheckBoxTableHeadRow(string[] headText, string[] headWidth)
		{
			// Check argument.
			if (headText == null || headText.Length <= 0)
			{
				return null;
			}


			// Prepends the CheckBoxHeader marker so CreateTableHeadRow emits a checkbox as column
			// 0. headWidth is passed through unshifted, so headWidth[0] applies to the checkbox
			// and headWidth[i] to headText[i-1]. With headText {"Name","Size"} and widths
			// {"5%","60%","35%"}, the checkbox gets 5%, Name 60% and Size 35%.
			string[] columnHeadText = new string[headText.Length + 1];
			columnHeadText[0] = "CheckBoxHeader";
			headText.CopyTo(columnHeadText, 1);


			return CreateTableHeadRow(columnHeadText, headWidth);
		}

		#endregion

		#region NodePath

		/// <summary>
		/// Create the node path menu by TreeNodeItem[].
		/// </summary>
		/// <param name="nodepath">コンソールの一部分のNodePath情報があって、</param>
		/// <returns>SSCMenu</returns>
		private static SSCMenu GetNodepathByTreeNodeItems(SSCTreeNode[] nodepath)
		{
			// A null nodepath yields a null menu, and that null is still written to the session,
			// which clears any earlier breadcrumb.
			SSCMenu nodepathMenu = null;

			if (nodepath != null)
			{
				nodepathMenu = new SSCMenu();
				nodepathMenu.id = "nodepath";
				nodepathMenu.name = "nodepath";
				// Each node becomes one breadcrumb item in path order, labelled with its nameText.
				foreach (SSCTreeNode item in nodepath)
				{
					SSCMenuItem menuItem = new SSCMenuItem();
					menuItem.name = item.nameText;

					// A node carrying extensionData gets a full JavaScript open-and-select link
					// through GetActionSelectedUrl. A node without it keeps its bare id as the
					// action string.
					if (!string.IsNullOrEmpty(item.extensionData))
					{
						menuItem.action = GetActionSelectedUrl(item.id, item.extensionData);
					}
					else
					{
						menuItem.action = item.id;
					}
					
					nodepathMenu.Add(menuItem);
				}
			}
			//NodePathもセッションに保存する
			SaveNodePathToSession(nodepathMenu);

			return nodepathMenu;
		}

		/// <summary>
		/// Create the node path menu by TreeNodeItem[].
		/// </summary>
		/// <param name="targetObjectId">Target Treenode Id.</param>
		/// <returns>SSCMenu</returns>
		public static SSCMenu GetNodepath(string targetObjectId)
		{
			// Uses the tree view as it stands, without initializing it, unlike
			// GetTreeFullPathTreeNodes. When the tree view is not a DPMTreeView, the menu is null
			// and the session breadcrumb is cleared.
			DPMTreeView perspective = CommonUtility.GetTreeView() as DPMTreeView;

			SSCMenu nodepathMenu = null;
			if (perspective != null)
			{
				SSCTreeNode[] nodepath = perspective.GetTreeNodePath(targetObjectId);
				nodepathMenu = GetNodepathByTreeNodeItems(nodepath);
			}
			// Saved again even though GetNodepathByTreeNodeItems already saves, so the null result
			// for a missing tree view also reaches the session.
			SaveNodePathToSession(nodepathMenu);
			return nodepathMenu;
		}

		/// <summary>
		/// Create the node path menu by TreeNodeItem[].
		/// </summary>
		/// <param name="parentObjectId">Target Treenode ParentId.</param>
		/// <param name="targetObjectName">Target Treenode Name.</param>
		/// <param name="targetAction">Taget nodepath menu item action.</param>
		/// <returns>SSCMenu</returns>
		public static SSCMenu GetNodepath(string parentObjectId, string targetObjectName, string targetAction)
		{
			// Builds the parent's path and appends the target as the last item, taking its action
			// verbatim. If the parent path cannot be built, nothing is appended, and null is
			// returned and stored.
			SSCMenu nodepathMenu = GetNodepath(parentObjectId);
			if (nodepathMenu != null)
			{
				//Add currently node path.
				SSCMenuItem menuItem = new SSCMenuItem();
				menuItem.name = targetObjectName;
				menuItem.action = targetAction;
				nodepathMenu.Add(menuItem);
			}
			// Saving after the append leaves the session holding the breadcrumb that ends at the
			// target item.
			SaveNodePathToSession(nodepathMenu);
			return nodepathMenu;
		}

		/// <summary>
		/// Create the node path menu by parentObjectId.
		/// </summary>
		/// <param name="parentObjectId">Target Treenode ParentId.</param>
		/// <param name="descendants">後孫ノード.{{name,action}<>}.</param>
		/// <returns>SSCMenu</returns>
		public static SSCMenu GetNodepath(string parentObjectId, List<List<string>> descendants)
		{
			// Each descendant is a two-element list of name, then action; null entries and lists
			// not exactly two long are skipped silently. For example,
			// {{"Disks","a1"},{"x"},{"Disk0","a2"}} appends only Disks and Disk0.
			SSCMenu nodepathMenu = GetNodepath(parentObjectId);
			if (nodepathMenu != null && descendants != null)
			{
				foreach (var item in descendants)
				{
					List<string> node = item as List<string>;
					if (node != null && 2 == node.Count)
					{
						//Add currently node path.
						SSCMenuItem menuItem = new SSCMenuItem();
						menuItem.name = node[0];
						menuItem.action = node[1];
						nodepathMenu.Add(menuItem);
					}
				}
			}
			SaveNodePathToSession(nodepathMenu);
			return nodepathMenu;
		}

		/// <summary>
		/// Create the node path menu.
		/// </summary>
		/// <param name="grandparentNodeId">Grandparent node obejct id.</param>
		/// <param name="parentNodeName">Parent node name.</param>
		/// <param name="parentNodeAction">Parent node action.</param>
		/// <param name="targetObjectName">Target object name.</param>
		/// <param name="targetObjectAction">Target object action.</param>
		/// <returns>SSCMenu</returns>
		public static SSCMenu GetNodepath(string grandparentNodeId
			, string parentNodeName
			, string parentNodeAction
			, string targetObjectName
			, string targetObjectAction)
		{
			// Chains to the three-argument overload, so the result is the grandparent's path, then
			// the parent item, then the target item. A grandparent path Root, Group plus parent
			// Server and target Disk gives Root, Group, Server, Disk.
			SSCMenu nodepathMenu = GetNodepath(grandparentNodeId, parentNodeName, parentNodeAction);
			if (nodepathMenu != null)
			{
				//Add currently node path.
				SSCMenuItem menuItem = new SSCMenuItem();
				menuItem.name = targetObjectName;
				menuItem.action = targetObjectAction;
				nodepathMenu.Add(menuItem);
			}
			SaveNodePathToSession(nodepathMenu);
			return nodepathMenu;
		}

		/// <summary>
		///  Create the node path menu by TreeNodeItem[].
		/// </summary>
		/// <param name="PerspectiveName">Perspective name.</param>
		/// <param name="parentObjectId">Target Treenode ParentId.</param>
		/// <param name="targetObjectName">Target Treenode Name.</param>
		/// <param name="targetAction">Taget nodepath menu item action.</param>
		/// <returns>SSCMenu</returns>
		public static SSCMenu GetNodepath(string PerspectiveName, string parentObjectId, string targetObjectName, string targetAction)
		{
			// Unlike GetNodepath(string), this goes through GetTreeFullPathTreeNodes, which first
			// initializes a tree view that is uninitialized or in error.
			SSCTreeNode[] nodepath = GetTreeFullPathTreeNodes(PerspectiveName, parentObjectId);

			SSCMenu nodepathMenu = GetNodepathByTreeNodeItems(nodepath);

			if (nodepathMenu != null)
			{
				//Add currently node path.
				SSCMenuItem menuItem = new SSCMenuItem();
				menuItem.name = targetObjectName;
				menuItem.action = targetAction;
				nodepathMenu.Add(menuItem);
			}
			SaveNodePathToSession(nodepathMenu);
			return nodepathMenu;
		}

		/// <summary>
		/// Create tree full path string. 
		/// </summary>
		/// <param name="perspectiveName">Perspective name.</param>
		/// <param name="targetObjectId">Target Treenode Id.</param>
		/// <returns>Tree full path string.</returns>
		public static string GetTreeFullPathString(string perspectiveName, string targetObjectId)
		{
			// Joins node names with "/" and adds no leading or trailing slash: nodes Root, Group1,
			// Server give "Root/Group1/Server". A missing tree view or path gives an empty string.
			StringBuilder strBuilder = new StringBuilder(string.Empty);
			SSCTreeNode[] nodepath = GetTreeFullPathTreeNodes(perspectiveName, targetObjectId);
			if (null != nodepath)
			{
				bool isFirst = true;
				foreach (SSCTreeNode item in nodepath)
				{
					if (!isFirst)
					{
						strBuilder.Append("/");
					}

					strBuilder.Append(item.nameText);

					isFirst = false;
				}
			}
			return strBuilder.ToString();
		}

		/// <summary>
		/// Tree full path string. 
		/// </summary>
		/// <param name="perspectiveName">Perspective name.</param>
		/// <param name="targetObjectId">Target Treenode Id.</param>
		/// <returns>Tree full path string.</returns>
		public static SSCTreeNode[] GetTreeFullPathTreeNodes(string perspectiveName, string targetObjectId)
		{
			// Returns null when no DPMTreeView is available; every caller in this class treats
			// that as an empty path.
			DPMTreeView perspective = CommonUtility.GetTreeView() as DPMTreeView;
			if (perspective == null)
			{
				return null;
			}

			// Init runs again when the tree is uninitialized or has previously failed, so a path
			// lookup can recover from an earlier error. A tree in any other status is used as it
			// is.
			if (perspective.Status == PerspectiveStatus.NotInitialized ||
				perspective.Status == PerspectiveStatus.Error)
			{
				perspective.Init();
			}

			return perspective.GetTreeNodePath(targetObjectId);
		}
		#endregion NodePath

		#region id/action

		/// <summary>
		/// CreateTreeNodeId
		/// </summary>
		/// <param name="managerId"></param>
		/// <param name="resourceId"></param>
		/// <param name="treeNodeType"></param>
		/// <returns></returns>
		public static string CreateTreeNodeId(string managerId, string resourceId, TreeNodeType treeNodeType)
		{
			// Composes a node id from its parts through TreeNodeID; GetManagerTreeNodeId and
			// GetObjectResourceId read those parts back from such an id.
			TreeNodeID nodeId = new TreeNodeID(managerId, resourceId, treeNodeType);
			return nodeId.ToString();
		}

		/// <summary>
		/// CreateUuidMacString
		/// </summary>
		/// <param name="uuid"></param>
		/// <param name="macAddress"></param>
		/// <returns></returns>
		public static string CreateComputerUuidMacString(string uuid, string macAddress)
		{
			// Joins the two values with a colon, uuid first, then MAC address.
			return string.Format("{0}:{1}", uuid, macAddress);
		}

		/// <summary>
		/// CreateComputerUuidMacIPString
		/// </summary>
		/// <param name="uuid"></param>
		/// <param name="macAddress"></param>
		/// <param name="IP"></param>
		/// <returns></returns>
		public static string CreateComputerUuidMacIPString(string uuid, string macAddress, string IP)
		{
			// Same colon-joined form, with the IP address appended as a third part.
			return string.Format("{0}:{1}:{2}", uuid, macAddress, IP);
		}

		/// <summary>
		/// Get Manager's TreeNodeId in id.
		/// </summary>
		/// <param name="id">the manager treemode id</param>
		/// <returns>Manager's treemode id</returns>
		public static string GetManagerTreeNodeId(string id)
		{
			TreeNodeID nodeId = new TreeNodeID(id);
			return nodeId.ManagerID;
		}

		/// <summary>
		/// Get Object ResourceId in id.
		/// </summary>
		/// <param name="id">the manager treemode id</param>
		/// <returns>object resource id</returns>
		public static string GetObjectResourceId(string id)
		{
			TreeNodeID nodeId = new TreeNodeID(id);
			return nodeId.ResourceID;
		}

		/// <summary>
		/// id only, No parameter
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static string GetActionUrl(string id)
		{
			// An empty id returns an empty string rather than a link with an empty argument, so
			// callers can test the result for emptiness.
			if (string.IsNullOrEmpty(id))
			{
                return string.Empty;
            }

			// The id is inserted between single quotes as it is: id n1 gives
			// javascript:Utility.openDetailView('n1');.
			return string.Format("javascript:Utility.openDetailView('{0}');", id);
		}

		/// <summary>
		/// No parameter with extension data
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static string GetActionUrl(string id, string extensionData)
		{
			if (string.IsNullOrEmpty(id))
			{
				return string.Empty;
			}

			// Single and double quotes in extensionData are backslash-escaped so the value stays
			// inside the single-quoted JavaScript literal below; a'b becomes a\'b.
			if (!string.IsNullOrEmpty(extensionData))
			{
				extensionData = extensionData.Replace("'", @"\'").Replace("\"", @"\""");
			}

			// Doubled braces are literal braces in string.Format, and the same extensionData is
			// passed both as parameters and as actionParameters. A null or empty extensionData
			// yields extensionData:''. Example: id n1 with a'b gives
			// javascript:Utility.openDetailView('n1',{parameters:{extensionData:'a\'b'},actionParameters:{extensionData:'a\'b'}});.
			return string.Format("javascript:Utility.openDetailView('{0}',{{parameters:{{extensionData:'{1}'}},actionParameters:{{extensionData:'{1}'}}}});",
						id, extensionData);
		}

		/// <summary>
		/// id only,Actived
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static string GetActionSelectedUrl(string id)
		{
			if (string.IsNullOrEmpty(id))
			{
                return string.Empty;
            }

			// Same call as GetActionUrl(id), plus an empty second argument and the string 'true'
			// as the third.
			return string.Format("javascript:Utility.openDetailView('{0}', '', 'true');", id);
		}

		/// <summary>
		/// Actived with extension data
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static string GetActionSelectedUrl(string id,string extensionData)
		{
			if (string.IsNullOrEmpty(id))
			{
				return string.Empty;
			}

			if (!string.IsNullOrEmpty(extensionData))
			{
				extensionData = extensionData.Replace("'", @"\'").Replace("\"", @"\""");
			}

			// Same escaping and object literal as GetActionUrl(id, extensionData), with 'true'
			// appended as the third argument. GetNodepathByTreeNodeItems uses this form for nodes
			// that carry extensionData.
			return string.Format("javascript:Utility.openDetailView('{0}',{{parameters:{{extensionData:'{1}'}},actionParameters:{{extensionData:'{1}'}}}},'true');",
						id, extensionData);
		}

		
		/// <summary>
		/// Actived with extension data
		/// </summary>
		/// <param name="id"></param>
		/// <param name="extensionData"></param>
        /// <param name="parendID"></param>
        /// <param name="sUrl"></param>
        /// <param name="sActionUrl"></param>
		/// <returns></returns>
		public static string GetActinSelectedUrl(string id, string parendID, string extensionData,
            string sUrl, string sActionUrl)
		{
            // Emptiness is checked on the two page URLs, not on id, so a null id still produces a
            // link. SettingViewParameter escapes the values for the script.
            if (string.IsNullOrEmpty(sUrl) || string.IsNullOrEmpty(sActionUrl))
            {
                return string.Empty;
            }

            // One array serves as both the page parameters and the action parameters, always with
            // action show.
            KeyValuePair<string, object>[] parameters =
                new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("action", "show"),
                    new KeyValuePair<string, object>("id", id),
                    new KeyValuePair<string, object>("parentID", parendID),
                    new KeyValuePair<string, object>("extensionData", extensionData)};

            // SettingViewParameter turns the URLs and parameters into the returned JavaScript
            // string.
            SettingViewParameter info = new SettingViewParameter(sUrl, sActionUrl, parameters, parameters);
            return info.ToJavaScript();
		}

        /// <summary>
        /// Takes the same inputs and builds the same parameters as GetActinSelectedUrl, but renders
        /// them through SettingViewFunctionParameter instead of SettingViewParameter.
        /// </summary>
        public static string GetActinJumpUrl(string id, string parendID, string extensionData,
            string sUrl, string sActionUrl)
        {
            if (string.IsNullOrEmpty(sUrl) || string.IsNullOrEmpty(sActionUrl))
            {
                return string.Empty;
            }

			KeyValuePair<string, object>[] parameters =
				new KeyValuePair<string, object>[] {
					new KeyValuePair<string, object>("action", "show"),
					new KeyValuePair<string, object>("id", id),
					new KeyValuePair<string, object>("parentID", parendID),
					new KeyValuePair<string, object>("extensionData", extensionData)};

			SettingViewParameter info = new SettingViewFunctionParameter(sUrl, sActionUrl, parameters, parameters);
			return info.ToJavaScript();
        }

        public static string GetOpenSettingViewUrl(string url, string actionUrl, string id)
        {
            // Uses show as the action.
            return GetOpenSettingViewUrl(url, actionUrl, id, "show");
        }

		public static string GetOpenSettingViewUrl(string url, string actionUrl, string id,string action)
		{
            // Only action and id are sent, identically to the page and the action URL; no quote
            // escaping happens here.
            KeyValuePair<string, object>[] parameters =
                new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("action", action),
                    new KeyValuePair<string, object>("id", id)};

            SettingViewParameter info = new SettingViewParameter(url, actionUrl, parameters, parameters);
            return info.ToJavaScript();
		}
        
		/// <summary>
		/// Lets the caller pass different parameter sets for the page and the action URL.
		/// </summary>
		public static string GetOpenSettingViewUrl(string url, string actionUrl
			, KeyValuePair<string, object>[] parameters, KeyValuePair<string, object>[] actionParameters)
		{

            SettingViewParameter info = new SettingViewParameter(url, actionUrl, parameters, actionParameters);

            return info.ToJavaScript();
        }

        /// <summary>
        /// ChangePerspectiveAndOpenDetailViewUrl
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="treeNodeID"></param>
        /// <param name="showDetailView"></param>
        /// <param name="isRefreshTree"></param>
        /// <param name="options"></param>
        /// <returns></returns>
		public static string GetChangePerspectiveAndOpenDetailViewUrl(string viewName, string treeNodeID, string showDetailView, string isRefreshTree, string options)
		{
			// Without a view name there is no link. A null treeNodeID becomes an empty string.
			if (string.IsNullOrEmpty(viewName))
			{
				return string.Empty;
			}

			treeNodeID = treeNodeID ?? string.Empty;
			// showDetailView and options are inserted unquoted as JavaScript expressions, so
			// callers pass ready-formed literals. When either is empty, it becomes the
			// two-character literal "" so the call keeps all five arguments.
			showDetailView = string.IsNullOrEmpty(showDetailView) ? "\"\"" : showDetailView;
			// Any text other than true in some letter case, including null, becomes false.
			isRefreshTree = (string.Compare(isRefreshTree, "true", StringComparison.CurrentCultureIgnoreCase) == 0) ? "true" : "false";
            options = !string.IsNullOrEmpty(options) ? options : "\"\"";

			string info = "javascript:changePerspectiveAndOpenDetailView(\"{0}\",\"{1}\",{2},{3},{4});";
			// Example: viewName Resource, node n1, empty showDetailView and options, and
			// isRefreshTree TRUE give
			// javascript:changePerspectiveAndOpenDetailView("Resource","n1","",true,"");.
			info = string.Format(info, viewName, treeNodeID, showDetailView, isRefreshTree, options);
			return info;
		}

		public static string GetOpenDetailViewUrl(string id, string options, string isSelect)
		{
			if (string.IsNullOrEmpty(id))
			{
				return string.Empty;
			}
			// options is inserted unquoted, with "" as the empty fallback, and isSelect is
			// normalized to true or false as in GetChangePerspectiveAndOpenDetailViewUrl. The id
			// is wrapped in double quotes, unlike the single quotes GetActionUrl uses.
			options = !string.IsNullOrEmpty(options) ? options : "\"\"";
			isSelect = (string.Compare(isSelect, "true", StringComparison.CurrentCultureIgnoreCase) == 0) ? "true" : "false";

			string info = "javascript:Utility.openDetailView(\"{0}\",{1},{2});";

			info = string.Format(info, id, options, isSelect);

			return info;
		}
		#endregion

		#region Exception

		/// <summary>
		/// System exception convert to SSC self exception.
		/// <para>Do not catch ThreadAbortException.</para>
		/// </summary>
		/// <param name="exception"></param>
		/// <returns>SSC exception.</returns>
		public static SSCException ConvertToClientException(Exception exception)
		{
			// Single-argument form: passes the text 0 as the code and returns the converted,
			// already logged exception.
			return ConvertToClientException(0.ToString(), exception);
		}
		
		/// <summary>
		/// System exception convert to SSC self exception.
		/// <para>Do not catch ThreadAbortException.</para>
		/// </summary>
		/// <param name="ErrorCode">the error code</param>
		/// <param name="exception"></param>
		/// <returns>SSC exception.</returns>
		public static SSCException ConvertToClientException(string ErrorCode,Exception exception)
		{
			// Conversion comes first, then WriteExceptionLog logs the converted summary.
			// GetSSCException has already logged the original exception, so each call writes
			// entries for both.
			SSCException sscException = GetSSCException(ErrorCode, exception);
			WriteExceptionLog(sscException);
			return sscException;
		}

		/// <summary>
		/// Write exception through log.This will make easier when customer error is happen.
		/// </summary>
		/// <param name="sscException"></param>
		private static void WriteExceptionLog(SSCException sscException)
		{
			// A null converted exception writes nothing.
			if (null != sscException)
			{
				// The summary line goes both to the shared DpmLog.Error log and to this class's
				// logger.
				string message = string.Format("ErrorMessage : {0}, ErrorCode : {1}, DetailCode : {2}, Hint : {3}."
					, sscException.Message, sscException.DpmErrorCode, sscException.DetailCode, sscException.Hint);
				DpmLog.Error.Error(message);
                logger.Error(message);
            }
		}

		/// <summary>
		/// Create SSC exception instance by system exception.
		/// <para>Do not catch ThreadAbortException.</para>
		/// </summary>
		/// <param name="ErrorCode">the error page code</param>
		/// <param name="exception"></param>
		/// <returns></returns>
		private static SSCException GetSSCException(string ErrorCode,Exception exception)
		{
			// A null exception is rejected with ArgumentNullException before anything is logged.
			if (exception == null)
			{
                throw new ArgumentNullException();
            }

			// Every input, whatever its type, is logged with its stack trace before any mapping
			// happens.
			logger.Error(exception.Message, exception);

			// ThreadAbortException is thrown again rather than converted, because Response.End, as
			// used in ExportCSVFile, raises it to end a request; converting it would turn a normal
			// end of response into an error message.
			if (exception is System.Threading.ThreadAbortException)
			{
                throw exception;
            }

			// An existing SSCException is returned as the same object, with only ErrorCode
			// overwritten for the current page and action.
			if (exception is SSCException)
			{
				//system exception convert to client custom exception
				SSCException sscException = exception as SSCException;
				sscException.ErrorCode = GetErrorCode();
                return sscException;
			}

			//⇒InternalOperationExceptionのErrorInfoを取得し、SSCエラー情報にセットする。
			if (exception is Caltetix.Dpm.InternalOperationException)
			{
				// When the service error carries ErrorInfo, its Message is replaced with the text
				// ErrorMessage.GetErrorMessage gives for its code. The codes and hint are then
				// copied onto a new SSCException that wraps the original. With no ErrorInfo, the
				// exception falls through to the later type checks.
				Caltetix.Dpm.Model.ErrorInfo ei = ((Caltetix.Dpm.InternalOperationException)exception).Error;

				if (ei != null)
				{
					string errorInfo = ErrorMessage.GetErrorMessage(ei.ErrorCode);
					ei.Message = errorInfo;

					return new SSCException(exception)
					{
						DpmErrorCode = ei.ErrorCode.ToString(),
						DetailCode = ei.DetailCode.ToString(),
						Hint = ei.Hint,
						ErrorCode = GetErrorCode()
					};
				}

			}

			//⇒DpmApplicationExceptionのErrorInfoを取得し、SSCエラー情報にセットする。
			if (exception is Caltetix.Dpm.OperationException)
			{
				// Same copy of codes and hint, but here the ErrorInfo message is left as it is.
				Caltetix.Dpm.Model.ErrorInfo ei = (exception as Caltetix.Dpm.OperationException).Error;
				if (ei != null)
				{
					return new SSCException(exception)
					{
						DpmErrorCode = ei.ErrorCode.ToString(),
						DetailCode = ei.DetailCode.ToString(),
						Hint = ei.Hint,
						ErrorCode = GetErrorCode()
					};                    
				}
			}

			//⇒WCFサービスは呼ぶため、「タイムアウト」を指定した「TimeoutException」が発生
			if (exception is System.TimeoutException)
			{
				// A timeout becomes an SSCException built without arguments, carrying only the
				// error code.
				return new SSCException()
				{
					ErrorCode = GetErrorCode()
				};
			}


			//⇒WCFサービスは呼ぶため、「Argumentエラー」を指定した「ArgumentException」が発生
			if (exception is FaultException<ArgumentException>)
			{
				// Argument faults returned by the service are wrapped directly.
				return new SSCException(exception as FaultException<ArgumentException>)
				{
					ErrorCode = GetErrorCode()
				};
			}

			//⇒WCFサービスは呼ぶため、アクセスできない場合
			// ⇒SSC.0101=システムにアクセスする権限がありません。
			if (exception is CommunicationException)
			{
				// Any other communication failure is replaced by the configured communication
				// message. FaultException derives from CommunicationException, so the
				// FaultException<ArgumentException> check must stay above this one.
				return new SSCException(new SSCException(Resources.Messages.Msg_Error_Communication))
				{
					ErrorCode = GetErrorCode()
				};
			}

			//⇒パラメータの入力項目に<を使用した場合
			// ⇒SSC.0102=サポートしていない文字があった為、操作できません。入力を見直してください。
			if (exception is System.Web.HttpRequestValidationException)
			{
				// Request validation failures keep their own message text.
				// HttpRequestValidationException derives from HttpException, so this check must
				// come before the HttpException one, even though both currently give the same
				// result.
				return new SSCException(new SSCException(exception.Message))
				{
					ErrorCode = GetErrorCode()
				};
			}

			// ⇒HttpException
			if (exception is System.Web.HttpException)
			{
				return new SSCException(new SSCException(exception.Message))
				{
					ErrorCode = GetErrorCode()
				};
			}

			// BelveDorException is the one mapped case that leaves ErrorCode unset and does not wrap
			// the original exception.
			if (exception is BelveDorException)
			{
				return new SSCException(exception.Message);

			}

			//⇒上記以外の場合
			// ⇒SSC.0103=予期せぬエラーが発生しました。
			return new SSCException(new SSCException(Resources.Messages.Msg_Error_Internal, exception))
			{
				ErrorCode = GetErrorCode()
			};

        }


        /// <summary>
        /// Comment a new application error code.
        /// </summary>
        /// <returns>new application error code.</returns>
        /// <returns>画面Code＋“_Action_”＋操作Code</returns> 
        public static string GetErrorCode()
        {
			// Example: on WH/WHJA0010.aspx with action=save in the request, the code is
			// WH_WHJA0010_Action_save. With no action parameter, it ends in _Action_.
			string pageCode = GetCurrentPageName();
			return string.Format("{0}_Action_{1}", pageCode, GetCurrentActionCode());
        }

        #region UrlBasedError

        /// <summary>
        /// Get Page name by currently relative file path.
        /// For example: <para>
        /// currently URL：http://localhost:5003/SSC/WH/WHJA0010.aspx</para>
        /// the return value is WH_WHJA0010
        /// </summary>
        /// <returns>return pageName in Relative File Path.</returns>
		public static string GetCurrentPageName()
		{
			// CurrentExecutionFilePath is turned into an app-relative path starting with ~, so
			// after splitting on / the element at index 1 is the first folder below the
			// application root.
			string relativeFilePath = VirtualPathUtility.ToAppRelative(HttpContext.Current.Request.CurrentExecutionFilePath);
			if (string.IsNullOrEmpty(relativeFilePath))
			{
				logger.WarnFormat("{0} :: GetCurrentPageName, invalid relativeFilePath : {1}.", pageName, "null");
				return string.Empty;
			}

			// Only the first folder and the file name are kept: ~/WH/WHJA0010.aspx gives
			// WH_WHJA0010, and ~/A/B/Page.aspx gives A_Page. For a file directly under the root,
			// index 1 is the file itself, so ~/Top.aspx gives Top.aspx_Top.
			string[] pathArray = relativeFilePath.Split('/');
			if ((pathArray != null) && (pathArray.Length >= 2))
			{
				string parentDir = pathArray[1];
				string fileName = pathArray[pathArray.Length - 1];

				string Seg = "Action.aspx";
				string CutEnd = ".aspx";
				// The Action.aspx suffix is tested first so that a page and its action handler
				// share one name: WHJA0010Action.aspx and WHJA0010.aspx both become WHJA0010.
				// Files with neither suffix keep their full name.
				if (fileName.EndsWith(Seg))
				{
					fileName = fileName.Remove(fileName.LastIndexOf(Seg));
				}
				else if (fileName.EndsWith(CutEnd))
				{
					fileName = fileName.Remove(fileName.LastIndexOf(CutEnd));
				}


				return string.Format("{0}_{1}", parentDir, fileName);
			}
			else
			{
				logger.WarnFormat("{0} :: GetCurrentPageName, invalid relativeFilePath : {1}.", pageName, relativeFilePath ?? "null");
				return string.Empty;
			}
		}

		/// <summary>
		/// Get “action” parameter from current URL, or null.
		/// </summary>
		/// <returns>操作Code</returns> 
		public static string GetCurrentActionCode()
        {
            // Reads action from the merged request collections (query string, form, cookies,
            // server variables) and returns null when it is absent.
            return HttpContext.Current.Request["action"];
        }

        #endregion UrlBasedError

		#endregion Exception

		#region Export
		/// <summary>
		/// Export csv file to client.
		/// </summary>
		/// <param name="strFileName">File name.</param>
		/// <param name="strFileContent">File content.</param>
		public static void ExportCSVFile(string strFileName, string strFileContent)
		{
			// The whole content is encoded as UTF-8 in memory before anything is written.
			byte[] bFileContent = Encoding.UTF8.GetBytes(strFileContent);
            HttpContext.Current.Response.ContentType = "application/x-download";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + strFileName);
            // Content-Length counts the three bytes written ahead of the content, hence the + 3.
            HttpContext.Current.Response.AppendHeader("Content-Length", (bFileContent.Length + 3).ToString());
            HttpContext.Current.Response.ContentEncoding = Encoding.UTF8;
            // These three bytes go out before the content and are included in the Content-Length
            // above.
            HttpContext.Current.Response.BinaryWrite(new byte[] { 0xEF, 0xBB, 0xBF });
            HttpContext.Current.Response.BinaryWrite(bFileContent);
            // Response.End flushes the response and ends the request by raising
            // ThreadAbortException, so no code after this call runs. GetSSCException rethrows that
            // exception rather than converting it.
            HttpContext.Current.Response.End();
		}

		#endregion

		#region Services Of Request

		/// <summary>
		/// Create DisplayCount ComboBox.
		/// </summary>
		/// <param name="menuId">select id</param>
		/// <returns>A SSCMenu instance</returns>
		public static SSCMenu CreateDisplayCountCombBox(string menuId)
		{
			// No explicit default, so the first entry of the user's list is preselected.
			return CreateDisplayCountCombBox(menuId, null);
			
		}
		/// <summary>
		/// Create DisplayCount ComboBox.
		/// </summary>
		/// <param name="menuId">select id</param>
		/// <param name="defaultValue">default selected value</param>
		/// <returns>A SSCMenu instance</returns>
		public static SSCMenu CreateDisplayCountCombBox(string menuId, int? defaultValue)
		{
			SSCMenu DisplayCountCombBox = null;
			
			//get display counts.
			int[] displayCounts = GetDisplayCounts();
			// The default comes from the unsorted list, so it is the user's first-listed size, not
			// the smallest. With 50, 20, 100, the box offers 20, 50, 100 with 50 selected.
			if (!defaultValue.HasValue && displayCounts.Length > 0)
			{
				defaultValue = displayCounts[0];
			}
			//sort display counts, from min to max.
			int[] sortedDisplayCounts = new int[displayCounts.Length];
			// Sorting a copy keeps the session-cached array in its original order, which
			// GetDefaultDisplayCount relies on.
			Array.Copy(displayCounts, sortedDisplayCounts, sortedDisplayCounts.Length);
			Array.Sort(sortedDisplayCounts);

			//create DisplayCountCombBox.
			if (defaultValue.HasValue)
			{
				DisplayCountCombBox = CommonUtility.CreateDisplayCountCombBox(menuId, sortedDisplayCounts, defaultValue.Value);
			}
			else
			{
				// Reached only when the list is empty and no default was given.
				DisplayCountCombBox = CommonUtility.CreateDisplayCountCombBox(menuId, sortedDisplayCounts);
			}
			return DisplayCountCombBox;
		}

		/// <summary>
		/// Get the default string of DisplayCounts from resource.
		/// </summary>
		/// <returns>The default string value of DisplayCounts to resource.</returns>
		private static string GetDefaultDisplayCountsStr()
		{
			// get display counts.
			string displayCountsStr = CustomConfigManager.Instance.GetStringValue("Common",
									"Paging.size.Default",
									"20, 50, 100");
			// The value is read from the Common section under Paging.size.Default; the third
			// argument carries the literal list 20, 50, 100.
			return displayCountsStr;
		}

		/// <summary>
		/// Get display counts.
		/// </summary>
		/// <returns>display counts.</returns>
		public static int[] GetDisplayCounts()
		{
			//display counts.
			int[] displayCounts = null;
			// The session cache comes first. Once parsed, the array is stored under
			// TableDisplayCounts and reused for the rest of the session, so later profile changes
			// are not seen until that entry is replaced or the session ends.
			if (HttpContext.Current != null
				&& HttpContext.Current.Session != null
				&& HttpContext.Current.Session["TableDisplayCounts"] != null
				&& HttpContext.Current.Session["TableDisplayCounts"] is int[])
			{
				displayCounts = HttpContext.Current.Session["TableDisplayCounts"] as int[];
			}
			else
			{
				// get display counts.
				string displayCountsStr = string.Empty;
				// Any failure while reading the profile is logged and replaced by the configured
				// default string.
				try
				{
					ProfileCommon ps = new ProfileCommon();
					ps = ps.GetProfile(LogOnManager.UserName);
					displayCountsStr = ps.DisplayCounts;
				}
				catch
				{
					logger.ErrorFormat("{0} :: GetDisplayCounts, failed to get display counts form Profile.", pageName);
					displayCountsStr = GetDefaultDisplayCountsStr();
				}

				// convert string to int[].
				displayCounts = ConvertDisplayCountsStrToIntArray(displayCountsStr);

				//save display counts to session
				if (HttpContext.Current != null && HttpContext.Current.Session != null)
				{
					// Without an HTTP context or session, the parsed array is returned uncached
					// and recomputed on every call.
					HttpContext.Current.Session["TableDisplayCounts"] = displayCounts;
				}
			}
			return displayCounts;
		}

		/// <summary>
		/// Convert DisplayCountsStr to int[]
		/// </summary>
		/// <param name="displayCountsStr"></param>
		/// <returns></returns>
		public static int[] ConvertDisplayCountsStrToIntArray(string displayCountsStr)
		{
			
			// Null is treated as empty text, which fails validation and so takes the configured
			// default.
			if (displayCountsStr == null)
			{
				displayCountsStr = string.Empty;
			}
			// Accepts a comma-separated list of whole numbers from 1 to 9999. Each number may be
			// zero-padded and surrounded by ordinary or ideographic (full-width) spaces, with no
			// empty items and no trailing comma. "20, 050,100" matches; "0", "20,,50", "20;50" and
			// "10000" do not.
			Regex regex = new Regex(@"^((\s|　)*0*(([1-9]\d{3})|([1-9]\d{2})|([1-9]\d)|([1-9]))(\s|　)*,)*(\s|　)*0*(([1-9]\d{3})|([1-9]\d{2})|([1-9]\d)|([1-9]))(\s|　)*$");
			if (!regex.IsMatch(displayCountsStr))
			{
				logger.ErrorFormat("{0} :: ConvertDisplayCountsStrToIntArray, invalid display counts string : {1}.", pageName, displayCountsStr);
				// Anything that fails validation is replaced wholesale by the configured default;
				// a single bad item discards the entire list.
				displayCountsStr = GetDefaultDisplayCountsStr();
			}
			
			string[] displayCountStrArray = CommonUtility.StringSplit(displayCountsStr);
			List<int> displayCountArrayList = new List<int>();

			// Duplicates are dropped, keeping the first occurrence and the input order: pieces 50,
			// 20, 050 give 50, 20.
			for (int i = 0; i < displayCountStrArray.Length; i++)
			{
				int intDisplayCount = int.Parse(displayCountStrArray[i].Trim());
				if (!displayCountArrayList.Contains(intDisplayCount))
				{
					displayCountArrayList.Add(intDisplayCount);
				}
			}

			return displayCountArrayList.ToArray();
		}

		/// <summary>
		/// Get the default DisplayCount.
		/// </summary>
		/// <returns>default DisplayCount.</returns>
		public static int GetDefaultDisplayCount()
		{
			// Returns the user's first-listed size, not the smallest; 20 only when the list is
			// empty.
			int[] displayCounts = GetDisplayCounts();
			if (displayCounts.Length > 0)
			{
				return displayCounts[0];
			}
			else
			{
				return 20;
			}
		}

		/// <summary>
		/// Get the groups count.
		/// </summary>
		/// <returns>groups count.</returns>
		public static int GetGroupCount()
		{
			// Calls the per-session management API, found by session id, on every call and returns
			// only the number of group names.
			GroupAndScenarioNames groupAndScenarioNames = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetAllGroupAndScenarioNames();
			return groupAndScenarioNames.GroupNames.Length;
		}

		public static GuardParameter GetGuardParameter()
		{
			// Fetched fresh from the per-session API on each call, with no caching.
			return DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).DpmSetting.GuardParameter;

		}

		/// <summary>
		/// Get trial period from Session
		/// </summary>
		/// <returns></returns>
		public static int GetTrialPeriod()
		{
			// The initial value never reaches the caller: either the cached session value parses,
			// or UpdateTrialPeriodInSession replaces it.
			int trialPeriod = -2;

			bool needUpdate = true;
			// The cached value is read through ToString and int.TryParse, so any stored value that
			// does not parse as an integer triggers a fresh check.
			if (HttpContext.Current.Session["Manager_TrialPeriod"] != null)
			{
				if (int.TryParse(HttpContext.Current.Session["Manager_TrialPeriod"].ToString(), out trialPeriod))
				{
					needUpdate = false;
				}
			}

			if (needUpdate)
			{
				trialPeriod = UpdateTrialPeriodInSession();
			}

			return trialPeriod;
		}


		/// <summary>
		/// Update trial period and save it to Seesion.
		/// </summary>
		/// <returns>trial period</returns>
		public static int UpdateTrialPeriodInSession()
		{
			// Queries the server every time and overwrites the cached session value; calling this
			// directly refreshes what GetTrialPeriod returns.
			int trialPeriod = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).CheckTrial();

			HttpContext.Current.Session["Manager_TrialPeriod"] = trialPeriod;

			return trialPeriod;
		}

		/// <summary>
		/// Picks the largest binary unit (1024 per step) that the size reaches and shows the scaled
		/// value with the culture's default two decimals, followed by the exact byte count. Under
		/// an en-US culture, 1536 gives 1.50KB(1536 B) and 1073741824 gives 1.00GB(1073741824 B).
		/// Anything below 1024 gives plain text such as 512 B.
		/// </summary>
		public static string ConvertDiskSize(ulong size)
		{
			// G is built in two steps: 1024 cubed fits in int, and the fourth factor is applied in
			// ulong, giving 1024^4 bytes as the TB threshold. The PB and EB thresholds multiply it
			// further in ulong, and since the largest ulong is just under 16 EB, every input maps
			// to a unit.
			ulong G = 1024 * 1024 * 1024;
			G = G * 1024;

			double newsize = 0;
			string sizelevel = string.Empty;

			if (size >= G * 1024 * 1024)
			{
				newsize = (double)size / (double)(G * 1024 * 1024);
				sizelevel = "EB";
			}
			else if (size >= (G * 1024))
			{
				newsize = (double)size / (double)(G * 1024);
				sizelevel = "PB";
			}
			else if (size >= G)
			{
				newsize = (double)size / (double)(G);
				sizelevel = "TB";
			}
			else if (size >= (1024 * 1024 * 1024))
			{
				newsize = size / (double)(1024 * 1024 * 1024);
				sizelevel = "GB";
			}
			else if (size >= (1024 * 1024))
			{
				newsize = size / (double)(1024 * 1024);
				sizelevel = "MB";
			}
			else if (size >= 1024)
			{
				newsize = size / (double)1024;
				sizelevel = "KB";
			}
            // An empty unit means no threshold was reached, that is, fewer than 1024 bytes; 0
            // returns 0 B.
            if (string.IsNullOrEmpty(sizelevel))
            {
                return size.ToString() + " B";
            }
            else
            {
                return newsize.ToString("n") + sizelevel + "(" + size.ToString() + " B)";
            }
		}

		public static string ConvertDiskSizeWithoutDetail(ulong size)
		{
			// Drops the parenthesised byte count by cutting at the first '(': 1.50KB(1536 B)
			// becomes 1.50KB, while 512 B has no '(' and is returned whole.
			string sDispSize = ConvertDiskSize(size);

			string[] array = sDispSize.Split(new char[] { '(' });

			return array[0];
		}

        /// <summary>
        /// Uses Encoding.Default, the server's ANSI code page, so characters outside that code page
        /// are not preserved. GetStringByBase64Code must decode with the same encoding for the text
        /// to round-trip.
        /// </summary>
        public static string ConvertToBase64String(string resourceId)
        {
            if (string.IsNullOrEmpty(resourceId))
            {
                return string.Empty;
            }

            byte[] stringSrc = Encoding.Default.GetBytes(resourceId);
            return Convert.ToBase64String(stringSrc);
        }

        /// <summary>
        /// Inverse of ConvertToBase64String. Null or empty input returns an empty string, and text
        /// that is not valid Base64 makes FromBase64String throw FormatException.
        /// </summary>
        public static string GetStringByBase64Code(string resourceIdBase64)
        {
            if (string.IsNullOrEmpty(resourceIdBase64))
            {
                return string.Empty;
            }
            byte[] buff = System.Convert.FromBase64String(resourceIdBase64);
            return Encoding.Default.GetString(buff);
        }


        #region DetailView_TableViewHandler

        /// <summary>
        /// Stores the delegate and its parameters as two detail-view session entries named
        /// key_Delegate and key_Parameters; GetTableViewDelegate and GetTableViewParameters read
        /// them back with the same key.
        /// </summary>
        public static void SaveTableViewHandler(string key, Delegate tabelViewDelegate, object parameters)
        {
            SaveDetailViewDataToSession(string.Format("{0}_Delegate", key), tabelViewDelegate);
            SaveDetailViewDataToSession(string.Format("{0}_Parameters", key), parameters);
        }

		/// <summary>
		/// Returns null when nothing was saved under the key or the stored object is not a
		/// Delegate.
		/// </summary>
		public static Delegate GetTableViewDelegate(string key)
		{
			return GetDetailViewDataFromSession(string.Format("{0}_Delegate", key)) as Delegate;
		}

        public static object GetTableViewParameters(string key)
        {
            return GetDetailViewDataFromSession(string.Format("{0}_Parameters", key));
        }
        #endregion DetailView_TableViewHandler

        #endregion

        #region SSCTable Sort

		/// <summary>
		/// Combines a column's sort key and direction into one signed number, with the sign
		/// carrying the direction. With sortKeys {3, 5}, column 1 gives -5 descending and 5
		/// ascending. A missing key array or an out-of-range column is logged and yields 0.
		/// </summary>
		public static int GetCurrentColumnSortKey(int[] sortKeys, int sortColumn, bool isAsc)
		{
			if (sortKeys == null || sortKeys.Length <= 0 || sortColumn < 0 || sortColumn >= sortKeys.Length)
			{
				logger.ErrorFormat("{0} :: GetCurrentColumnSortKey, invaild sortKeys.", pageName);
				return 0;
			}

			return sortKeys[sortColumn] * (isAsc ? 1 : -1);
		}

		/// <summary>
		/// One-based number of the first row on a page: maxRows 20 on page 3 gives 41. A
		/// non-positive page size or a page below 1 gives 1.
		/// </summary>
		public static int GetBeginNumber(int maxRows, int currentPage)
		{
			if (maxRows <= 0 || currentPage < 1)
			{
                return 1;
            }

			return (currentPage - 1) * maxRows + 1;
		}


		/// <summary>
		/// Get request parameter with NULL check.
		/// </summary>
		/// <param name="request"></param>
		/// <param name="strParamName"></param>
		/// <param name="pageName"></param>
		/// <returns></returns>
		public static string GetParameterWithNULLCheck(HttpRequest request, string strParamName, string pageName)
		{
			// Reads the merged request collections. A null or empty value is logged and thrown as
			// InternalOperationException.ArgumentError, so a returned value is never empty. The
			// pageName parameter hides the static field, so the log prefix is the caller's page
			// name.
			string strRequestValue = request[strParamName];
			if (string.IsNullOrEmpty(strRequestValue))
			{
				logger.WarnFormat("{0} :: GetParameterWithNULLCheck, Request[\"{1}\"] is null or empty.", pageName, strParamName ?? "null");
				throw InternalOperationException.ArgumentError;
			}

			return strRequestValue;
		}
		#endregion

		#region NodepathSession

		/// <summary>
		/// Save the nodepathMenu into session
		/// </summary>
		/// <param name="nodepathMenu">nodepath menu which to save.</param>
		public static void SaveNodePathToSession(SSCMenu nodepathMenu)
		{
			// Does nothing outside a request or when session state is unavailable, so the
			// breadcrumb builders above still run without a session.
			if (HttpContext.Current != null
				&& HttpContext.Current.Session != null)
			{
				HttpContext.Current.Session["NodePath"] = nodepathMenu;
			}
		}

		/// <summary>
		/// Delete nodepath bubble from session.
		/// </summary>
		public static void DeleteNodePathFromSession()
		{
			if (HttpContext.Current != null
				&& HttpContext.Current.Session != null)
			{
				// Stores null under NodePath, which has the same effect as saving a null menu.
				HttpContext.Current.Session["NodePath"] = null;
			}
		}

		/// <summary>
		/// Get the display name of  ServerPack.
		/// </summary>
		/// <param name="sp"></param>
		/// <returns></returns>
		public static string GetSPDisplayName(string sp)
		{
			// Unknown, null or empty codes give an empty string. Lookup is exact: W2K8R2-SP1 gives
			// Windows 2008 R2 SP 1, while w2k8r2-sp1 gives an empty string.
			string displayName = string.Empty;
			if (!string.IsNullOrEmpty(sp)
				&& ServerPackNames.ContainsKey(sp))
			{
				displayName = ServerPackNames[sp];
			}

			return displayName;
		}
		#endregion
    }
}
