/*
 * Static helpers for the console's pages, grouped into checks, sorting, menus, session views and
 * time conversion. Sorting reads each row's property values by reflection into a key array, then
 * calls Array.Sort(keys, items) so the caller's array is reordered in place. The comparer is
 * picked from the type of the first key that is not null. View helpers reach the current perspective through the
 * "perspectiveManager" session entry: CENTER is the body view, and the body's WEST and EAST
 * children are the tree and detail views. Time helpers use the server's time zone or a per-session
 * client offset in minutes, and their string forms print nothing for DateTime.MinValue or
 * MaxValue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WebConsole.Common.Serialize;
using System.Web;
using System.Net;
using System.Collections;
using WebConsole.Common.Plugins;


namespace WebConsole.Common.Util
{
    /// <summary>
    /// Common general functions that focus on deal with string,and others.
    /// </summary>
    public class CommonUtility
    {
        /// <summary>
        /// 场景名称列表
        /// </summary>
        static List<string> ScenarioNameList = new List<string>()
        {
            "System_WindowsMasterSetup", "System_WindowsMasterSetupVM", "System_LinuxMasterSetup", "System_GetHardwareInfo"
        };

        /// <summary>
        /// 硬件场景
        /// </summary>
        public const string HWSCENARINO = "System_GetHardwareInfo";

        /// <summary>
        /// Limit in UTF-8 bytes, not characters, used by the one-argument CheckParaLength.
        /// </summary>
        public const int PARAMETMER_MAX = 131072;

        /// <summary>
        /// 检查场景名称是否在场景列表里,在列表里时返回false,否则返回true
        /// </summary>
        /// <param name="scenarioname"></param>
        /// <returns>在列表里时返回false,否则返回true</returns>
        public static bool CheckScenarioName(string scenarioname)
        {
            // A null name never equals a list entry, so it yields true.
            foreach (string tempstring in CommonUtility.ScenarioNameList)
            {
                if (tempstring.Equals(scenarioname, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CheckHWScenarioName(string scenarioname)
        {
            // Called on scenarioname itself, so a null name throws NullReferenceException here.
            if (scenarioname.Equals(CommonUtility.HWSCENARINO, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return true;
        }

        public static bool CheckParaLength(string strpara, int length)
        {
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
            // Counts encoded bytes: "abc" is 3, and two CJK characters are 6 because each takes 3
            // bytes. A length equal to the limit passes, and a null string throws
            // ArgumentNullException.
            int count = encode.GetByteCount(strpara);
            if (count > length)
            {
                return false;
            }
            return true;
        }

        public static bool CheckParaLength(string strpara)
        {
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
            int count = encode.GetByteCount(strpara);
            if (count > CommonUtility.PARAMETMER_MAX)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sort the specified object array by field name.
        /// The field value must be string.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName"></param>
        /// <param name="isReverse"></param>
        public static void Sort(object[] list, string fieldName, bool isReverse)
        {
            // Has two modes. With isReverse true, it only reverses the current order and reads no
            // fields, so it gives descending order only when the list is already sorted ascending.
            if (list == null || list.Length == 0)
            {
                return;
            }

            if (isReverse)//Reverse order.
            {
                Array.Reverse(list);
                isReverse = false;
                return;
            }

            // The property is looked up on the first element's type, so every element must expose
            // it, and each value must be a string or the cast throws.
            Type type = list[0].GetType();
            int count = list.Length;
            string[] sortField = new string[count];

            for (int i = 0; i < count; i++)
            {
                sortField[i] = (string)type.InvokeMember(fieldName, System.Reflection.BindingFlags.GetProperty, null, list[i], null);
            }

            // Reorders list to follow the sorted keys, using the default string comparer, which
            // places null keys first. The sort is not stable, so rows with equal keys may change
            // places.
            Array.Sort(sortField, list);

            isReverse = true;
        }

        /// <summary>
        /// Sort the specified object array with the specified field names
        /// </summary>
        /// <param name="list">the specofoed object array.</param>
        /// <param name="fieldNames">The specified field names</param>
        /// <param name="isAsc">order or not</param>
        public static void Sort(object[] list, string[] fieldNames, bool isAsc)
        {
            // Passes a null comparer, so one is picked from the type of the first key that is not null.
            Sort(list, fieldNames, null, isAsc);
        }

        /// <summary>
        /// Sort the specified object array with the specified field names
        /// </summary>
        /// <param name="list">the specofoed object array.</param>
        /// <param name="fieldNames">The specified field names</param>
        /// <param name="rowComparator">Comparator,deal with the compare</param>
        /// <param name="isAsc">order or not</param>
        public static void Sort(object[] list, string[] fieldNames, IComparer<object> rowComparator, bool isAsc)
        {
            if (list == null || list.Length == 0)
            {
                return;
            }

            int count = list.Length;

            // At first this only aliases list. Each field step replaces rowArray with a new array,
            // so list itself is untouched until the final sort.
            object[] rowArray = list;

            // fieldNames is a path, with each name read from the previous value. For
            // {"Address","Host"}, the key is row.Address.Host. With no names, the rows themselves
            // are the keys.
            for (int i = 0; i < fieldNames.Length; i++)
            {
                // The type is taken from the first value at each level. A null there throws, and
                // values of another type fail the property read.
                Type type = rowArray[0].GetType();

                List<object> rowList = new List<object>();
                for (int k = 0; k < count; k++)
                {
                    rowList.Add(type.InvokeMember(fieldNames[i], System.Reflection.BindingFlags.GetProperty, null, rowArray[k], null));
                }

                rowArray = rowList.ToArray();
            }
            if (rowComparator == null)
            {
                // Picked from the first key that is not null. If every key is null, the string
                // comparer is used.
                rowComparator = GetComparer(Array.Find(rowArray, delegate(object key) { return key != null; }));
            }
            Array.Sort(rowArray, list, rowComparator);

            if (!isAsc)
            {
                // Descending order is the ascending result reversed.
                Array.Reverse(list);
            }

        }

        /// <summary>
        /// Return the specified Comparator according to the object type.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IComparer<object> GetComparer(object obj)
        {
            IComparer<object> result = null;

            // The is checks match exact boxed types, so short, float or decimal keys fall through
            // to the string comparer.
            if (obj is int)
            {
                result = new IntComparator();
            }
            else if (obj is long)
            {
                result = new LongComparator();
            }
            else if (obj is double)
            {
                result = new DoubleComparator();
            }
            else if (obj is DateTime)
            {
                result = new DateTimeComparator();
            }
            else if (obj is IPAddress)
            {
                result = new IPAddressComparator();
            }
            else
            {
                result = new StringComparator();
            }

            return result;
        }

        /// <summary>
        /// Return 0 if x and y equal null.
        /// Return -1 if x equal null,but y not equal null.Otherwise,return -2.
        /// Return 1 if y equal null,but x not equal null.Otherwise,return -2.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private static int CheckNullComparator(object x, object y)
        {
            if (x == null && y == null)
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }
            return -2;
        }

        /// <summary>
        /// 现在主要添加对String、 int、 DateTime、 IPAdress四种类型的比较
        /// 以后如果遇到新的类型再添加
        /// </summary>
        private class StringComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                string a = x as string;
                string b = y as string;
                int result = CheckNullComparator(a, b);
                if (result != -2)
                {
                    return result;
                }
                return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Compares ordinally with case, so "B" sorts before "a" because uppercase code points are
        /// lower.
        /// </summary>
        private class StringNotIgnoreCaseComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                string a = x as string;
                string b = y as string;
                int result = CheckNullComparator(a, b);
                if (result != -2)
                {
                    return result;
                }
                return string.Compare(a, b, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Integers sort after values that are not integers, and two values that are not integers
        /// are equal. For two integers it returns the sign of their order, so 7 against 3 gives 1.
        /// </summary>
        private class IntComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (x is int)
                {
                    if (y is int)
                    {
                        int temp_x = Convert.ToInt32(x);
                        int temp_y = Convert.ToInt32(y);
                        return temp_x.CompareTo(temp_y);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (y is int)
                {
                    return -1;
                }
                else
                {
                    //N/A表示值不含int而含其他类型，不能比较,原样返回0，不排序
                    return 0;
                }
            }
        }

        private class LongComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (x is long)
                {
                    if (y is long)
                    {
                        long temp_x = Convert.ToInt64(x);
                        long temp_y = Convert.ToInt64(y);
                        // Only the order is returned, mapped to 1, -1 or 0.
                        if (temp_x > temp_y)
                        {
                            return 1;
                        }
                        else if (temp_x < temp_y)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (y is long)
                {
                    return -1;
                }
                else
                {
                    //N/A表示值不含int而含其他类型，不能比较,原样返回0，不排序
                    return 0;
                }
            }
        }

        private class DoubleComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (x is double)
                {
                    if (y is double)
                    {
                        double temp_x = Convert.ToDouble(x);
                        double temp_y = Convert.ToDouble(y);
                        int result = 0;
                        // A NaN passes none of the three tests, so result stays 0 and NaN compares
                        // equal to anything.
                        if ((temp_x - temp_y) < 0)
                        {
                            result = -1;
                        }
                        else if ((temp_x - temp_y) == 0)
                        {
                            result = 0;
                        }
                        else if ((temp_x - temp_y) > 0)
                        {
                            result = 1;
                        }
                        return result;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (y is double)
                {
                    return -1;
                }
                else
                {
                    //N/A表示值不含int而含其他类型，不能比较,原样返回0，不排序
                    return 0;
                }
            }
        }

        private class DateTimeComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (x is DateTime)
                {
                    if (y is DateTime)
                    {
                        DateTime temp_x = Convert.ToDateTime(x);
                        DateTime temp_y = Convert.ToDateTime(y);
                        // DateTime.Compare looks only at ticks, so values of different Kind are
                        // compared as if in the same zone.
                        return DateTime.Compare(temp_x, temp_y);
                    }
                    else
                    {
                        return 1;
                    }
                }

                if (y is DateTime)
                {
                    return -1;
                }
                else
                {
                    //N/A表示值不含int而含其他类型，不能比较,原样返回0，不排序
                    return 0;
                }
            }
        }

        private class IPAddressComparator : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                IPAddress ip_x = x as IPAddress;
                IPAddress ip_y = y as IPAddress;

                int result = CheckNullComparator(ip_x, ip_y);
                if (result != -2)
                {
                    return result;
                }

                byte[] bytes1 = ip_x.GetAddressBytes();
                byte[] bytes2 = ip_y.GetAddressBytes();
                string p1 = BitConverter.ToString(bytes1);
                string p2 = BitConverter.ToString(bytes2);

                return string.Compare(p1, p2, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// convert the specified Enum Object to string.
        /// Return null on error.
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static string ConvertEnumTypeToString(object enumType)
        {
            // Returned for null or for a value that is not an enum. Enum.GetName gives null when
            // the value matches no named member, such as a combined flags value.
            string result = "Unknown";
            if (enumType != null && enumType is System.Enum)
            {
                result = System.Enum.GetName(enumType.GetType(), enumType);
            }

            return result;
        }

        /// <summary>
        /// Convert the String to System.Enum.
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="stringType"></param>
        /// <returns></returns>
        public static System.Enum ConvertStringToEnum(Type enumType, string stringType)
        {
            // Enum.Parse is case-sensitive here. It accepts names or numeric strings and throws
            // ArgumentException for an unknown name.
            return (System.Enum)System.Enum.Parse(enumType, stringType);
        }

        /// <summary>
        /// StringSplit with comma ','.
        /// </summary>
        /// <param name="originString"></param>
        /// <returns></returns>
        public static string[] StringSplit(string originString)
        {
            return StringSplit(originString, ',');
        }

        /// <summary>
        /// StringSplit with all charactors.
        /// </summary>
        /// <param name="originString"></param>
        /// <param name="separator">StringSplit with any charactors.</param>
        /// <returns></returns>
        public static string[] StringSplit(string originString, char separator)
        {
            // Null input returns null, not an empty array. Empty entries are kept, so "a,,b" gives
            // {"a","","b"}, and "" gives {""}.
            string[] result = null;
            if (originString != null)
            {
                result = originString.Split(separator);
            }

            return result;
        }

        /// <summary>
        /// 判断当前请求是否是异步请求,满足以下条件的认为是异步请求
        /// Request的头信息里含有"x-prototype-version"
        /// </summary>
        /// <returns>如果是异步请求返回true,否则返回false</returns>
        public static bool IsAjaxRequest()
        {
            // Needs a current HTTP request. Only the header's presence matters, matched in any
            // case, and its value is ignored.
            string[] allKeys = HttpContext.Current.Request.Headers.AllKeys;
            bool isAjax = false;
            for (int i = 0; i < allKeys.Length; i++)
            {
                if ("x-prototype-version".Equals(allKeys[i].ToLower()))
                {
                    isAjax = true;
                }
            }
            return isAjax;
        }

        /// <summary>
        /// Create a instance of SSCMenu. Default pageSizeArray = [20, 50, 100].
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="pageSizeArray"></param>
        /// <returns></returns>
        public static SSCMenu CreateDisplayCountCombBox(string menuId, int[] pageSizeArray)
        {
            // A null array yields a menu with only its id. For menuId "grid" and sizes {20,50},
            // the items get ids "grid_pagesize_20" and "grid_pagesize_50", with name and action
            // "20" and "50", and the first item is selected.
            SSCMenu combBox = new SSCMenu();
            combBox.id = menuId;
            if (pageSizeArray != null)
            {
                for (int i = 0; i < pageSizeArray.Length; i++)
                {
                    SSCMenuItem menuItem = new SSCMenuItem();
                    menuItem.name = pageSizeArray[i].ToString();
                    menuItem.action = pageSizeArray[i].ToString();
                    menuItem.id = string.Format("{0}_pagesize_{1}", menuId, pageSizeArray[i]);
                    menuItem.selected = (i == 0);
                    combBox.Add(menuItem);
                }

            }
            return combBox;
        }

        /// <summary>
        /// Create a instance of SSCMenu.
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="pageSizeArray"></param>
        /// <param name="defaultValue">default value</param>
        /// <returns></returns>
        public static SSCMenu CreateDisplayCountCombBox(string menuId, int[] pageSizeArray, int defaultValue)
        {
            SSCMenu combBox = new SSCMenu();
            combBox.id = menuId;
            if (pageSizeArray != null)
            {
                for (int i = 0; i < pageSizeArray.Length; i++)
                {
                    SSCMenuItem menuItem = new SSCMenuItem();
                    menuItem.name = pageSizeArray[i].ToString();
                    menuItem.action = pageSizeArray[i].ToString();
                    menuItem.id = string.Format("{0}_pagesize_{1}", menuId, pageSizeArray[i]);
                    // Selects every item equal to defaultValue, so duplicates are all selected and
                    // an unmatched default leaves none selected.
                    menuItem.selected = (pageSizeArray[i] == defaultValue);
                    combBox.Add(menuItem);
                }

            }
            return combBox;
        }

        /// <summary>
        /// Convert the specified parameters to SSCMenu.
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="nameArray">Menu's strings.</param>
        /// <param name="actionArray">Menu's action.</param>
        /// <returns></returns>
        public static SSCMenu CreateActionCombBox(string menuId, string[] nameArray, string[] actionArray)
        {
            SSCMenu combBox = new SSCMenu();
            combBox.id = menuId;
            if (nameArray != null)
            {
                for (int i = 0; i < nameArray.Length; i++)
                {
                    SSCMenuItem menuItem = new SSCMenuItem();
                    menuItem.name = nameArray[i];
                    //action中的null替换成""
                    menuItem.action = (i < actionArray.Length) ? actionArray[i] : string.Empty;
                    // Ids come from the position, not the action, so for menuId "m" they are
                    // "m_action_0", "m_action_1" and so on.
                    menuItem.id = menuId + "_action_" + i.ToString();
                    menuItem.selected = (i == 0);
                    combBox.Add(menuItem);
                }
            }

            return combBox;
        }

        /// <summary>
        /// Convert the specified parameters to SSCMenu.
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="nameArray">Menu's strings.</param>
        /// <param name="actionArray">Menu's action.</param>
        /// <param name="defaultValue">the default value.</param>
        /// <returns></returns>
        public static SSCMenu CreateActionCombBox(string menuId, string[] nameArray, string[] actionArray, string defaultValue)
        {
            SSCMenu combBox = new SSCMenu();
            combBox.id = menuId;
            if (nameArray != null)
            {
                for (int i = 0; i < nameArray.Length; i++)
                {
                    SSCMenuItem menuItem = new SSCMenuItem();
                    menuItem.name = nameArray[i];
                    //action中的null替换成""
                    menuItem.action = (i < actionArray.Length) ? actionArray[i] : string.Empty;
                    menuItem.id = menuId + "_action_" + i.ToString();
                    // Selection compares string values, so every item whose action equals
                    // defaultValue is selected. Items without an action are never selected.
                    menuItem.selected = (i < actionArray.Length) ? (actionArray[i] == defaultValue) : false;
                    combBox.Add(menuItem);
                }
            }

            return combBox;
        }

        /// <summary>
        /// Get the selected treenodes. Return null if no node is matched with the given treenodeId.
        /// </summary>
        /// <param name="treenodeId"></param>
        /// <returns></returns>
        public static SSCTreeNode GetSelectTreeNode(string treenodeId)
        {
            // Returns null when there is no tree view or no "TreeModel" tree. A null or empty id
            // also returns null instead of reaching the tree search, which throws on null.
            SSCTreeNode returnnode = null;

            DefaultTreeView treeView = GetTreeView();
            if (treeView != null)
            {
                SSCTree tree = treeView["TreeModel"] as SSCTree;
                if (tree != null && !String.IsNullOrEmpty(treenodeId))
                {
                    returnnode = tree.GetTreeNodeById(treenodeId);
                }
            }

            return returnnode;
        }

        /// <summary>
        /// 得到总的用户界面
        /// </summary>
        /// <returns></returns>
        public static IView GetBodyView()
        {
            IView bodyView = null;
            //Get the perspective data from session
            IPerspectiveManager perspectiveManager = HttpContext.Current.Session["perspectiveManager"] as IPerspectiveManager;
            if (perspectiveManager != null)
            {
                IPerspective perspective = perspectiveManager.CurrentPerspective;

                if (perspective != null && perspective.Views != null && perspective.Views.ContainsKey("CENTER"))
                {
                    bodyView = perspective.Views["CENTER"];
                }
            }
            return bodyView;
        }

        /// <summary>
        /// 得到详细（两上中下三层，三层中的下面那层）视图
        /// </summary>
        /// <returns></returns>
        public static DefaultView GetDetailView()
        {
            IView bodyView = GetBodyView();

            DefaultView detailView = null;

            if (bodyView != null && bodyView.Views != null && bodyView.Views.ContainsKey("EAST"))
            {
                // Null when the "EAST" child is missing or is not a DefaultView.
                detailView = bodyView.Views["EAST"] as DefaultView;
            }

            return detailView;
        }

        /// <summary>
        /// get DefaultTreeView
        /// </summary>
        /// <returns></returns>
        public static DefaultTreeView GetTreeView()
        {
            IView bodyView = GetBodyView();

            DefaultTreeView treeView = null;

            if (bodyView != null && bodyView.Views != null && bodyView.Views.ContainsKey("WEST"))
            {
                // Null when the "WEST" child is missing or is not a DefaultTreeView.
                treeView = bodyView.Views["WEST"] as DefaultTreeView;
            }

            return treeView;
        }

        /// <summary>
        /// Init the specified detail view.
        /// </summary>
        public static void InitDetailView()
        {
            DefaultView detailView = GetDetailView();

            // Does nothing when there is no detail view.
            if (detailView != null)
            {
                detailView.Init();
            }
        }

        /// <summary>
        /// Clear the specified detail view.
        /// </summary>
        public static void ClearDetailViewData()
        {
            DefaultView detailView = GetDetailView();
            if (detailView != null)
            {
                detailView.Destroy();
            }
        }
        /// <summary>
        /// Save Detail View Data To Session
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveDetailViewDataToSession(string key, object value)
        {
            DefaultView detailView = GetDetailView();

            // When there is no detail view, the value is silently dropped. Otherwise it lives as
            // long as that view object stays in the session.
            if (detailView != null)
            {
                detailView[key] = value;
            }
        }

        /// <summary>
        /// Get DetailView DataFrom Session.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static object GetDetailViewDataFromSession(string key)
        {
            DefaultView detailView = GetDetailView();

            if (detailView == null)  //opitmized on 2009/8/15
            {
                return null;
            }
            return detailView[key];
        }

        /// <summary>
        /// 在Detail View中设置TableView
        /// </summary>
        /// <param name="tableView"></param>
        /// <param name="tableViewId"></param>
        public static void SaveDetailTableView(SSCTableView tableView, string tableViewId)
        {
            // The table view is stored under its own id, so two tables with the same id overwrite
            // each other.
            SaveDetailViewDataToSession(tableViewId, tableView);
        }

        /// <summary>
        /// 在Detail View取得对应的TableView
        /// </summary>
        /// <param name="tableViewId"></param>
        /// <returns></returns>
        public static SSCTableView GetDetailTableView(string tableViewId)
        {
            // Returns null when the stored object is not a SSCTableView.
            return GetDetailViewDataFromSession(tableViewId) as SSCTableView;
        }

        /// <summary>
        /// 根据传入的SSCTableCell的列表创建对应的SSCTableRow
        /// </summary>
        /// <param name="cellList"></param>
        /// <returns></returns>
        public static SSCTableRow CreateSSCTableRow(List<SSCTableCell> cellList)
        {
            if (cellList == null)
            {
                return null;
            }

            SSCTableRow row = new SSCTableRow(cellList.Count);
            // ToArray copies the list, so later changes to cellList do not reach the row. An empty
            // list gives a row with no cells.
            row.cells = cellList.ToArray();

            return row;
        }

        /// <summary>
        /// 根据传入的SSCTableModel创建对应的SSCTableView
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static SSCTableView CreateSSCTableView(SSCTableModel model)
        {
            if (model == null)
            {
                return null;
            }

            SSCTableView tableView = new SSCTableView();
            // The view starts on page 1. maxRows is read once here, so rows added to the model
            // later do not update it.
            tableView.currentPage = 1;
            tableView.maxRows = model.GetRowCount();
            tableView.tableModel = model;
            return tableView;
        }

        #region 0830时区计算

        /// <summary>
        /// Convert the date and time from the UTC to the web server time zone.
        /// </summary>
        /// <param name="utcDateTime">A date and time in UTC.</param>
        /// <returns>date and time in Web Server</returns>
        public static DateTime DateTimeConverterFromUtcToWebServer(DateTime utcDateTime)
        {
            TimeZone timeZone = TimeZone.CurrentTimeZone;
            // TimeZone.ToLocalTime returns a value of Local kind unchanged and treats an
            // Unspecified kind as UTC.
            return timeZone.ToLocalTime(utcDateTime);
        }

        /// <summary>
        /// Convert the date and time from the web server's time zone to UTC.
        /// </summary>
        /// <param name="webServerDateTime"></param>
        /// <returns>date and time in UTC</returns>
        public static DateTime DateTimeConverterFromWebServerToUtc(DateTime webServerDateTime)
        {
            // ToUniversalTime treats an Unspecified kind as server local time and returns a Utc
            // value unchanged.
            return webServerDateTime.ToUniversalTime();
        }

        /// <summary>
        /// Convert the date and time from UTC to the client's time zone.
        /// </summary>
        /// <param name="utcDateTime">A date and time in UTC.</param>
        /// <returns>date and time in client</returns>
        public static DateTime DateTimeConverterFromUtcToClient(DateTime utcDateTime)
        {
            int offset = 0;
            // The offset is in minutes, and a positive value means the client is ahead of UTC. A
            // missing value or one that is not an int counts as 0, leaving the time unchanged.
            if (HttpContext.Current.Session["clientutcoffset"] is int)
            {
                offset = (int)HttpContext.Current.Session["clientutcoffset"];
            }
            TimeSpan span = new TimeSpan(0, offset, 0);
            DateTime temp = utcDateTime + span;
            // With offset 480, 02:00 UTC becomes 10:00. The result is rebuilt from ticks with Kind
            // set to Local.
            return new DateTime(temp.Ticks, System.DateTimeKind.Local);
        }

        /// <summary>
        /// Convert the date and time from client's time zone to UTC.
        /// </summary>
        /// <param name="clientDateTime">A date and time in the client's time zone.</param>
        /// <returns>date and time in UTC</returns>
        public static DateTime DateTimeConverterFromClientToUtc(DateTime clientDateTime)
        {
            int offset = 0;
            if (HttpContext.Current.Session["clientutcoffset"] is int)
            {
                offset = (int)HttpContext.Current.Session["clientutcoffset"];
            }
            TimeSpan span = new TimeSpan(0, offset, 0);
            // Subtracts the same session offset, the inverse of DateTimeConverterFromUtcToClient.
            // With 480, 10:00 client time becomes 02:00 UTC.
            DateTime temp = clientDateTime - span;
            return new DateTime(temp.Ticks, System.DateTimeKind.Utc);
        }

        /// <summary>
        /// Convert the date and time from the web server's time zone to the client's time zone.
        /// </summary>
        /// <param name="webServerDateTime"></param>
        /// <returns>date and time in client</returns>
        public static DateTime DateTimeConverterFromWebServerToClient(DateTime webServerDateTime)
        {
            // Goes through UTC, so both the server zone and the session offset apply.
            DateTime utcTime = DateTimeConverterFromWebServerToUtc(webServerDateTime);
            return DateTimeConverterFromUtcToClient(utcTime);

        }

        /// <summary>
        /// Convert the date and time from the client's time zone to the web server's time zone.
        /// </summary>
        /// <param name="clientDateTime"></param>
        /// <returns>date and time in web server</returns>
        public static DateTime DateTimeConverterFromClientToWebServer(DateTime clientDateTime)
        {
            // The UTC step marks the value as Utc, which lets ToLocalTime convert it to server
            // time.
            DateTime utcTime = DateTimeConverterFromClientToUtc(clientDateTime);

            return DateTimeConverterFromUtcToWebServer(utcTime);
        }

        /// <summary>
        /// If returned false,dateTime maybe MaxValue or MinValue,see DateTime define.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private static bool IsValidDateTime(DateTime dateTime)
        {
            bool result = false;

            // Both bounds are strict, so DateTime.MinValue, which is also default(DateTime), and
            // DateTime.MaxValue are both rejected.
            if (DateTime.MinValue.CompareTo(dateTime) < 0)
            {
                if (DateTime.MaxValue.CompareTo(dateTime) > 0)
                {
                    result = true;
                }
            }

            return result;

        }

        public static string ConverteDateTimeToString(DateTime dateTime, string format)
        {
            string result = string.Empty;
            // An unset MinValue date prints as "", so ConverteDateTimeToString(default(DateTime),
            // "yyyy-MM-dd") gives "".
            if (IsValidDateTime(dateTime))
            {
                result = dateTime.ToString(format);
            }

            return result;
        }

        public static string ConverteUtcToWebServerDateTimeToString(DateTime utcDateTime, string format)
        {
            string result = string.Empty;
            // The check runs on the input before conversion, so a value near MinValue can still
            // pass and then shift by the zone offset.
            if (IsValidDateTime(utcDateTime))
            {
                result = DateTimeConverterFromUtcToWebServer(utcDateTime).ToString(format);
            }

            return result;
        }

        public static string ConverteWebServerToUtcDateTimeToString(DateTime webServerDateTime, string format)
        {
            string result = string.Empty;
            if (IsValidDateTime(webServerDateTime))
            {
                result = DateTimeConverterFromWebServerToUtc(webServerDateTime).ToString(format);
            }

            return result;
        }

        public static string ConverteUtcToClientDateTimeToString(DateTime utcDateTime, string format)
        {
            string result = string.Empty;
            // The session offset is applied only after the input passes the MinValue and MaxValue
            // check.
            if (IsValidDateTime(utcDateTime))
            {
                result = DateTimeConverterFromUtcToClient(utcDateTime).ToString(format);
            }

            return result;
        }

        public static string ConverteClientToUtcDateTimeToString(DateTime clientDateTime, string format)
        {
            string result = string.Empty;
            if (IsValidDateTime(clientDateTime))
            {
                result = DateTimeConverterFromClientToUtc(clientDateTime).ToString(format);
            }

            return result;
        }

        public static string ConverteWebServerToClientDateTimeToString(DateTime webServerDateTime, string format)
        {
            string result = string.Empty;
            if (IsValidDateTime(webServerDateTime))
            {
                // Converts through UTC before formatting, so both the server zone and the client
                // offset apply to the printed time.
                result = DateTimeConverterFromWebServerToClient(webServerDateTime).ToString(format);
            }

            return result;
        }

        public static string ConverteClientToWebServerDateTimeToString(DateTime clientDateTime, string format)
        {
            string result = string.Empty;
            if (IsValidDateTime(clientDateTime))
            {
                // Removes the client offset and then applies the server zone before formatting.
                result = DateTimeConverterFromClientToWebServer(clientDateTime).ToString(format);
            }

            return result;
        }

        #endregion
    }
}
