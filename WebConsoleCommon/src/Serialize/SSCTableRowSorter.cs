/*
 * Sorts an SSCTableModel's data in one of two ways, chosen by the model's TableModelType. For
 * AllDataWebServer it reorders the model's row array by each row's cell sort value and writes it
 * back through the rows setter. For OnePageDataWebServer it leaves the rows alone and reorders the
 * chosen column's index entries in its TableSortIndexObject. ChangePage then reads those entries
 * to map page positions to original object indexes. Comparators are kept per column index, and the
 * model must be bound with SetModel before Sort.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using WebConsole.Common.Util;
namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 表格排序算法，该算法中最主要需要指定每列的比较器，因为只有比较器才知道该列是什么类型，以及如何比较
    /// </summary>
    public class SSCTableRowSorter
    {
        /// <summary>
        /// ChangePage checks this to decide whether a sorted order exists.
        /// </summary>
        public TableSortIndexObject TableSortIndexObject
        {
            get { return this.tableSortIndexObject; }
        }

        private SSCTableModel tableModel;

        /// <summary>
        /// Starts empty rather than null. SetSortObject may replace it with null, which makes the
        /// one-page sort do nothing.
        /// </summary>
        private TableSortIndexObject tableSortIndexObject = new TableSortIndexObject();

        public SSCTableRowSorter() { }

        /// <summary>
        /// SSCTableModel itself uses the parameterless constructor followed by SetModel.
        /// </summary>
        public SSCTableRowSorter(SSCTableModel model)
        {
            this.tableModel = model;
            
        }

        public IComparer<object> GetComparator(int column)
        {
            // A column without a comparator gives null, because a Hashtable lookup of a missing
            // key returns null.
            return comparatorHashTable[column] as IComparer<object>;
        }

        public void SetComparator(IComparer<object> comparator, int column)
        {
            comparatorHashTable[column] = comparator;
        }

        /// <summary>
        /// Array position j becomes column j. Null entries are stored too and read back as no
        /// comparator.
        /// </summary>
        public void SetComparator(IComparer<object>[] comparators)
        {
            if (comparators != null)
            {
                for (int j = 0; j < comparators.Length; j++)
                {
                    this.SetComparator(comparators[j], j);
                }
            }
        }

        public void SetSortObject(TableSortIndexObject tableSortObject)
        {
            this.tableSortIndexObject = tableSortObject;
        }

        /// <summary>
        /// rowIndex is a position in the column's current order, so after a sort this returns the
        /// entry ranked there, whose Index is the original object position. It gives null when the
        /// column or the position is missing.
        /// </summary>
        public SortIndexObject GetCellSortIndexObject(int column, int rowIndex)
        {
            
            if (this.tableSortIndexObject != null)
            {
                ColumnSortIndexObject columnSortIndexObject = this.tableSortIndexObject.GetColumnSortIndexObject(column);
                if (columnSortIndexObject != null)
                {
                   return columnSortIndexObject.GetCellSortIndexObject(rowIndex);
                }
            }
            return null;
            
        }

        public void SetModel(SSCTableModel model)
        {
            this.tableModel = model;
        }

        /// <summary>
        /// Comparators keyed by boxed column index.
        /// </summary>
        private Hashtable comparatorHashTable = new Hashtable();


        
        /// <summary>
        /// Dispatches on the model type. OnePageDataMangerServer and any other type fall through
        /// the switch without sorting.
        /// </summary>
        public void Sort(int sortColumn, bool isAsc,TableModelType tableModelType)
        {
            
            switch (tableModelType)
            { 
                case TableModelType.OnePageDataWebServer:
                    // With no sort index, or no list for this column, there is nothing to reorder
                    // and the page keeps its order.
                    if (this.tableSortIndexObject == null)
                    {
                        return;
                    }
                    ColumnSortIndexObject columnSortIndexObject = this.tableSortIndexObject.GetColumnSortIndexObject(sortColumn);
                    if (columnSortIndexObject == null)
                    {
                        return;
                    }
                    // Sorts a snapshot array. The column's own list is replaced only at the end.
                    SortIndexObject[] sortIndexObjectList = columnSortIndexObject.GetAllCellSortIndexObject();
                    //排序算法
                    IComparer<object> comparator = this.GetComparator(sortColumn);
                    IEnumerable<SortIndexObject> sortIndexObjectEnumer = null;
                    // OrderBy and OrderByDescending are stable, so equal values keep their
                    // previous relative order.
                    if (isAsc)
                    {
                        if (comparator != null)
                        {
                            sortIndexObjectEnumer = sortIndexObjectList.OrderBy(
                                    delegate(SortIndexObject t)
                                    {
                                        //获得排序列数据
                                        return t.ObjValue;
                                    }, comparator);
                        }
                        else
                        {
                            sortIndexObjectEnumer = sortIndexObjectList.OrderBy(
                                    delegate(SortIndexObject t)
                                    {
                                        //获得排序列数据
                                        return t.ObjValue;
                                    });
                        }
                    }
                    else
                    {
                        if (comparator != null)
                        {
                            sortIndexObjectEnumer = sortIndexObjectList.OrderByDescending(
                                   delegate(SortIndexObject t)
                                   {
                                        //获得排序列数据
                                        return t.ObjValue;
                                   }, comparator);
                        }
                        else
                        {
                            sortIndexObjectEnumer = sortIndexObjectList.OrderByDescending(
                                  delegate(SortIndexObject t)
                                  {
                                      //获得排序列数据
                                      return t.ObjValue;
                                  });
                        }

                    }

                    // Replaces the column's list with the sorted entries, each keeping its
                    // original Index. Example: values c, a, b at indexes 0, 1, 2 sorted ascending
                    // become (1,a), (2,b), (0,c), so page position 0 then shows object 1.
                    columnSortIndexObject.ChangeAllCellSortIndexObject(sortIndexObjectEnumer);
                    

                    break;

                    


                case TableModelType.AllDataWebServer:
                    // Needs a bound model. A table with one row or none is left as it is.
                    if (tableModel == null)
                    {
                        return;
                    }
                    //获取行数
                    int rowCount = this.tableModel.GetRowCount();
                    if (rowCount > 1)
                    {
                        //每一列转为数组
                        SSCTableRow[] tableRows = this.tableModel.GetAllRows();
                        // Without a column comparator, one is chosen by CommonUtility.GetComparer
                        // from the first sort value in this column that is not null.
                        IComparer<object> columnComparator = this.GetComparator(sortColumn);
                        if (columnComparator == null)
                        {
                            object obj = null;
                            for (int i = 0; obj == null && i < rowCount; i++)
                            {
                                obj = this.tableModel.GetSortValueAt(i, sortColumn);
                            }
                            columnComparator = CommonUtility.GetComparer(obj);
                        }
                        //排序算法
                        IEnumerable<SSCTableRow> rowEnumer = null;
                        // The sorted rows are written back through the model's rows setter,
                        // replacing the stored array.
                        if (isAsc == false)
                        {
                            // Each row is keyed by the sort value of its cell in sortColumn.
                            rowEnumer = tableRows.OrderByDescending<SSCTableRow, object>(
                                delegate(SSCTableRow t)
                                {
                                    //获得排序列数据
                                    return t.cells[sortColumn].GetSortValue();
                                }, columnComparator);
                        }
                        else
                        {
                            rowEnumer = tableRows.OrderBy(
                                delegate(SSCTableRow t)
                                {
                                    //获得排序列数据
                                    return t.cells[sortColumn].GetSortValue();
                                }, columnComparator);
                        }
                        //改变Table Model的row排序
                        tableModel.rows = rowEnumer.ToArray();

                    }
                    break;
            }
        }
    }
}
