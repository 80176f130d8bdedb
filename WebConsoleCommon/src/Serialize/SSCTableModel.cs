/*
 * Keeps a table's data objects in a list that runs alongside the serialized rows, and builds each
 * row by calling the subclass's ConvertToCell once per column. The TableModelType decides paging.
 * In AllDataWebServer mode every row is held and the rows getter slices out the parent view's
 * current page. In OnePageDataWebServer mode every object is held, but rowsField holds only the
 * page ChangePage last built. In OnePageDataMangerServer mode the caller supplies one page and the
 * total count. Sorting goes to an SSCTableRowSorter, and paging or sorting needs the model
 * attached to an SSCTableView through its tableModel setter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WebConsole.Common.Util;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// Table Model的抽象基类，一个具体的页面只需从该类继承一个Table Model就可以了
    /// </summary>
    public abstract class SSCTableModel : SSCDataType
    {

        /// <summary>
        /// In AllDataWebServer mode this holds every row; in the one-page modes it holds only the
        /// current page. It is null after RemoveAllRows.
        /// </summary>
        private SSCTableRow[] rowsField;

        [Serialize(true)]
        public SSCTableRow[] rows {
            get { 
                // The one-page modes already hold just the page to show, so the rows are returned
                // as they are.
                if(tableModelType==TableModelType.OnePageDataWebServer|| TableModelType==TableModelType.OnePageDataMangerServer)
                {
                    return rowsField;
                }
                else if (rowsField != null) {

                    // Every other mode slices the current page out of the full array using the
                    // parent view, which must already be set.
                    int pageNo = parentViewField.currentPage;
                    int maxRows = parentViewField.maxRows;
                    // A page size of zero means no paging, so every row is returned.
                    if (maxRows != 0)
                    {
                        // Example: page 3 with 20 rows per page over 45 rows gives startRow 40 and
                        // endRow 59. endRow is clipped to 44, so 5 rows are copied.
                        int totalPageNumber = (rowsField.Length + maxRows - 1) / maxRows;
                        if (pageNo > totalPageNumber)
                        {
                            pageNo = totalPageNumber;
                        }
                        if (pageNo < 1)
                        {
                            pageNo = 1;
                        }
                        int startRow = (pageNo - 1) * maxRows;
                        int endRow = (startRow + maxRows) - 1;
                        if (rowsField.Length - 1 < endRow)
                        {
                            endRow = rowsField.Length - 1;
                        }
                        int length = (endRow - startRow) + 1;
                        SSCTableRow[] tableRows = new SSCTableRow[length];
                        Array.Copy(rowsField, startRow, tableRows, 0, length);
                        return tableRows;
                    }
                    return rowsField;
                }

                // Reached when rowsField is null, as after RemoveAllRows, outside the one-page
                // modes.
                return null; 
            }

            // Setting replaces the whole stored array, not a page. The AllDataWebServer sorter
            // writes its reordered rows back through here.
            set { rowsField = value; }
        }

        /// <summary>
        /// Row total used only in OnePageDataMangerServer mode, where the model holds a single
        /// page; it is set through TotalRowCount.
        /// </summary>
        private int totalRowCountField;

        private SSCTableRow headerField;

        [Serialize(true)]
        public SSCTableRow head {
            get { return headerField; }
            set { headerField = value; }
        }

        /// <summary>
        /// Direction of the last Sort call. It starts ascending and only Sort changes it.
        /// </summary>
        private bool isAscField=true;
        /// <summary>
        /// 当前的排序方式
        /// </summary>
        [Serialize(true)]
        public bool isAsc {
            get { return isAscField; }
        }
        
        //获取当前数据条目
        private List<object> objectList = new List<object>();

        /// <summary>
        /// Fixed by the constructor. Every row built by CreateTableRow gets exactly this many
        /// cells.
        /// </summary>
        private int currentColumnCount;

        /// <summary>
        /// Replaced by SetSorter and by SetOnePageDataWebServerObjects. Sort binds it to this model
        /// again before every use.
        /// </summary>
        private SSCTableRowSorter sorter;

        /// <summary>
        /// Column of the last Sort call, starting at 0. ChangePage reads the sorted order of this
        /// column.
        /// </summary>
        private int columnField;
        /// <summary>
        /// 当前是根据列几来排序的
        /// </summary>
        [Serialize(true)]
        public int column {
            get { return columnField; }
        }

        /// <summary>
        /// Back-reference set by SSCTableView.tableModel. The rows getter outside the one-page
        /// modes and Sort in OnePageDataWebServer mode both dereference it.
        /// </summary>
        private SSCTableView parentViewField;

        public SSCTableView parentView {
            get { return parentViewField; }
            set { parentViewField = value; }
        }

        /// <summary>
        /// Ids for OnePageDataWebServer mode, indexed like the object list. When set, ChangePage
        /// reads one entry for every object it shows, so it needs one id per object.
        /// </summary>
        private string[] rowIds;

        /// <summary>
        /// Ids whose rows are marked disabled at the moment CreateTableRow builds them. Rows built
        /// earlier are not updated.
        /// </summary>
        private Collection<string> disabledRowIds;

        /// <summary>
        /// The one-argument constructor leaves this at the enum's default value.
        /// SetOnePageDataWebServerObjects switches it to OnePageDataWebServer.
        /// </summary>
        private TableModelType tableModelType;

        public TableModelType TableModelType
        {
            get { return tableModelType; }
        }


        public int TotalRowCount
        {
            get {

                switch (this.tableModelType)
                { 
                    // Both modes hold every data object, so the object count is the total even
                    // when rowsField holds only one page.
                    case TableModelType.AllDataWebServer:
                    case TableModelType.OnePageDataWebServer:
                        if (this.objectList != null)
                        {
                            return this.objectList.Count;
                        }
                        break;
                    // Only this mode keeps a total given by the caller, because the model receives
                    // one page at a time.
                    case TableModelType.OnePageDataMangerServer:
                        return this.totalRowCountField;
                }
                // Any other type, or a null object list, reports zero rows.
                return 0;
                
            }
            set {
                // Outside OnePageDataMangerServer mode the value is ignored, because the total
                // there comes from the object list.
                if (this.tableModelType == TableModelType.OnePageDataMangerServer)
                {
                    this.totalRowCountField = value;
                }
            }
        }


        protected SSCTableModel(int columnCount)
        {
            // Zero or negative counts throw ArgumentException, so every row has at least one cell.
            if (columnCount <= 0)
            {
                throw new ArgumentException("TableModel's columnCount must larger than 0.");
            }
            // Starts as an empty array rather than null, so GetRowCount returns 0 and AddRow can
            // append at once.
            rowsField = new SSCTableRow[0];
            currentColumnCount = columnCount;
            // A default sorter bound to this model lets Sort work without SetSorter. Its sort
            // index starts empty, which ChangePage treats as no sort.
            sorter = new SSCTableRowSorter();
            sorter.SetModel(this);
        }

        protected SSCTableModel(int columnCount,TableModelType tableModelType)
            : this(columnCount)
        {
            this.tableModelType = tableModelType;
        }

        /// <summary>
        /// 每一行都对应一个object转换出来的cell，cell中包括具体的值
        /// </summary>
        /// <param name="obj">每一行都会对应一个object，表示这个书中包括的所有的资源</param>
        /// <param name="column">这个object中的cell对应的列索引</param>
        /// <returns>这点这一行的第几列的值</returns>
        public abstract SSCTableCell ConvertToCell(object obj, int column);

        /// <summary>
        /// Builds one row by asking ConvertToCell for columns 0 to currentColumnCount-1 of the same
        /// object, then copies the id, flags and children onto it. The disabled flag is decided
        /// here, from the disabled id collection as it stands at this moment.
        /// </summary>
        private SSCTableRow CreateTableRow(object obj, string rowId, bool showCheckbox, bool isSelected, SSCTableRow[] childNodes) {
            SSCTableRow row = new SSCTableRow(currentColumnCount);
            SSCTableCell[] tableCells = new SSCTableCell[currentColumnCount];
            for (int i = 0; i < currentColumnCount; i++)
            {
                tableCells[i] = ConvertToCell(obj, i);
            }
            row.cells = tableCells;
            row.rowId = rowId;
            row.selected = isSelected;
            row.childNodes = childNodes;
            row.showCheckbox = showCheckbox;
            if (disabledRowIds != null && disabledRowIds.Contains(rowId)) {
                row.disabled = true;
            }
            return row;
        }

        /// <summary>
        /// 获取当前表的行数
        /// </summary>
        /// <returns>行数</returns>
        public int GetRowCount() {
            // Counts rowsField, which in OnePageDataWebServer mode is the current page only.
            // TotalRowCount gives the total.
            if (rowsField != null) {
                return rowsField.Length;
            }
            return 0;
        }

        /// <summary>
        /// 获取表格指定行、列的排序的对象，用于排序算法中
        /// </summary>
        /// <param name="rowCount">指定的行索引</param>
        /// <param name="columnCount">指定的列索引</param>
        /// <returns>该行的该列用于排序算法的对象</returns>
        public object GetSortValueAt(int rowCount, int columnCount) {
            // Reads the full rowsField, not the paged view. An out-of-range row or column, a null
            // row or a null cell all give null instead of an exception. The AllDataWebServer
            // sorter calls this from row 0 on, up to the first value that is not null, to choose a
            // fallback comparer.
            object sortValue = null;
            if (rowCount >= 0 && rowCount < this.GetRowCount()) {
                SSCTableRow row = rowsField[rowCount];
                if (row != null && row.cells != null && columnCount >= 0 && columnCount < row.cells.Length)
                {
                    SSCTableCell cell = row.cells[columnCount];
                    if (cell != null)
                    {
                        sortValue = cell.GetSortValue();
                    }
                }
            }
            return sortValue;
        }

        /// <summary>
        /// 获取数据对象集合
        /// </summary>
        /// <returns>object[]</returns>
        public object[] GetObjects() {
            // Returns a copy, so changing the array leaves the model unchanged.
            return this.objectList.ToArray();
        }

        public SSCTableRow[] GetAllRows()
        {
            // Returns the stored array itself, unpaged. In OnePageDataWebServer mode that is only
            // the page ChangePage last built.
            return rowsField;
        }

        /// <summary>
        /// 获取当前指定行的对象
        /// </summary>
        /// <param name="rowIndex">指定行号</param>
        /// <returns>对应行的对象</returns>
        public object GetObjectAt(int rowIndex) {
            object obj = null;
            // An out-of-range index gives null. The index counts into the object list, which in
            // OnePageDataWebServer mode covers every object, not just the page.
            if (objectList != null && rowIndex >= 0 && rowIndex < objectList.Count) {
                obj = objectList[rowIndex];
            }
            return obj;
        }


        /// <summary>
        /// 设置Table Model指定的数据对象
        /// </summary>
        /// <param name="objectArray">数据对象集合</param>
        public void SetObjects(object[] objectArray) {
            // With no arrays, every row gets an empty-string id, a checkbox, no selection and no
            // children.
            SetObjects(objectArray, null, null, null);
        }
        
        /// <summary>
        /// 设置Table Model指定的数据对象，指定每一条对象的id（用于checkbox时）
        /// </summary>
        /// <param name="objectArray">数据对象集合</param>
        /// <param name="rowIdArray">数据对象的id</param>
        public void SetObjects(object[] objectArray, string[] rowIdArray)
        {
            SetObjects(objectArray, rowIdArray, null, null);
        }
        
        /// <summary>
        /// 设置Table Model指定的数据对象，指定每一条对象的id（用于checkbox时）与被选中状态
        /// </summary>
        /// <param name="objectArray">数据对象集合</param>
        /// <param name="rowIdArray">数据对象的id</param>
        /// <param name="isSelectedArray">每条数据的选中状态</param>
        public void SetObjects(object[] objectArray, string[] rowIdArray, bool[] isSelectedArray)
        {
            SetObjects(objectArray, rowIdArray, isSelectedArray, null);
        }
        
        /// <summary>
        /// 设置Table Model指定的数据对象，指定每一条对象的id（用于checkbox时）、被选中状态以及树形树形结构
        /// </summary>
        /// <param name="objectArray">数据对象集合</param>
        /// <param name="rowIdArray">数据对象的id</param>
        /// <param name="isSelectedArray">每条数据的选中状态</param>
        /// <param name="multiChildNodes">每条数据的子数据集合，用于树形结构的表格</param>
        public void SetObjects(object[] objectArray, string[] rowIdArray, bool[] isSelectedArray, SSCTableRow[][] multiChildNodes)
        {
            SetObjects(objectArray, rowIdArray, null, isSelectedArray, multiChildNodes);
        }

        /// <summary>
        /// Appends one row per object after the existing rows without clearing them, so call
        /// RemoveAllRows first to replace the contents. Each parallel array is optional and may be
        /// shorter than objectArray; missing entries fall back to defaults. Example: three objects
        /// with a two-element rowIdArray give the third row the id string.Empty.
        /// </summary>
        public void SetObjects(object[] objectArray, string[] rowIdArray, bool[] showCheckboxArray, bool[] isSelectedArray, SSCTableRow[][] multiChildNodes) {
            // A null objectArray leaves the model unchanged.
            if (objectArray != null) {
                int cnt = 0;
                foreach (object obj in objectArray) {
                    string rowId = string.Empty;
                    bool showCheckbox = true;
                    bool isSelected = false;
                    SSCTableRow[] childNodes = null;
                    if (rowIdArray != null && rowIdArray.Length > cnt) {
                        rowId = rowIdArray[cnt];
                    }
                    if (showCheckboxArray != null && showCheckboxArray.Length > cnt) {
                        showCheckbox = showCheckboxArray[cnt];
                    }
                    if (isSelectedArray != null && isSelectedArray.Length > cnt) {
                        isSelected = isSelectedArray[cnt];
                    }
                    if (multiChildNodes != null && multiChildNodes.Length > cnt) {
                        childNodes = multiChildNodes[cnt];
                    }
                    // cnt counts the objects visited, which keeps each array entry matched to its
                    // object's position.
                    cnt++;
                    // Each AddRow inserts at the current end, so the rows keep the order of
                    // objectArray.
                    AddRow(obj, rowId, showCheckbox, isSelected, childNodes);
                }
            }
        }

        public void SetOnePageDataWebServerObjects(object[] objectArray)
        {
            this.SetOnePageDataWebServerObjects(objectArray, null, null, null);
        }

        public void SetOnePageDataWebServerObjects(object[] objectArray, TableSortIndexObject tableSortIndexObject)
        {
            this.SetOnePageDataWebServerObjects(objectArray, null, tableSortIndexObject, null);
        }
        public void SetOnePageDataWebServerObjects(object[] objectArray, string[] rowIdArray)
        {
            this.SetOnePageDataWebServerObjects(objectArray, rowIdArray, null, null);
        }

        public void SetOnePageDataWebServerObjects(object[] objectArray, TableSortIndexObject tableSortIndexObject, IComparer<object>[] comparators)
        {
            this.SetOnePageDataWebServerObjects(objectArray, null, tableSortIndexObject, comparators);
        }


        public void SetOnePageDataWebServerObjects(object[] objectArray, string[] rowIdArray, TableSortIndexObject tableSortIndexObject)
        {
            this.SetOnePageDataWebServerObjects(objectArray, rowIdArray, tableSortIndexObject, null);
        }

        /// <summary>
        /// Puts the model into OnePageDataWebServer mode with the full object list and a new sorter
        /// that holds the given sort index and column comparators. rowsField is not rebuilt here,
        /// so call ChangePage or Sort before reading the rows.
        /// </summary>
        public void SetOnePageDataWebServerObjects(object[] objectArray, string[] rowIdArray, TableSortIndexObject tableSortIndexObject, IComparer<object>[] comparators)
        {
            this.tableModelType = TableModelType.OnePageDataWebServer;
            // Copies the array into a new list that replaces earlier objects. The List constructor
            // throws on a null array.
            this.objectList = new List<object>(objectArray);
            this.rowIds = rowIdArray;
            // The new sorter has no model yet. Sort binds it with SetModel before sorting.
            SSCTableRowSorter rowSorter = new SSCTableRowSorter();
            rowSorter.SetSortObject(tableSortIndexObject);
            // Comparators are matched to columns by their array position.
            rowSorter.SetComparator(comparators);
            this.SetSorter(rowSorter);
        }

        /// <summary>
        /// 设置Table Model的某一行的对象为指定的对象
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <param name="rowIndex">指定的行索引</param>
        public void SetObjectAt(object obj, int rowIndex) {
            // Uses a null row id.
            SetObjectAt(obj, null, rowIndex);
        }
        
        /// <summary>
        /// 设置Table Model的某一行的对象为指定的对象（改变行Object很少用）
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <param name="rowId">对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">指定的行索引</param>
        public void SetObjectAt(object obj, string rowId, int rowIndex)
        {
            SetObjectAt(obj, rowId, rowIndex, false, null);
        }
        
        /// <summary>
        /// 设置Table Model的某一行的对象为指定的对象（改变行Object很少用）
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <param name="rowId">对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">指定的行索引</param>
        /// <param name="isSelected">制定是否选中</param>
        public void SetObjectAt(object obj, string rowId, int rowIndex, bool isSelected)
        {
            SetObjectAt(obj, rowId, rowIndex, isSelected, null);
        }
        
        /// <summary>
        /// 设置Table Model的某一行的对象为指定的对象（改变行Object很少用）
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <param name="rowId">对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">指定的行索引</param>
        /// <param name="isSelected">制定是否选中</param>
        /// <param name="childNodes">指定该对象的子Object，树形结构</param>
        public void SetObjectAt(object obj, string rowId, int rowIndex, bool isSelected, SSCTableRow[] childNodes)
        {
            SetObjectAt(obj, rowId, rowIndex, true, isSelected, childNodes);
        }

        /// <summary>
        /// Replaces both the object and the rebuilt row at rowIndex. Indexes outside rowsField are
        /// ignored, and the object list must hold at least as many entries as rowsField.
        /// </summary>
        public void SetObjectAt(object obj, string rowId, int rowIndex, bool showCheckbox, bool isSelected, SSCTableRow[] childNodes) { 
            if(rowIndex>=0 && rowIndex<GetRowCount()) {
                objectList[rowIndex] = obj;
                rowsField[rowIndex] = CreateTableRow(obj, rowId, showCheckbox, isSelected, childNodes);
            }
        }

        /// <summary>
        /// 在当前的table中的最后一行添加一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        public void AddRow(object obj) {
            // Passes a null row id, whereas SetObjects uses string.Empty for a missing id.
            AddRow(obj, null);
        }

        /// <summary>
        /// 在当前的table中的最后一行添加一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        public void AddRow(object obj, string rowId)
        {
            AddRow(obj, rowId, false);
        }

        /// <summary>
        /// 在当前的table中的最后一行添加一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="isSelected">该行是不是被选中了</param>
        public void AddRow(object obj, string rowId, bool isSelected)
        {
            AddRow(obj, rowId, isSelected, null);
        }

        /// <summary>
        /// 在当前的table中的最后一行添加一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="isSelected">该行是不是被选中了</param>
        /// <param name="childNodes">树形结构的表格，该行对象下面的子对象数组</param>
        public void AddRow(object obj, string rowId, bool isSelected, SSCTableRow[] childNodes)
        {
            AddRow(obj, rowId, true, isSelected, childNodes);
        }

        public void AddRow(object obj, string rowId, bool showCheckbox, bool isSelected, SSCTableRow[] childNodes) {
            // Appending is an insert at GetRowCount, the current length of rowsField.
            InsertRow(obj, rowId, GetRowCount(), showCheckbox, isSelected, childNodes);
        }

        /// <summary>
        /// 在当前table的中间插入一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowIndex">需要插入新行的行索引</param>
        public void InsertRow(object obj, int rowIndex)
        {
            InsertRow(obj, null, rowIndex);
        }

        /// <summary>
        /// 在当前table的中间插入一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">需要插入新行的行索引</param>
        public void InsertRow(object obj, string rowId, int rowIndex)
        {
            InsertRow(obj, rowId, rowIndex, false);
        }

        /// <summary>
        /// 在当前table的中间插入一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">需要插入新行的行索引</param>
        /// <param name="isSelected">该行是不是被选中了</param>
        public void InsertRow(object obj, string rowId, int rowIndex, bool isSelected)
        {
            InsertRow(obj, rowId, rowIndex, isSelected, null);
        }

        /// <summary>
        /// 在当前table的中间插入一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">需要插入新行的行索引</param>
        /// <param name="isSelected">该行是不是被选中了</param>
        /// <param name="childNodes">树形结构的表格，该行对象下面的子对象数组</param>
        public void InsertRow(object obj, string rowId, int rowIndex, bool isSelected, SSCTableRow[] childNodes) {
            InsertRow(obj, rowId, rowIndex, true, isSelected, childNodes);
        }

        /// <summary>
        /// 在当前table的中间插入一个新的数据对象
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="rowId">数据对象的id（主Key，用于取数据库中的指定数据用的）</param>
        /// <param name="rowIndex">需要插入新行的行索引</param>
        /// <param name="showCheckbox">是否需要显示该行前面的checkbox</param>
        /// <param name="isSelected">该行是不是被选中了</param>
        /// <param name="childNodes">树形结构的表格，该行对象下面的子对象数组</param>
        public void InsertRow(object obj, string rowId, int rowIndex, bool showCheckbox, bool isSelected, SSCTableRow[] childNodes) {
            // The object goes in first. List.Insert throws ArgumentOutOfRangeException for a
            // negative index or one past the end, before any row is built.
            objectList.Insert(rowIndex, obj);
            // Rebuilds the array through a list. A null rowsField, as after RemoveAllRows, starts
            // from an empty list.
            List<SSCTableRow> list = rowsField != null ? new List<SSCTableRow>(rowsField) : new List<SSCTableRow>();
            SSCTableRow row = CreateTableRow(obj, rowId, showCheckbox, isSelected, childNodes);
            list.Insert(rowIndex, row);
            rowsField = list.ToArray();
        }

        /// <summary>
        /// 删除指定的Row
        /// </summary>
        /// <param name="rowIndex">需要删除行的索引</param>
        public void RemoveRow(int rowIndex) {
            // Indexes outside rowsField are ignored. Otherwise the object and the row at the same
            // index are both removed.
            if (rowIndex >= 0 && rowIndex < GetRowCount()) {
                objectList.RemoveAt(rowIndex);
                int existCount = 0;
                if (rowsField != null) {
                    existCount = rowsField.Length;
                }
                if (existCount > 0) {
                    List<SSCTableRow> list = new List<SSCTableRow>(rowsField);
                    list.RemoveAt(rowIndex);
                    rowsField = list.ToArray();
                }
            }
        }

        /// <summary>
        /// 删除所有的行，刷新Table显示
        /// </summary>
        public void RemoveAllRows() {
            objectList.Clear();
            // Leaves rowsField null rather than empty. GetRowCount then reports 0 and InsertRow
            // starts a new array.
            rowsField = null;
        }

        /// <summary>
        /// 设置该表格排序所用的比较器
        /// </summary>
        /// <param name="sorter"></param>
        public void SetSorter(SSCTableRowSorter sorter)
        {
            // Passing null here makes Sort return false.
            this.sorter = sorter;
        }

        /// <summary>
        /// 执行排序动作，直接改变当前表格的排序方式
        /// </summary>
        /// <param name="column">根据哪一列排序</param>
        /// <param name="isAsc">是正序还是反序</param>
        /// <returns>表格排序成功完成之后返回true，否则返回false</returns>
        public bool Sort(int column, bool isAsc)
        {
            if (sorter == null) {
                return false;
            }

            // Binds the sorter to this model every time, because a sorter from SetSorter or
            // SetOnePageDataWebServerObjects may hold another model or none.
            sorter.SetModel(this);

            // These are stored before sorting, so the serialized column and isAsc show the
            // requested order and ChangePage reads the right column.
            this.isAscField = isAsc;
            this.columnField = column;
            //进行排序
            sorter.Sort(column, isAsc,tableModelType);

            // In this mode the sorter only reorders index entries, so the visible page is rebuilt
            // from the new order, which needs parentView set. Other modes return true even when
            // the sorter did nothing.
            if (tableModelType == TableModelType.OnePageDataWebServer)
            { 
                this.ChangePage(this.parentView.currentPage, this.parentView.maxRows); 
            }

            return true;
        }

        /// <summary>
        /// Rebuilds rowsField as one page of the object list, in stored order or through the sorted
        /// index of the current column. Example: 45 objects, maxRows 20 and currentPage 5 give 3
        /// pages; the page is clamped to 3, building starts at index 40, and 5 rows are made.
        /// </summary>
        public void ChangePage(int currentPage, int maxRows)
        {
            // A null or empty object list leaves rowsField as it was.
            if (objectList != null && objectList.Count > 0)
            {
                // A zero or negative page size puts every object on one page.
                maxRows = maxRows <= 0?objectList.Count:maxRows;
                // This is ceiling division: 40 objects at 20 per page give 2 pages, and 41 give 3.
                int totalPageNumber = (objectList.Count % maxRows) != 0 ? (objectList.Count / maxRows + 1) : (objectList.Count / maxRows);
                currentPage = currentPage < 1 ? 1 : (currentPage > totalPageNumber ? totalPageNumber : currentPage);
                int defaultIndex = (currentPage - 1) * maxRows;
                // Stored order is used when the sorter has no sort index, no column lists, or no
                // list for the last sorted column.
                bool noSort = sorter.TableSortIndexObject == null || sorter.TableSortIndexObject.GetAllColumnSortIndexObject() == null || sorter.TableSortIndexObject.GetAllColumnSortIndexObject().Length==0 || sorter.TableSortIndexObject.GetColumnSortIndexObject(this.column)==null;

                List<SSCTableRow> sscList = new List<SSCTableRow>();
                for (int i = 0; i < maxRows; i++)
                {
                    if (i + defaultIndex >= objectList.Count)
                    {
                        break;
                    }

                    object obj = null;
                    string rowId = null;
                    if (noSort)
                    {
                        obj = objectList[i + defaultIndex];
                        if (rowIds != null)
                        {
                            rowId = rowIds[i + defaultIndex];
                        }
                    }
                    else
                    {
                        // The entry at sorted position i+defaultIndex carries the object's
                        // original index, which selects both the object and its id.
                        int realIndex = sorter.GetCellSortIndexObject(this.columnField, i + defaultIndex).Index;
                        obj = objectList[realIndex];
                        if (rowIds != null)
                        {
                            rowId = rowIds[realIndex];
                        }
                    }
                    // Page rows are built with no checkbox, no selection and no children.
                    SSCTableRow row = CreateTableRow(obj, rowId, false, false, null);
                    sscList.Insert(sscList.Count, row);
                    
                }
                // If no row was built, the previous rows stay in place.
                if (sscList.Count > 0)
                {
                    rowsField = sscList.ToArray();
                }
            }

        }

        /// <summary>
        /// 设置disabled行
        /// </summary>
        /// <param name="ids">需要设置disabled的行</param>
        public void SetDisabledRowIds(Collection<string> ids) {
            // Stores the collection itself. It affects only rows that CreateTableRow builds
            // afterwards.
            disabledRowIds = ids;
        }
    }
}
