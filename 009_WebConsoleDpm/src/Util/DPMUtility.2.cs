using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using Resources;

using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Perspective;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// DPMView功能集合
    /// </summary>
    public class DPMUtility : CommonUtility
    {
        /// <summary>
        /// 记录日志到log4net
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// 本页面名
        /// </summary>
        private static readonly string pageName = typeof(DPMUtility).Name;

        #region Status表示文字列

        private static readonly Dictionary<string, string> ServerPackNames = new Dictionary<string, string>
        {
            {"WNT-SP3", "Windows NT 4.0 SP 3"},
            {"WNT-SP4", "Windows NT 4.0 SP 4"},
            {"WNT-SP5", "Windows NT 4.0 SP 5"},
            {"WNT-SP6", "Windows NT 4.0 SP 6"},
            {"WNT-SP6a", "Windows NT 4.0 SP 6a"},
            {"W2K-SP0", "Windows 2000 SP None"},
            {"W2K-SP1", "Windows 2000 SP 1"},
            {"W2K-SP2", "Windows 2000 SP 2"},
            {"W2K-SP3", "Windows 2000 SP 3"},
            {"W2K-SP4", "Windows 2000 SP 4"},
            {"W2K-SP5", "Windows 2000 SP 5"},
            {"WXP-SP0", "Windows XP SP None"},
            {"WXP-SP1", "Windows XP SP 1"},
            {"WXP-SP2", "Windows XP SP 2"},
            {"WXP-SP3", "Windows XP SP 3"},
            {"WXP-SP4", "Windows XP SP 4"},
            {"WXP-SP5", "Windows XP SP 5"},
            {"WXP-SP6", "Windows XP SP 6"},
            {"W2K3-SP0", "Windows 2003 SP None"},
            {"W2K3-SP1", "Windows 2003 SP 1"},
            {"W2K3-SP2", "Windows 2003 SP 2"},
            {"W2K3-SP3", "Windows 2003 SP 3"},
            {"W2K3-SP4", "Windows 2003 SP 4"},
            {"W2K3-SP5", "Windows 2003 SP 5"},
            {"W2K3-SP6", "Windows 2003 SP 6"},
            {"W2K3-X64-SP0", "Windows 2003 x64 SP None"},
            {"W2K3-X64-SP1", "Windows 2003 x64 SP 1"},
            {"W2K3-X64-SP2", "Windows 2003 x64 SP 2"},
            {"W2K3-X64-SP3", "Windows 2003 x64 SP 3"},
            {"W2K3-X64-SP4", "Windows 2003 x64 SP 4"},
            {"W2K3-X64-SP5", "Windows 2003 x64 SP 5"},
            {"W2K3-X64-SP6", "Windows 2003 x64 SP 6"},
            {"W2K8-SP0", "Windows 2008 SP None"},
            {"W2K8-SP1", "Windows 2008 SP 1"},
            {"W2K8-SP2", "Windows 2008 SP 2"},
            {"W2K8-SP3", "Windows 2008 SP 3"},
            {"W2K8-SP4", "Windows 2008 SP 4"},
            {"W2K8-SP5", "Windows 2008 SP 5"},
            {"W2K8-SP6", "Windows 2008 SP 6"},
            {"W2K8-X64-SP0", "Windows 2008 x64 SP None"},
            {"W2K8-X64-SP1", "Windows 2008 x64 SP 1"},
            {"W2K8-X64-SP2", "Windows 2008 x64 SP 2"},
            {"W2K8-X64-SP3", "Windows 2008 x64 SP 3"},
            {"W2K8-X64-SP4", "Windows 2008 x64 SP 4"},
            {"W2K8-X64-SP5", "Windows 2008 x64 SP 5"},
            {"W2K8-X64-SP6", "Windows 2008 x64 SP 6"},
            {"WVista-SP0", "Windows Vista SP None"},
            {"WVista-SP1", "Windows Vista SP 1"},
            {"WVista-SP2", "Windows Vista SP 2"},
            {"WVista-SP3", "Windows Vista SP 3"},
            {"WVista-SP4", "Windows Vista SP 4"},
            {"WVista-SP5", "Windows Vista SP 5"},
            {"WVista-SP6", "Windows Vista SP 6"},
            {"W2K8R2-SP0", "Windows 2008 R2 SP None"},
            {"W2K8R2-SP1", "Windows 2008 R2 SP 1"},
            {"W2K8R2-SP2", "Windows 2008 R2 SP 2"},
            {"W2K8R2-SP3", "Windows 2008 R2 SP 3"},
            {"W2K8R2-SP4", "Windows 2008 R2 SP 4"},
            {"W2K8R2-SP5", "Windows 2008 R2 SP 5"},
            {"W2K8R2-SP6", "Windows 2008 R2 SP 6"},
            {"W7-SP0", "Windows 7 SP None"},
            {"W7-SP1", "Windows 7 SP 1"},
            {"W7-SP2", "Windows 7 SP 2"},
            {"W7-SP3", "Windows 7 SP 3"},
            {"W7-SP4", "Windows 7 SP 4"},
            {"W7-SP5", "Windows 7 SP 5"},
            {"W7-SP6", "Windows 7 SP 6"}
        };

        #endregion

        /// <summary>
        /// Dump HTTP Request
        /// </summary>
        /// <param name="request">HTTP Request</param>
        /// <param name="log">Logger</param>
        public static void DumpHttpReuest(HttpRequest request, ILog log)
        {
            // Returning early avoids building the dump when debug logging is off.
            if (!log.IsDebugEnabled)
            {
                return;
            }

            log.Debug(HttpReuestDump(request));
        }

        /// <summary>
        /// Dump HTTP Request
        /// </summary>
        /// <param name="request">HTTP Request</param>
        /// <returns>HTTP request dump</returns>
        private static string HttpReuestDump(HttpRequest request)
        {
            StringBuilder requestDump = new StringBuilder();

            requestDump.AppendFormat("REMOTE_ADDR:{0};REMOTE_USER:{1}",
                request.Params["REMOTE_ADDR"],
                request.Params["REMOTE_USER"]).AppendLine();

            string[] names = request.QueryString.AllKeys;
            if (names.Length > 0)
            {
                foreach (string name in names)
                {
                    requestDump.AppendFormat("<QueryString>{0}:{1}", name, MaskSecretValue(name, request.Params[name])).AppendLine();
                }
            }

            names = request.Form.AllKeys;
            if (names.Length > 0)
            {
                foreach (string name in names)
                {
                    requestDump.AppendFormat("<Form>{0}:{1}", name, MaskSecretValue(name, request.Params[name])).AppendLine();
                }
            }

            names = request.Cookies.AllKeys;
            if (names.Length > 0)
            {
                foreach (string name in names)
                {
                    // Cookie values are always masked. Only cookie names are written to the log.
                    requestDump.AppendFormat("<Cookie>{0}:{1}", name, "******").AppendLine();
                }
            }

            return requestDump.ToString();
        }

        /// <summary>
        /// 隐藏密码类参数的值
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns>可记录的值</returns>
        private static string MaskSecretValue(string name, string value)
        {
            // Any parameter whose name contains "pass" in any letter case is masked, for example
            // "Password" or "passphrase".
            if (name != null && name.IndexOf("pass", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "******";
            }
            return value;
        }

        /// <summary>
        /// 生成JSON用SSCTableView对象
        /// </summary>
        /// <param name="model">SSC用表格</param>
        /// <param name="maxRow">最大显示行数</param>
        /// <returns>SSC用表格</returns>
        public static SSCTableView CreateSSCTableView(SSCTableModel model, int maxRow)
        {
            return CreateSSCTableView(model, maxRow, 1);
        }

        /// <summary>
        /// 生成JSON用SSCTableView对象
        /// </summary>
        /// <param name="model">SSC用表格</param>
        /// <param name="maxRow">最大显示行数</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>SSC用表格</returns>
        public static SSCTableView CreateSSCTableView(SSCTableModel model, int maxRow, int currentPage)
        {
            if (model == null)
            {
                return null;
            }
            SSCTableView result = new SSCTableView();
            // A page size of zero or below falls back to the first configured count, and a page of
            // zero or below becomes 1.
            maxRow = maxRow <= 0 ? GetDefaultDisplayCount() : maxRow;
            currentPage = currentPage <= 0 ? 1 : currentPage;
            result.currentPage = currentPage;
            result.maxRows = maxRow;
            result.tableModel = model;
            // Only QuerySql models are paged here. Other model types are passed through with the
            // rows they already hold.
            if (result.tableModel.TableModelType == TableModelType.QuerySql)
            {
                result.tableModel.ChangePage(currentPage, maxRow);
            }
            return result;
        }

        /// <summary>
        /// 生成JSON用SSCTableView对象
        /// </summary>
        /// <param name="model">SSC用表格</param>
        /// <param name="maxRow">最大显示行数</param>
        /// <param name="totalRows">总行数</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>SSC用表格</returns>
        public static SSCTableView CreateSSCTableView(SSCTableModel model, int maxRow, int totalRows, int currentPage)
        {
            if (model == null)
            {
                return null;
            }
            SSCTableView result = new SSCTableView();
            maxRow = maxRow <= 0 ? GetDefaultDisplayCount() : maxRow;
            // This overload does not call ChangePage. It records the caller's total, with
            // negatives clamped to 0, and leaves the model's rows as given.
            totalRows = totalRows < 0 ? 0 : totalRows;
            currentPage = currentPage <= 0 ? 1 : currentPage;
            model.TotalRowCount = totalRows;
            result.currentPage = currentPage;
            result.maxRows = maxRow;
            result.tableModel = model;
            return result;
        }

        /// <summary>
        /// 获取Table中显示的行数
        /// </summary>
        /// <param name="requestValue">request中的value</param>
        /// <returns>LogTable中的行数</returns>
        public static int GetTableDisplayCount(string requestValue)
        {
            int result = 0;
            // Text that is not an integer, zero or negative falls back to the first configured
            // page size.
            if (!int.TryParse(requestValue, out result) || result <= 0)
            {
                result = GetDefaultDisplayCount();
            }
            return result;
        }

        /// <summary>
        /// 获取DetailView的当前视图类型
        /// </summary>
        /// <returns>视图类型</returns>
        public static object GetViewTypeByCurrentPerspective()
        {
            object result = null;

            IPerspectiveManager perManager = HttpContext.Current.Session["PerspectiveManager"] as IPerspectiveManager;
            if (perManager == null)
            {
                logger.ErrorFormat("{0} :: GetViewTypeByCurrentPerspective, Session[\"PerspectiveManager\"] is not an IPerspectiveManager.", pageName);
                // A missing perspective manager, or one with no current perspective, throws. A
                // perspective name not listed below returns null.
                throw InternalOperationException.ResultCanotBeNull;
            }

            IPerspective currentPerspective = perManager.CurrentPerspective;
            if (currentPerspective == null)
            {
                logger.ErrorFormat("{0} :: GetViewTypeByCurrentPerspective, perspectiveManager.CurrentPerspective is null.", pageName);
                throw InternalOperationException.ResultCanotBeNull;
            }

            // Perspective names are matched exactly and case-sensitively.
            switch (currentPerspective.Name)
            {
                case "Resource":
                    result = ViewType.ResourceView;
                    break;

                case "Monitor":
                    result = ViewType.MonitorView;
                    break;

                case "Management":
                    result = ViewType.ManagementView;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 创建KeyValue格式DetailView行对象
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Text Value</param>
        /// <returns>KetValue格式DetailView行</returns>
        public static SSCTableRow CreateKeyValueTableRow(string key, string value)
        {
            List<SSCTableCell> cells = new List<SSCTableCell>();
            SSCTableCell keyTableCell = SSCTableCell.CreateTextCell(key);
            keyTableCell.width = "50%";
            cells.Add(keyTableCell);
            SSCTableCell valueTableCell = SSCTableCell.CreateTextCell(value);
            valueTableCell.width = "50%";
            cells.Add(valueTableCell);
            SSCTableRow row = CreateSSCTableRow(cells);
            return row;
        }
        /// <summary>
        /// 创建横跨列的DetailView行对象
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="colSpan">横跨列数</param>
        /// <returns>横跨列的DetailView行</returns>
        public static SSCTableRow CreateColSpanTableRow(string key, int colSpan)
        {
            List<SSCTableCell> cells = new List<SSCTableCell>();
            SSCTableCell tableCell = SSCTableCell.CreateTextCell(key);
            tableCell.width = "100%";
            // colSpan is carried as a string, for example "3". The caption style and SubTitle type
            // mark the row as a section heading.
            tableCell.colSpan = colSpan.ToString();
            tableCell.css = "caption";
            cells.Add(tableCell);
            SSCTableRow row = CreateSSCTableRow(cells);
            row.rowType = SSCTableRowType.SubTitle;
            return row;
        }

        /// <summary>
        /// 创建带图像的KeyValue格式DetailView行对象
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Text Value</param>
        /// <param name="img">图像路径</param>
        /// <returns>KetValue格式DetailView行</returns>
        public static SSCTableRow CreateKeyValueImgTableRow(string key, string value, string img)
        {
            List<SSCTableCell> cells = new List<SSCTableCell>();
            SSCTableCell keyTableCell = SSCTableCell.CreateTextCell(key);
            keyTableCell.width = "50%";
            cells.Add(keyTableCell);
            SSCTableCell valueTableCell = SSCTableCell.CreateImageTextCell(value, img, value);
            valueTableCell.width = "50%";
            cells.Add(valueTableCell);
            SSCTableRow row = CreateSSCTableRow(cells);
            return row;
        }

        /// <summary>
        /// 创建KeyLinkValue格式DetailView行对象
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="href">Href</param>
        /// <param name="value">Text Value</param>
        /// <returns>KeyLinkValue格式DetailView行</returns>
        public static SSCTableRow CreateLinkTableRow(string key, string href, string value)
        {
            List<SSCTableCell> cells = new List<SSCTableCell>();
            SSCTableCell keyTableCell = SSCTableCell.CreateLinkCell(key, href);
            keyTableCell.width = "50%";
            cells.Add(keyTableCell);
            SSCTableCell valueTableCell = SSCTableCell.CreateTextCell(value);
            valueTableCell.width = "50%";
            cells.Add(valueTableCell);
            SSCTableRow row = CreateSSCTableRow(cells);
            return row;
        }

        /// <summary>
        /// 创建KeyValueLink格式DetailView行对象
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="href">Href</param>
        /// <param name="value">Text Value</param>
        /// <returns>KeyValueLink格式DetailView行</returns>
        public static SSCTableRow CreateValueLinkTableRow(string key, string href, string value)
        {
            List<SSCTableCell> cells = new List<SSCTableCell>();
            SSCTableCell keyTableCell = SSCTableCell.CreateTextCell(key);
            keyTableCell.width = "50%";
            cells.Add(keyTableCell);
            SSCTableCell valueTableCell = SSCTableCell.CreateLinkCell(value, href);
            valueTableCell.width = "50%";
            cells.Add(valueTableCell);
            SSCTableRow row = CreateSSCTableRow(cells);
            return row;
        }

        /// <summary>
        /// 创建KeyValueCell格式DetailView行对象
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="valueCell">Value Cell</param>
        /// <returns>KetValue格式DetailView行</returns>
        public static SSCTableRow CreateTableRow(string key, SSCTableCell valueCell)
        {
            List<SSCTableCell> cells = new List<SSCTableCell>();
            SSCTableCell keyTableCell = SSCTableCell.CreateTextCell(key);
            keyTableCell.width = "50%";
            cells.Add(keyTableCell);
            // The caller's cell is changed in place, and its width is overwritten with 50%.
            valueCell.width = "50%";
            cells.Add(valueCell);
            SSCTableRow row = CreateSSCTableRow(cells);
            return row;
        }

        /// <summary>
        /// 创建带SortValue的TextCell
        /// </summary>
        /// <param name="textValue">文本值</param>
        /// <param name="sortValue">排序值</param>
        /// <returns>TextSortCell</returns>
        public static SSCTableCell CreateTextSortCell(string textValue, Object sortValue)
        {
            SSCTableCell cell = SSCTableCell.CreateTextCell(textValue);
            cell.SetSortValue(sortValue);
            return cell;
        }

        /// <summary>
        /// 创建PropertyCell
        /// </summary>
        /// <param name="actionText">操作用Js代码</param>
        /// <returns>PropertyCell</returns>
        public static SSCTableCell CreatePropertyCell(string actionText)
        {
            // By default only SendAuthority and NormalAdmin users may edit.
            List<Authoritykind> allowedAuthority = new List<Authoritykind>();
            allowedAuthority.Add(Authoritykind.SendAuthority);
            allowedAuthority.Add(Authoritykind.NormalAdmin);
            return CreatePropertyCell(actionText, allowedAuthority);
        }

        /// <summary>
        /// 创建PropertyCell
        /// </summary>
        /// <param name="actionText">操作用Js代码</param>
        /// <param name="allowedAuthority">允许保存的权限列表</param>
        /// <returns>PropertyCell</returns>
        public static SSCTableCell CreatePropertyCell(string actionText, List<Authoritykind> allowedAuthority)
        {
            SSCTableCell result = new SSCTableCell();
            result.type = "image";

            object oLoginAuthority = HttpContext.Current.Session["SSCLoginUserType"];
            // A missing login type, or a null or empty permission list, always yields the
            // read-only icon with no onclick.
            if (oLoginAuthority == null || allowedAuthority == null || allowedAuthority.Count == 0)
            {
                result.src = Images.Img_Property_readonly;
                result.alt = Messages.Text_CannotEdit;
            }
            else if (allowedAuthority.Contains((Caltetix.Dpm.Model.Authoritykind)oLoginAuthority))
            {
                result.src = Images.Img_Property;
                result.alt = Messages.Text_Edit;
                result.onclick = actionText;
            }
            else
            {
                result.src = Images.Img_Property_readonly;
                result.alt = Messages.Text_CannotEdit;
            }

            return result;
        }

        /// <summary>
        /// 创建带SortValue的NumberCell
        /// </summary>
        /// <param name="textValue">数値文本</param>
        /// <param name="sortValue">排序值</param>
        /// <returns>NumberSortCell</returns>
        public static SSCTableCell CreateNumberSortCell(string textValue, Object sortValue)
        {
            SSCTableCell cell = SSCTableCell.CreateNumberCell(textValue);
            cell.SetSortValue(sortValue);
            return cell;
        }

        /// <summary>
        /// 创建带SortValue的LinkCell
        /// </summary>
        /// <param name="textValue">文本值</param>
        /// <param name="href">连接值</param>
        /// <param name="sortValue">排序值</param>
        /// <returns>LinkTextSortCell</returns>
        public static SSCTableCell CreateLinkSortCell(string textValue, string href, Object sortValue)
        {
            SSCTableCell cell = SSCTableCell.CreateLinkCell(textValue, href);
            cell.SetSortValue(sortValue);
            return cell;
        }

        /// <summary>
        /// 创建带SortValue的ImageTextCell
        /// </summary>
        /// <param name="textValue">文本值</param>
        /// <param name="src">图像路径</param>
        /// <param name="alt">图像提示</param>
        /// <param name="sortValue">排序值</param>
        /// <returns>TextImageSortCell</returns>
        public static SSCTableCell CreateImageTextSortCell(string textValue, string src, string alt, Object sortValue)
        {
            SSCTableCell cell = SSCTableCell.CreateImageTextCell(textValue, src, alt);
            cell.SetSortValue(sortValue);
            return cell;
        }

        /// <summary>
        /// 创建带SortValue的DateTimeCell
        /// </summary>
        /// <param name="dateTime">时间值</param>
        /// <returns>DateTimeSortCell</returns>
        public static SSCTableCell CreateDateTimeSortCell(DateTime dateTime)
        {
            SSCTableCell cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dateTime);
            // The raw DateTime is the sort value, so sorting follows time order rather than the
            // displayed text.
            cell.SetSortValue(dateTime);
            return cell;
        }

        /// <summary>
        /// 创建带SortValue的DateTimeCell
        /// </summary>
        /// <param name="date">Date</param>
        /// <param name="time">Time</param>
        /// <returns>DateTimeSortCell</returns>
        public static SSCTableCell CreateDateTimeSortCell(string date, string time)
        {
            return CreateDateTimeSortCell(date, time, null);
        }

        /// <summary>
        /// 创建带SortValue的DateTimeCell
        /// </summary>
        /// <param name="date">Date</param>
        /// <param name="time">Time</param>
        /// <returns>DateTimeSortCell</returns>
        public static SSCTableCell CreateDateTimeSortCell(string date, string time, string dateTimeFormat)
        {
            DateTime dt = DateTime.Now;
            // Date and time are joined with a space and parsed with the current culture. A failed
            // parse is logged, with null parts shown as empty, and throws ArgumentError.
            if (DateTime.TryParse(string.Format("{0} {1}", date, time), out dt))
            {
                SSCTableCell cell = null;
                if (!string.IsNullOrEmpty(dateTimeFormat))
                {
                    cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dt, dateTimeFormat);
                }
                else
                {
                    cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dt);
                }
                cell.SetSortValue(dt);
                return cell;
            }
            else
            {
                logger.ErrorFormat("{0} :: CreateDateTimeSortCell(string, string ,string) fail to parse string to DateTime, date : \"{1}\", time : \"{2}\".", pageName, date == null ? string.Empty : date, time == null ? string.Empty : time);
                throw InternalOperationException.ArgumentError;
            }
        }

        /// <summary>
        /// 创建带SortValue的DateTimeCell
        /// </summary>
        /// <param name="dateTimeStr">yyyy/MM/dd HH:mm:ss.fff</param>
        /// <returns>DateTimeSortCell</returns>
        public static SSCTableCell CreateDateTimeSortCell(string dateTimeStr)
        {
            DateTime dt = DateTime.Now;
            if (DateTime.TryParse(dateTimeStr, out dt))
            {
                SSCTableCell cell = null;
                cell = SSCTableCell.CreateWebServerToClientDateTimeCell(dt);
                cell.SetSortValue(dt);
                return cell;
            }
            else
            {
                logger.ErrorFormat("{0} :: CreateDateTimeSortCell(string) fail to parse string to DateTime, dateTimeStr : \"{1}\".", pageName, dateTimeStr == null ? string.Empty : dateTimeStr);
                throw InternalOperationException.ArgumentError;
            }
        }

        /// <summary>
        /// 创建带SortValue的ImageLinkCell
        /// </summary>
        /// <param name="textValue">文本值</param>
        /// <param name="href">连接值</param>
        /// <param name="src">图像路径</param>
        /// <param name="alt">图像提示</param>
        /// <param name="sortValue">排序值</param>
        /// <returns>LinkImageSortCell</returns>
        public static SSCTableCell CreateImageLinkSortCell(string textValue, string href, string src, string alt, Object sortValue)
        {
            SSCTableCell cell = SSCTableCell.CreateImageLinkCell(textValue, href, src, alt);
            cell.SetSortValue(sortValue);
            return cell;
        }

        /// <summary>
        /// 创建表头行
        /// </summary>
        /// <param name="headText">表头第一行文本列</param>
        /// <returns>表头第一行</returns>
        public static SSCTableRow CreateTableHeadRow(string[] headText)
        {
            return CreateTableHeadRow(headText, null);
        }

        /// <summary>
        /// 创建表头行
        /// </summary>
        /// <param name="headText">表头第一行文本列</param>
        /// <param name="headWidth">表头第一行宽度列</param>
        /// <returns>表头第一行</returns>
        public static SSCTableRow CreateTableHeadRow(string[] headText, string[] headWidth)
        {
            if (headText == null || headText.Length <= 0)
            {
                return null;
            }
            SSCTableRow firstRow = new SSCTableRow(headText.Length);
            List<SSCTableCell> firstRowCell = new List<SSCTableCell>();

            string pattern = "^\\d+(%|px)?$";
            for (int i = 0; i < headText.Length; i++)
            {
                SSCTableCell headTableCell = null;
                // "CheckBoxHeader" is a marker text that produces a checkbox cell instead of a
                // text cell. A column whose title is exactly that string would also become a
                // checkbox.
                if ("CheckBoxHeader".Equals(headText[i]))
                {
                    headTableCell = new SSCTableCell();
                    headTableCell.type = "checkBox";
                }
                else
                {
                    headTableCell = SSCTableCell.CreateTextCell(headText[i]);
                }
                if (headWidth != null && i < headWidth.Length && headWidth[i] != null)
                {
                    // A width is applied only when it is digits with an optional "%" or "px", such
                    // as "120", "30%" or "80px". Values like "auto" or "1.5em" are ignored. Widths
                    // beyond the column count are ignored, and a missing width leaves the column
                    // at its default.
                    if (Regex.IsMatch(headWidth[i], pattern))
                    {
                        headTableCell.width = headWidth[i];
                    }
                }
                firstRowCell.Add(headTableCell);
            }
            firstRow.cells = firstRowCell.ToArray();
            return firstRow;
        }

        /// <summary>
        /// 创建带CheckBox的表头行
        /// </summary>
        /// <param name="headText">表头第一行除CheckBox之外文本列</param>
        /// <returns>表头第一行</returns>
        public static SSCTableRow CreateCheckBoxTableHeadRow(string[] headText)
        {
            return CreateCheckBoxTableHeadRow(headText, null);
        }

        /// <summary>
        /// 创建带CheckBox的表头行
        /// </summary>
        /// <param name="headText">表头第一行文本列</param>
        /// <param name="headWidth">表头第一行宽度列</param>
        /// <returns>表头第一行</returns>
        public static SSCTableRow CreateCheckBoxTableHeadRow(string[] headText, string[] headWidth)
        {
            if (headText == null || headText.Length <= 0)
            {
                return null;
            }

            // The marker is prepended, so headWidth[0] sizes the checkbox column and each text
            // column takes the next width.
            string[] newHeadText = new string[headText.Length + 1];
            newHeadText[0] = "CheckBoxHeader";
            headText.CopyTo(newHeadText, 1);

            return CreateTableHeadRow(newHeadText, headWidth);
        }

        /// <summary>
        /// 生成DPMTreeView的NodePath菜单
        /// </summary>
        /// <param name="nodepath">nodepath of targetObject</param>
        /// <returns>NodePath菜单</returns>
        private static SSCMenu GetNodepathByTreeNodeItems(SSCTreeNode[] nodepath)
        {
            SSCMenu retrunMenu = null;
            if (nodepath != null)
            {
                retrunMenu = new SSCMenu();
                retrunMenu.id = "nodepath";
                retrunMenu.name = "nodepath";
                foreach (SSCTreeNode sNP in nodepath)
                {
                    SSCMenuItem item = new SSCMenuItem();
                    item.name = sNP.nameText;

                    if (!string.IsNullOrEmpty(sNP.extensionData))
                    {
                        // A node with extension data gets a link that reopens it and selects it in
                        // the tree. A node without extension data uses its bare id as the action.
                        item.action = GetActionSelectedUrl(sNP.id, sNP.extensionData);
                    }
                    else
                    {
                        item.action = sNP.id;
                    }
                    retrunMenu.Add(item);
                }                
            }
            // The menu is saved even when it is null, which clears the breadcrumb left in the
            // session by an earlier page.
            SaveNodePathToSession(retrunMenu);
            return retrunMenu;
        }

        /// <summary>
        /// 生成DPMTreeView的NodePath菜单
        /// </summary>
        /// <param name="targetObjectId">TreeNode ID of targetObject</param>
        /// <returns>NodePath菜单</returns>
        public static SSCMenu GetNodepath(string targetObjectId)
        {
            // When the current tree view is missing or not a DPMTreeView, the breadcrumb is null.
            DPMTreeView treeView = CommonUtility.GetTreeView() as DPMTreeView;

            SSCMenu retrunMenu = null;
            

            if (treeView != null)
            {
                SSCTreeNode[] nodepath = treeView.GetTreeNodePath(targetObjectId);
                retrunMenu = GetNodepathByTreeNodeItems(nodepath);
            }
            // Every GetNodepath overload saves after appending its own items, so the session ends
            // up holding the menu that is returned.
            SaveNodePathToSession(retrunMenu);
            return retrunMenu;
        }

        /// <summary>
        /// 生成DPMTreeView的NodePath菜单
        /// </summary>
        /// <param name="parentObjectId">Parent Objcet's ID</param>
        /// <param name="targetObjectName">Target Object's Name</param>
        /// <param name="targetAction">Targe Object's Action</param>
        /// <returns>NodePath菜单</returns>
        public static SSCMenu GetNodepath(string parentObjectId, string targetObjectName, string targetAction)
        {
            SSCMenu retrunMenu = GetNodepath(parentObjectId);

            if (retrunMenu != null)
            {
                SSCMenuItem item = new SSCMenuItem();
                item.name = targetObjectName;
                item.action = targetAction;
                retrunMenu.Add(item);                
            }
            SaveNodePathToSession(retrunMenu);
            return retrunMenu;
        }

        /// <summary>
        /// 生成DPMTreeView的NodePath菜单
        /// </summary>
        /// <param name="parentObjectId">Parent Objcet's ID</param>
        /// <param name="descendants">Descendants of Target Object</param>
        /// <returns>NodePath菜单</returns>
        public static SSCMenu GetNodepath(string parentObjectId, List<List<string>> descendants)
        {
            SSCMenu retrunMenu = GetNodepath(parentObjectId);

            if (retrunMenu != null && descendants != null)
            {
                foreach (object descendant in descendants)
                {
                    List<string> d = descendant as List<string>;
                    // Only two-element lists are used, as name then action. Other entries are
                    // skipped without notice.
                    if (d != null && d.Count == 2)
                    {
                        SSCMenuItem item = new SSCMenuItem();
                        item.name = d[0];
                        item.action = d[1];
                        retrunMenu.Add(item);
                    }
                }                
            }
            SaveNodePathToSession(retrunMenu);
            return retrunMenu;
        }

        /// <summary>
        /// 生成DPMTreeView的NodePath菜单
        /// </summary>
        /// <param name="grandparentNodeId">grandparentNodeId</param>
        /// <param name="parentNodeName">Parent Node's Node Name</param>
        /// <param name="parentNodeAction">Parent Node's Action</param>
        /// <param name="targetObjectName">Target Object's Name</param>
        /// <param name="targetObjectAction">Targe Object's Action</param>
        /// <returns>NodePath菜单</returns>
        public static SSCMenu GetNodepath(string grandparentNodeId, string parentNodeName, string parentNodeAction, string targetObjectName, string targetObjectAction)
        {
            SSCMenu retrunMenu = GetNodepath(grandparentNodeId, parentNodeName, parentNodeAction);

            if (retrunMenu != null)
            {
                SSCMenuItem item = new SSCMenuItem();
                item.name = targetObjectName;
                item.action = targetObjectAction;
                retrunMenu.Add(item);              
            }
            SaveNodePathToSession(retrunMenu);
            return retrunMenu;
        }

        /// <summary>
        /// 生成DPMTreeView的NodePath菜单
        /// </summary>
        /// <param name="PerspectiveName">PerspectiveName</param>
        /// <param name="parentObjectId">Parent Objcet's ID</param>
        /// <param name="targetObjectName">Target Object's Name</param>
        /// <param name="targetAction">Targe Object's Action</param>
        /// <returns>NodePath菜单</returns>
        public static SSCMenu GetNodepath(string PerspectiveName, string parentObjectId, string targetObjectName, string targetAction)
        {
            SSCTreeNode[] nodepath = GetTreeFullPathTreeNodes(PerspectiveName, parentObjectId);

            SSCMenu retrunMenu = GetNodepathByTreeNodeItems(nodepath);

            if (retrunMenu != null)
            {
                SSCMenuItem item = new SSCMenuItem();
                item.name = targetObjectName;
                item.action = targetAction;
                retrunMenu.Add(item);
            }
            SaveNodePathToSession(retrunMenu);
            return retrunMenu;
        }

        /// <summary>
        /// Get Tree's full path string.
        /// </summary>
        /// <param name="perspectiveName">perspective name</param>
        /// <param name="targetObjectId">target object id</param>
        /// <returns>Full path string.</returns>
        public static string GetTreeFullPathString(string perspectiveName, string targetObjectId)
        {
            StringBuilder result = new StringBuilder(string.Empty);
            SSCTreeNode[] fullPath = GetTreeFullPathTreeNodes(perspectiveName, targetObjectId);
            if (fullPath != null)
            {
                bool isFirst = true;
                foreach (SSCTreeNode node in fullPath)
                {
                    if (!isFirst)
                    {
                        // Node names are joined with "/". For example, nodes Root, GroupA and Srv1
                        // give "Root/GroupA/Srv1". If the tree is unavailable, the result is an
                        // empty string.
                        result.Append("/");
                    }
                    result.Append(node.nameText);
                    isFirst = false;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Get Tree's full path SSCTreeNode[].
        /// </summary>
        /// <param name="perspectiveName">perspective name</param>
        /// <param name="targetObjectId">target object id</param>
        /// <returns>Full path.</returns>
        public static SSCTreeNode[] GetTreeFullPathTreeNodes(string perspectiveName, string targetObjectId)
        {
            DPMTreeView tree = CommonUtility.GetTreeView() as DPMTreeView;

            if (tree == null)
            {
                return null;
            }

            // The tree is initialised on demand when it has not been initialised yet or its
            // perspective is invalid, before any path lookup.
            if (tree.Status == PerspectiveStatus.NoInited || tree.Status == PerspectiveStatus.InvalidPerspective)
            {
                ((DefaultView)tree).Init();
            }

            SSCTreeNode[] fullPath = tree.GetTreeNodePath(targetObjectId);
            return fullPath;
        }

        /// <summary>
        /// 生成TreeNodeID
        /// </summary>
        /// <param name="managerId">managerId</param>
        /// <param name="resourceId">resourceId</param>
        /// <param name="treeNodeType">节点类型</param>
        /// <returns>TreeNodeID</returns>
        public static string CreateTreeNodeId(string managerId, string resourceId, TreeNodeType treeNodeType)
        {
            TreeNodeID treeNodeIdEn = new TreeNodeID(managerId, resourceId, treeNodeType);

            return treeNodeIdEn.ToString();
        }

        /// <summary>
        /// 创建Computer的UUID和MacADdress的Cat字符串
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="macAddress">macAddress</param>
        /// <returns>UuidMacIP</returns>
        public static string CreateComputerUuidMacString(string uuid, string macAddress)
        {
            // For example, uuid "U1" and MAC "M1" give "U1:M1".
            return string.Format("{0}:{1}",uuid,macAddress);
        }

        /// <summary>
        /// 创建Computer的UUID MacADdress Ip的Cat字符串
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="macAddress">macAddress</param>
        /// <param name="IP">iP</param>
        /// <returns>UuidMacIP</returns>
        public static string CreateComputerUuidMacIPString(string uuid, string macAddress, string IP)
        {
            return string.Format("{0}:{1}:{2}", uuid, macAddress, IP);
        }

        /// <summary>
        /// 获取管理服务器资源的ManagerId
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <returns>manager id</returns>
        public static string GetManagerTreeNodeId(string id)
        {
            TreeNodeID decryptId = new TreeNodeID(id);

            return decryptId.ManagerID;
        }

        /// <summary>
        /// 获取ResourceId
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <returns>object's resource id</returns>
        public static string GetObjectResourceId(string id)
        {
            TreeNodeID decryptId = new TreeNodeID(id);

            return decryptId.ResourceID;
        }

        /// <summary>
        /// 获取用来生成连接的URL
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <returns>linkURL</returns>
        public static string GetActionUrl(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }

            return string.Format("javascript:Utility.openDetailView('{0}');", id);
        }

        /// <summary>
        /// 获取用来生成连接的URL
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <param name="extensionData">扩展信息，用于刷新后重建节点的扩展信息，如需传递多个请使用JSON字符串</param>
        /// <returns>linkURL</returns>
        public static string GetActionUrl(string id, string extensionData)
        {
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(extensionData))
            {
                // Quotes are backslash-escaped because the value is placed inside a single-quoted
                // JavaScript literal in a javascript: link. A null or empty value becomes ''.
                extensionData = extensionData.Replace("'", "\\'").Replace("\"", "\\\"");
            }
            // Doubled braces are string.Format escapes for literal { and }. For example, id "n1"
            // with extension data "a" gives
            // javascript:Utility.openDetailView('n1',{parameters:{extensionData:'a'},actionParameters:{extensionData:'a'}});
            return string.Format("javascript:Utility.openDetailView('{0}',{{parameters:{{extensionData:'{1}'}},actionParameters:{{extensionData:'{1}'}}}});", id, extensionData);
        }

        /// <summary>
        /// 获取用来生成连接的URL(改变树控件上面对象的选中状态)
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <returns>linkURL</returns>
        public static string GetActionSelectedUrl(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }

            // The empty second argument keeps the argument positions, so 'true' reaches the
            // selection flag.
            return string.Format("javascript:Utility.openDetailView('{0}', '', 'true');", id);
        }

        /// <summary>
        /// 获取用来生成连接的URL(改变树控件上面对象的选中状态)
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <param name="extensionData">扩展信息，用于刷新后重建节点的扩展信息，如需传递多个请使用JSON字符串</param>
        /// <returns>linkURL</returns>
        public static string GetActionSelectedUrl(string id, string extensionData)
        {
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(extensionData))
            {
                extensionData = extensionData.Replace("'", "\\'").Replace("\"", "\\\"");
            }
            // This is the same link as GetActionUrl with extension data, plus the third argument
            // 'true' so the tree selection follows the opened node.
            return string.Format("javascript:Utility.openDetailView('{0}',{{parameters:{{extensionData:'{1}'}},actionParameters:{{extensionData:'{1}'}}}},'true');", id, extensionData);
        }

        /// <summary>
        /// 获取详细视图对应的TreeNodeId，层次结构，ExtensionData
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <param name="parendID">资源父级ID</param>
        /// <param name="extensionData">扩展信息，用于刷新后重建节点的扩展信息，如需传递多个请使用JSON字符串</param>
        /// <param name="sUrl">详细页面URL</param>
        /// <param name="sActionUrl">Action的URL</param>
        /// <returns>linkURL</returns>
        public static string GetActinSelectedUrl(string id, string parendID, string extensionData, string sUrl, string sActionUrl)
        {
            if (string.IsNullOrEmpty(sUrl) || string.IsNullOrEmpty(sActionUrl))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(extensionData))
            {
                extensionData = extensionData.Replace("'", "\\'").Replace("\"", "\\\"");
            }

            // The same four pairs (action, id, parentID, extension data) are passed both as post
            // parameters and as action parameters. A missing view URL or action URL yields an
            // empty string.
            return new SettingViewParameter(
                sUrl,
                sActionUrl,
                new KeyValuePair<string, Object>[] {
                    new KeyValuePair<string, Object>("action", "show"), 
                    new KeyValuePair<string, Object>("id", id),
                    new KeyValuePair<string, Object>("parentID", parendID),
                    new KeyValuePair<string, Object>("extensionData", extensionData)
                },
                new KeyValuePair<string, Object>[] {
                    new KeyValuePair<string, Object>("action", "show"), 
                    new KeyValuePair<string, Object>("id", id),
                    new KeyValuePair<string, Object>("parentID", parendID),
                    new KeyValuePair<string, Object>("extensionData", extensionData)
                }).ToJavaScript();
        }

        /// <summary>
        /// 获取详细视图对应的TreeNodeId，层次结构，ExtensionData
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <param name="parendID">目标操作对象的父级ID</param>
        /// <param name="extensionData">扩展信息，用于刷新后重建节点的扩展信息，如需传递多个请使用JSON字符串</param>
        /// <param name="sUrl">详细页面URL</param>
        /// <param name="sActionUrl">Action的URL</param>
        /// <returns>linkURL</returns>
        public static string GetActinJumpUrl(string id, string parendID, string extensionData, string sUrl, string sActionUrl)
        {
            if (string.IsNullOrEmpty(sUrl) || string.IsNullOrEmpty(sActionUrl))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(extensionData))
            {
                extensionData = extensionData.Replace("'", "\\'").Replace("\"", "\\\"");
            }

            // This takes the same inputs and parameter pairs as GetActinSelectedUrl, but builds
            // the script through SettingViewFunctionParameter.
            return new SettingViewFunctionParameter(
                sUrl,
                sActionUrl,
                new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("action", "show"), 
                    new KeyValuePair<string, object>("id", id),
                    new KeyValuePair<string, object>("parentID", parendID),
                    new KeyValuePair<string, object>("extensionData", extensionData)
                },
                new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("action", "show"), 
                    new KeyValuePair<string, object>("id", id),
                    new KeyValuePair<string, object>("parentID", parendID),
                    new KeyValuePair<string, object>("extensionData", extensionData)
                }).ToJavaScript();
        }

        /// <summary>
        /// 获取打开SettingDialogViwe的JS URL
        /// </summary>
        /// <param name="url">目标视图URL</param>
        /// <param name="actionUrl">目标视图Action URL</param>
        /// <param name="id">资源ID</param>
        /// <returns>JS URL字符串</returns>
        public static string GetOpenSettingViewUrl(string url, string actionUrl, string id)
        {
            return GetOpenSettingViewUrl(url, actionUrl, id, "show");
        }

        /// <summary>
        /// 获取打开SettingDialogViwe的JS URL
        /// </summary>
        /// <param name="url">目标视图URL</param>
        /// <param name="actionUrl">目标视图Action URL</param>
        /// <param name="id">资源ID</param>
        /// <param name="action">目标视图Action URL</param>
        /// <returns>JS URL字符串</returns>
        public static string GetOpenSettingViewUrl(string url, string actionUrl, string id, string action)
        {
            return new SettingViewParameter(
                url,
                actionUrl,
                new KeyValuePair<string, Object>[] {
                    new KeyValuePair<string, Object>("action", action), 
                    new KeyValuePair<string, Object>("id", id)},
                new KeyValuePair<string, Object>[] {
                    new KeyValuePair<string, Object>("action", action), 
                    new KeyValuePair<string, Object>("id", id)}
                    ).ToJavaScript();
        }

        /// <summary>
        /// 获取打开SettingDialogViwe的JS URL
        /// </summary>
        /// <param name="url">目标视图URL</param>
        /// <param name="actionUrl">目标视图Action URL</param>
        /// <param name="parameters">post提交的参数</param>
        /// <param name="actionParameters">ActionURL的参数</param>
        /// <returns>JS URL字符串</returns>
        public static string GetOpenSettingViewUrl(string url, string actionUrl, KeyValuePair<string, Object>[] parameters, KeyValuePair<string, Object>[] actionParameters)
        {
            return new SettingViewParameter(
                url,
                actionUrl,
                parameters,
                actionParameters
                    ).ToJavaScript();
        }

        /// <summary>
        /// 切换Perspective后打开详细视图的连接
        /// </summary>
        /// <param name="viewName">切换后的TreeView的名字，可以为null</param>
        /// <param name="treeNodeID">目标TreeNodeID，可以为null</param>
        /// <param name="showDetailView">目标详细视图显示字串，可以为null</param>
        /// <param name="isRefreshTree">是否刷新TreeView</param>
        /// <param name="options">详细视图打开的相关参数，可以为null</param>
        /// <returns>链接JS代码字串</returns>
        public static string GetChangePerspectiveAndOpenDetailViewUrl(string viewName, string treeNodeID, string showDetailView, string isRefreshTree, string options)
        {
            if (string.IsNullOrEmpty(viewName))
            {
                return string.Empty;
            }

            treeNodeID = treeNodeID == null ? string.Empty : treeNodeID;
            // showDetailView and options are inserted as raw JavaScript expressions, not quoted,
            // so an empty value must become the literal "". viewName and treeNodeID are quoted by
            // the template.
            showDetailView = string.IsNullOrEmpty(showDetailView) ? "\"\"" : showDetailView;
            // Any value other than a case-insensitive "true" becomes false, so only the literals
            // true or false reach the script.
            isRefreshTree = "true".Equals(isRefreshTree, StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";
            options = string.IsNullOrEmpty(options) ? "\"\"" : options;

            string sUrl = "javascript:changePerspectiveAndOpenDetailView(\"{0}\",\"{1}\",{2},{3},{4});";

            return string.Format(sUrl, viewName, treeNodeID, showDetailView, isRefreshTree, options);
        }

        /// <summary>
        /// 打开DetailView的Url
        /// </summary>
        /// <param name="id">目标TreeNodeID</param>
        /// <param name="options">详细视图打开的相关参数，可以为null</param>
        /// <param name="isSelect">true or false</param>
        /// <returns>链接JS代码字串</returns>
        public static string GetOpenDetailViewUrl(string id, string options, string isSelect)
        {
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }

            // options is inserted unquoted as a JavaScript expression, so an empty value becomes
            // the empty string literal "". isSelect is reduced to true or false.
            options = string.IsNullOrEmpty(options) ? "\"\"" : options;
            isSelect = "true".Equals(isSelect, StringComparison.CurrentCultureIgnoreCase) ? "true" : "false";

            string sUrl = "javascript:Utility.openDetailView(\"{0}\",{1},{2});";

            return string.Format(sUrl, id, options, isSelect);
        }

        /// <summary>
        /// 将Exception转换为客户端异常
        /// </summary>
        /// <param name="exception">异常</param>
        /// <returns>客户端异常</returns>
        public static SSCException ConvertToClientException(Exception exception)
        {
            return ConvertToClientException("0", exception);
        }

        /// <summary>
        /// 将Exception转换为客户端异常
        /// </summary>
        /// <param name="ErrorCode">错误代码</param>
        /// <param name="exception">异常</param>
        /// <returns>客户端异常</returns>
        public static SSCException ConvertToClientException(string ErrorCode, Exception exception)
        {
            SSCException sscException = GetSSCException(ErrorCode, exception);
            // Each converted error is written both to the shared error log and to this console's
            // log.
            WriteExceptionLog(sscException);
            return sscException;
        }

        /// <summary>
        /// 写异常日志
        /// </summary>
        /// <param name="sscException">SSC异常</param>
        private static void WriteExceptionLog(SSCException sscException)
        {
            if (sscException != null)
            {
                string meg = string.Format("ErrorMessage : {0}, ErrorCode : {1}, DetailCode : {2}, Hint : {3}.", sscException.Message, sscException.DpmErrorCode, sscException.DetailCode, sscException.Hint);
                DpmLog.Error.Error(meg);
                logger.Error(meg);
            }
        }

        /// <summary>
        /// 将Exception转换为客户端异常
        /// </summary>
        /// <param name="ErrorCode">错误代码</param>
        /// <param name="exception">异常</param>
        /// <returns>客户端异常</returns>
        private static SSCException GetSSCException(string ErrorCode, Exception exception)
        {
            if (exception == null)
            {
                // A null exception throws instead of returning, so ConvertToClientException never
                // yields null from this path.
                throw new ArgumentNullException();
            }

            // Every exception is logged with its stack trace before conversion, including a
            // ThreadAbortException that is rethrown below.
            logger.Error(exception.Message, exception);

            // ThreadAbortException, as raised by Response.End, is rethrown rather than converted,
            // so a deliberately ended request still ends. This check must stay ahead of the
            // catch-all at the bottom.
            if (exception is System.Threading.ThreadAbortException)
            {
                throw exception;
            }

            // Catch SSCException
            if (exception is SSCException)
            {
                SSCException convertException = exception as SSCException;
                // An incoming SSCException is returned as the same instance. Only its ErrorCode is
                // overwritten with the code of the current page and action.
                convertException.ErrorCode = GetErrorCode();
                return convertException;
            }

            // Catch InternalOperationException
            if (exception is InternalOperationException)
            {
                ErrorInfo er = (exception as InternalOperationException).Error;
                if (er != null)
                {
                    Int32 errorCode = er.ErrorCode;
                    // The ErrorInfo held by the exception is changed in place: its message is
                    // replaced by the text looked up from its numeric code. A null Error makes
                    // this branch fall through to the checks below.
                    er.Message = ErrorMessage.GetErrorMessage(errorCode);
                    return new SSCException(exception)
                    {
                        DpmErrorCode = er.ErrorCode.ToString(),
                        DetailCode = er.DetailCode.ToString(),
                        Hint = er.Hint,
                        ErrorCode = GetErrorCode()
                    };
                }
            }
            // Catch OperationException
            if (exception is OperationException)
            {
                // As with InternalOperationException, a null Error falls through to the later
                // checks. The message here is kept as sent and is not looked up again.
                ErrorInfo er = (exception as OperationException).Error;
                if (er != null)
                {
                    return new SSCException(exception)
                    {
                        DpmErrorCode = er.ErrorCode.ToString(),
                        DetailCode = er.DetailCode.ToString(),
                        Hint = er.Hint,
                        ErrorCode = GetErrorCode()
                    };
                }
            }

            // Catch TimeoutException
            if (exception is TimeoutException)
            {
                return new SSCException() { ErrorCode = GetErrorCode() };
            }

            // Catch FaultException<ArgumentException>
            if (exception is FaultException<ArgumentException>)
            {
                return new SSCException((exception as FaultException<ArgumentException>)) { ErrorCode = GetErrorCode() };
            }

            // Catch CommunicationException
            if (exception is CommunicationException)
            {
                // Communication failures reach the client only as a fixed localized message. The
                // WCF exception text is not passed on.
                return new SSCException(new SSCException(Messages.Msg_Error_Communication)) { ErrorCode = GetErrorCode() };
            }

            // Catch HttpRequestValidationException
            if (exception is HttpRequestValidationException)
            {
                return new SSCException(new SSCException(exception.Message)) { ErrorCode = GetErrorCode() };
            }

            // Catch HttpException
            if (exception is HttpException)
            {
                return new SSCException(new SSCException(exception.Message)) { ErrorCode = GetErrorCode() };
            }

            // Catch BelveDorException
            if (exception is BelveDorException)
            {
                SSCException convertException = new SSCException(exception.Message);
                
                return convertException;
            }

            // Other Exception
            return new SSCException(new SSCException(Messages.Msg_Error_Internal, exception)) { ErrorCode = GetErrorCode() };
        }

        /// <summary>
        /// 获取错误代码
        /// </summary>
        /// <returns>Error Code</returns>
        public static string GetErrorCode()
        {
            // This combines the directory, page and action. For example,
            // "~/Dpm/ServerListAction.aspx?action=show" gives "Dpm_ServerList_Action_show". With
            // no action parameter it ends in "_Action_".
            string pageName = GetCurrentPageName();

            return string.Format("{0}_Action_{1}", pageName, GetCurrentActionCode());
        }

        /// <summary>
        /// Get Current Page Name
        /// </summary>
        /// <returns>current page name</returns>
        public static string GetCurrentPageName()
        {
            string sRelativeFilePath = VirtualPathUtility.ToAppRelative(HttpContext.Current.Request.CurrentExecutionFilePath);
            if (string.IsNullOrEmpty(sRelativeFilePath))
            {
                logger.WarnFormat("{0} :: GetCurrentPageName, invalid relativeFilePath : {1}.", pageName, "null");
                return string.Empty;
            }
            string[] items = sRelativeFilePath.Split(new char[] { '/' });

            // items[0] is "~", and items[1] is the first segment below the application root. For a
            // page at the root, such as "~/Default.aspx", items[1] is the file name itself, giving
            // "Default.aspx_Default".
            if (items.Length >= 2)
            {
                string directoryName = items[1];
                string currentPageName = items[items.Length - 1];

                string actionEndStr = "Action.aspx";
                string pageEndStr = ".aspx";

                // "Action.aspx" is tested before ".aspx" so a page and its action page share one
                // name. "ServerList.aspx" and "ServerListAction.aspx" both become "ServerList".
                if (currentPageName.EndsWith(actionEndStr))
                {
                    currentPageName = currentPageName.Remove(currentPageName.LastIndexOf(actionEndStr));
                }
                else if (currentPageName.EndsWith(pageEndStr))
                {
                    currentPageName = currentPageName.Remove(currentPageName.LastIndexOf(pageEndStr));
                }

                return string.Format("{0}_{1}", directoryName, currentPageName);
            }
            else
            {
                logger.WarnFormat("{0} :: GetCurrentPageName, invalid relativeFilePath : {1}.", pageName, sRelativeFilePath == null ? "null" : sRelativeFilePath);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取当前操作Code,无Code返回空字符串
        /// </summary>
        /// <returns>当前操作Code</returns>
        public static string GetCurrentActionCode()
        {
            // The Request indexer searches the query string, form, cookies and server variables in
            // turn. It returns null when no "action" value is sent.
            string currentActionCode = HttpContext.Current.Request["action"];
            return currentActionCode;
        }

        /// <summary>
        /// 导出CSV文件
        /// </summary>
        /// <param name="strFileName">File Name</param>
        /// <param name="strFileContent">File Content</param>
        public static void ExportCSVFile(string strFileName,string strFileContent)
        {
            byte[] by = Encoding.UTF8.GetBytes(strFileContent);
            HttpContext.Current.Response.ContentType = "application/x-download";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + strFileName);
            // Content-Length counts the three byte-order-mark bytes written before the body. For
            // example, content that encodes to 100 UTF-8 bytes is sent as 103. If the prefix
            // changes, this sum must change with it.
            HttpContext.Current.Response.AppendHeader("Content-Length", (by.Length + 3).ToString());
            HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.UTF8;
            // The UTF-8 byte order mark goes out first so that spreadsheet programs opening the
            // CSV detect UTF-8. It is also why Content-Length adds 3.
            HttpContext.Current.Response.BinaryWrite(new byte[] { 0xef, 0xbb, 0xbf });
            HttpContext.Current.Response.BinaryWrite(by);
            // In ASP.NET, Response.End raises ThreadAbortException, so code after a call to
            // ExportCSVFile does not run. GetSSCException rethrows that exception type instead of
            // turning it into a client error.
            HttpContext.Current.Response.End();
        }

        #region  展示数设定

        /// <summary>
        /// 创建一个表格的显示件数的选择菜单
        /// </summary>
        /// <param name="menuId">菜单Id</param>
        /// <returns>显示件数的选择菜单</returns>
        public static SSCMenu CreateDisplayCountCombBox(string menuId)
        {
            return CreateDisplayCountCombBox(menuId, null);
        }

        /// <summary>
        /// 创建一个表格的显示件数的选择菜单
        /// </summary>
        /// <param name="menuId">菜单Id</param>
        /// <param name="defaultValue">默认展示数</param>
        /// <returns>显示件数的选择菜单</returns>
        public static SSCMenu CreateDisplayCountCombBox(string menuId ,int? defaultValue)
        {
            SSCMenu menu = null;
            int[] counts = GetDisplayCounts();
            // The default is taken from the first configured entry before sorting. For example,
            // counts 50, 20, 100 give default 50, while the menu lists 20, 50, 100.
            if (!defaultValue.HasValue && counts.Length > 0)
            {
                defaultValue = counts[0];
            }

            //复制一个数组，以免排序时修改了原有数组顺序
            int[] displayCounts = new int[counts.Length];
            // Sorting the Session-cached array in place would change counts[0], and with it the
            // default page size that GetDefaultDisplayCount returns.
            Array.Copy(counts, displayCounts, displayCounts.Length);

            Array.Sort(displayCounts);
            // defaultValue is still null here only when no default was passed and the configured
            // list is empty.
            if (defaultValue.HasValue)
            {
                menu = CreateDisplayCountCombBox(menuId, displayCounts, defaultValue.Value);
            }
            else
            {
                menu = CreateDisplayCountCombBox(menuId, displayCounts);
            }
            
            return menu;
        }

        /// <summary>
        /// 取得默认显示件数设定
        /// </summary>
        /// <returns>默认显示件数设定</returns>
        private static string GetDefaultDisplayCountsStr()
        {
            string displayCountsStr = CustomConfigManager.Instance.GetStringValue(
                "Common",
                "Paging.size.Default",
                "20, 50, 100");
            return displayCountsStr;
        }

        /// <summary>
        /// 取得显示件数设定/SessionID
        /// </summary>
        /// <returns>显示件数设定</returns>
        public static int[] GetDisplayCounts()
        {
            // The parsed counts are cached in Session for the rest of the session, so the profile
            // is read only once. The cached array is shared with every caller and must not be
            // reordered in place.
            int[] returnResult = null;
            if (HttpContext.Current != null &&
                HttpContext.Current.Session != null &&
                HttpContext.Current.Session["TableDisplayCounts"] != null &&
                HttpContext.Current.Session["TableDisplayCounts"] is int[])
            {
                returnResult = HttpContext.Current.Session["TableDisplayCounts"] as int[];
            }
            else
            {
                string displayCountsStr = string.Empty;
                try
                {
                    // Any failure reading the user's profile falls back to the configured default
                    // list, "20, 50, 100" unless set otherwise.
                    ProfileCommon profile = new ProfileCommon();
                    profile = profile.GetProfile(LogOnManager.UserName);
                    displayCountsStr = profile.DisplayCounts;
                }
                catch
                {
                    logger.ErrorFormat("{0} :: GetDisplayCounts, failed to get display counts form Profile.", pageName);
                    displayCountsStr = GetDefaultDisplayCountsStr();
                }

                returnResult = ConvertDisplayCountsStrToIntArray(displayCountsStr);

                if (HttpContext.Current != null &&
                HttpContext.Current.Session != null)
                {
                    // Without a session nothing is cached, and every call reads the profile again.
                    HttpContext.Current.Session["TableDisplayCounts"] = returnResult;
                }
            }

            return returnResult;
        }
        /// <summary>
        /// 显示件数设定文字列转换为数组
        /// </summary>
        /// <param name="displayCountsStr">显示件数设定（字符串）</param>
        /// <returns>显示件数设定（数组）</returns>
        public static int[] ConvertDisplayCountsStrToIntArray(string displayCountsStr)
        {
            if (displayCountsStr == null)
            {
                displayCountsStr = string.Empty;
            }

            // 正则检查
            Regex regex = new Regex(@"^((\s|　)*0*(([1-9]\d{2})|([1-9]\d)|([1-9]))(\s|　)*,)*(\s|　)*0*(([1-9]\d{2})|([1-9]\d)|([1-9]))(\s|　)*$");

            // 不正确的时候
            if (!regex.IsMatch(displayCountsStr))
            {
                logger.ErrorFormat("{0} :: ConvertDisplayCountsStrToIntArray, invalid display counts string : {1}.", pageName, displayCountsStr);

                // 重新获取默认値
                displayCountsStr = GetDefaultDisplayCountsStr();
            }

            string[] displayCounts = CommonUtility.StringSplit(displayCountsStr);

            List<int> retList = new List<int>();
            for (int index = 0; index < displayCounts.Length; index++)
            {
                int count = int.Parse(displayCounts[index].Trim());
                // Duplicates are dropped and the first occurrence keeps its position. For example,
                // "50, 20, 50" gives 50, 20. Order matters because the first entry is the default
                // page size.
                if (!retList.Contains(count))
                {
                    retList.Add(count);
                }
            }

            return retList.ToArray();
        }

        /// <summary>
        /// 取得显示件数设定的第一个作默认显示件数
        /// </summary>
        /// <returns>默认显示件数</returns>
        public static int GetDefaultDisplayCount()
        {
            int[] counts = GetDisplayCounts();
            if (counts.Length > 0)
            {
                return counts[0];
            }
            // This is used only when the configured list is empty.
            return 20;
        }
        #endregion 

        /// <summary>
        /// 取得组的个数
        /// </summary>
        /// <returns>组的个数</returns>
        public static int GetGroupCount()
        {
            // Every call queries the management service. Nothing is cached.
            GroupAndScenarioNames names = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Resource.GetAllGroupAndScenarioNames();
            return names.GroupNames.Length;
        }

        /// <summary>
        /// ガード設定取得
        /// </summary>
        /// <returns>ガード設定</returns>
        public static GuardParameter GetGuardParameter()
        {
            GuardParameter gp = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).DpmSetting.GuardParameter;
            return gp;
        }

        /// <summary>
        /// Get manager's trial period
        /// </summary>
        /// <returns>Trial Period</returns>
        public static int GetTrialPeriod()
        {
            int result = -2;
            bool isNewSession = true;
            // The trial period is cached per session. A missing value or one that is not an
            // integer triggers a fresh CheckTrial call.
            if (HttpContext.Current.Session["Manager_TrialPeriod"] != null
                && int.TryParse(HttpContext.Current.Session["Manager_TrialPeriod"].ToString(), out result))
            {
                isNewSession = false;
            }
            if (isNewSession)
            {
                result = UpdateTrialPeriodInSession();
            }

            return result;
        }

        /// <summary>
        /// Update User's TrialPeriod info in Session
        /// </summary>
        /// <returns>Trial Period</returns>
        public static int UpdateTrialPeriodInSession()
        {
            int result = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).CheckTrial();
            // Storing the result lets later calls in this session skip the service call. Calling
            // this method again refreshes the value.
            HttpContext.Current.Session["Manager_TrialPeriod"] = result;

            return result;
        }

        /// <summary>
        /// Convert To Base64 String
        /// </summary>
        /// <param name="resourceId">resource ID</param>
        /// <returns>Base64 String</returns>
        public static string ConvertToBase64String(string resourceId)
        {
            if (string.IsNullOrEmpty(resourceId))
            {
                return string.Empty;
            }
            // Encoding and decoding both use Encoding.Default, the server's ANSI code page. Values
            // round-trip only under the same code page, and characters outside it are not
            // preserved.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(resourceId);

            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Get string by Base64Code
        /// </summary>
        /// <param name="resourceIdBase64">Base64 code</param>
        /// <returns>Base64 code</returns>
        public static string GetStringByBase64Code(string resourceIdBase64)
        {
            if (string.IsNullOrEmpty(resourceIdBase64))
            {
                return string.Empty;
            }
            // Input that is not valid Base64 throws FormatException.
            byte[] code = Convert.FromBase64String(resourceIdBase64);

            return System.Text.Encoding.Default.GetString(code);
        }
        #region TableView Handler
        public static void SaveTableViewHandler(string key, Delegate tabelViewDelegate, object parameters)
        {
            // The delegate and its parameters are stored under the key plus "_Delegate" and
            // "_Parameters". For example, key "logTable" gives "logTable_Delegate". Both getters
            // must use the same key.
            CommonUtility.SaveDetailViewDataToSession(string.Format("{0}_Delegate", key), tabelViewDelegate);
            CommonUtility.SaveDetailViewDataToSession(string.Format("{0}_Parameters", key), parameters);
        }

        /// <summary>
        /// 获取TableView委托
        /// </summary>
        /// <param name="key">委托Key</param>
        /// <returns>TableView委托</returns>
        public static Delegate GetTableViewDelegate(string key)
        {
            return CommonUtility.GetDetailViewDataFromSession(string.Format("{0}_Delegate", key)) as Delegate;
        }

        /// <summary>
        /// 获取TableView委托参数
        /// </summary>
        /// <param name="key">委托Key</param>
        /// <returns>委托参数</returns>
        public static object GetTableViewParameters(string key)
        {
            return CommonUtility.GetDetailViewDataFromSession(string.Format("{0}_Parameters", key));
        }
        #endregion

        /// <summary>
        /// 根据表tableSorter的排序值算出正确的排序键
        /// </summary>
        /// <param name="sortKeys">表tableSorter的排序值键数组</param>
        /// <param name="sortColumn">当前排序列</param>
        /// <param name="isAsc">排序方式</param>
        /// <returns>正确的排序键</returns>
        public static int GetCurrentColumnSortKey(int[] sortKeys, int sortColumn, bool isAsc)
        {
            if (sortKeys == null || sortKeys.Length <= 0 || sortColumn < 0 || sortColumn >= sortKeys.Length)
            {
                logger.ErrorFormat("{0} :: GetCurrentColumnSortKey, invaild sortKeys.", pageName);
                return 0;
            }
            // The sign carries the direction. Key 3 stays 3 for ascending and becomes -3 for
            // descending. An out-of-range column is logged and gives 0.
            return sortKeys[sortColumn] * (isAsc ? 1 : -1);
        }

        /// <summary>
        /// 获取数据开始显示的条号数-->因为应客户要求，将页面上的第一行，作为 1 显示.
        /// </summary>
        /// <param name="maxRows">每页显示的最大行数</param>
        /// <param name="currentPage">当前页数</param>
        /// <returns>仅用于显示的数据条号数</returns>
        public static int GetBeginNumber(int maxRows, int currentPage)
        {
            if (maxRows <= 0 || currentPage < 1)
            {
                return 1;
            }
            else
            {
                // This is the 1-based number of the first row on the page. For example, 20 rows
                // per page on page 3 gives 41. A non-positive size or a page below 1 gives 1.
                return (currentPage - 1) * maxRows + 1;
            }
        }

        /// <summary>
        /// Get request's parameter with null and empty check.
        /// </summary>
        /// <param name="request">Httprequest</param>
        /// <param name="strParamName">request's parameter name.</param>
        /// <param name="pageName">current page name.</param>
        /// <returns>request's parameter.</returns>
        public static string GetParameterWithNULLCheck(HttpRequest request, string strParamName, string pageName)
        {
            string sResult = request[strParamName];
            // An empty value is treated like a missing one: it is logged and throws ArgumentError.
            if (string.IsNullOrEmpty(sResult))
            {
                logger.WarnFormat("{0} :: GetParameterWithNULLCheck, Request[\"{1}\"] is null or empty.", pageName, strParamName == null ? "null" : strParamName);
                throw InternalOperationException.ArgumentError;
            }

            return sResult;
        }

        /// <summary>
        /// Save Node Path To Session
        /// </summary>
        /// <param name="nodepathMenu">SSCMenu</param>
        public static void SaveNodePathToSession(SSCMenu nodepathMenu)
        {
            if (HttpContext.Current != null &&
                HttpContext.Current.Session != null)
            {
                HttpContext.Current.Session["NodePath"] = nodepathMenu;
            }
        }

        /// <summary>
        /// Delete NodePath From Session
        /// </summary>
        public static void DeleteNodePathFromSession()
        {
            if (HttpContext.Current != null &&
                HttpContext.Current.Session != null)
            {
                HttpContext.Current.Session["NodePath"] = null;
            }
        }

        #region GetRealServerPack
        /// <summary>
        /// Get real service pack from service pack.
        /// </summary>
        /// <param name="sp">ServerPack</param>
        /// <returns>Real service pack.</returns>
        public static string GetSPDisplayName(string sp)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(sp))
            {
                // Codes are matched exactly and case-sensitively. For example, "W7-SP1" gives
                // "Windows 7 SP 1". An unknown, null or empty code gives an empty string, not the
                // code itself.
                if (ServerPackNames.ContainsKey(sp))
                {
                    result = ServerPackNames[sp];
                }
            }

            return result;
        }
        #endregion
    }
}
