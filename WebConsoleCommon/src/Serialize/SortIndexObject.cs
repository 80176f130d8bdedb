/*
 * Records, for each column, pairs of an object's original row index and its sort value, so a
 * column can be reordered without moving the objects themselves. TableSortIndexObject holds one
 * ColumnSortIndexObject per column by list position. SSCTableRowSorter reorders a column's pairs,
 * and SSCTableModel.ChangePage reads the pair at a sorted position to find the original index.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// Immutable pair of an original row index and the value that row is sorted by.
    /// </summary>
    public class SortIndexObject
    {
        private int _index;
        private object _objValue;

        public int Index
        {
            get { return _index; }
        }

        public object ObjValue
        {
            get { return _objValue; }
        }

        public SortIndexObject(int index, object objValue)
        {
            _index = index;
            _objValue = objValue;
        }
    }


    public class ColumnSortIndexObject
    {
        private List<SortIndexObject> sortIndexObjectList = new List<SortIndexObject>();

        /// <summary>
        /// Appends at the end. Before any sort, position k holds row k only if rows are added in
        /// index order.
        /// </summary>
        public void AddCellSortIndexObject(int rowIndex, object sortObject)
        {
            this.sortIndexObjectList.Add(new SortIndexObject(rowIndex, sortObject));
        }

        /// <summary>
        /// Replaces the entry at list position rowIndex with a new one whose Index is that same
        /// position. Positions out of range are ignored.
        /// </summary>
        public void ChangeCellSortIndexObject(int rowIndex, object sortObject)
        {
            if (this.sortIndexObjectList != null && rowIndex >= 0 && rowIndex < this.sortIndexObjectList.Count)
            {
                this.sortIndexObjectList[rowIndex] = new SortIndexObject(rowIndex, sortObject);
            }
        }

        /// <summary>
        /// Copies the sequence into a new list, so a lazy LINQ ordering is evaluated here. A null
        /// sequence leaves the list unchanged.
        /// </summary>
        public void ChangeAllCellSortIndexObject(IEnumerable<SortIndexObject> sortIndexObjectEnumer)
        {
            if (sortIndexObjectEnumer != null)
            {
                this.sortIndexObjectList = new List<SortIndexObject>(sortIndexObjectEnumer);
            }
        }

        public SortIndexObject GetCellSortIndexObject(int rowIndex)
        {
            if (this.sortIndexObjectList != null && rowIndex >= 0 && rowIndex < this.sortIndexObjectList.Count)
            {
                return this.sortIndexObjectList[rowIndex];
            }
            return null;
        }

        public SortIndexObject[] GetAllCellSortIndexObject()
        {
            return this.sortIndexObjectList.ToArray();
        }
    }

    public class TableSortIndexObject
    {
        /// <summary>
        /// Column k is the k-th entry, so columns must be added in column order for lookups to
        /// match.
        /// </summary>
        private List<ColumnSortIndexObject> columnSortIndexObjectList = new List<ColumnSortIndexObject>();

        public void AddColumnSortIndexObject(ColumnSortIndexObject columnSortIndexObject)
        {
            this.columnSortIndexObjectList.Add(columnSortIndexObject);
        }

        /// <summary>
        /// Positions outside the list are ignored rather than appended.
        /// </summary>
        public void ChangeColumnSortIndexObject(int column, ColumnSortIndexObject columnSortIndexObject)
        {
            if (this.columnSortIndexObjectList != null && column >= 0 && column < this.columnSortIndexObjectList.Count)
            {
                this.columnSortIndexObjectList[column] = columnSortIndexObject;
            }
        }

        /// <summary>
        /// An unknown column gives null, which the sorter and ChangePage treat as unsorted.
        /// </summary>
        public ColumnSortIndexObject GetColumnSortIndexObject(int column)
        {
            if (this.columnSortIndexObjectList != null && column >= 0 && column < this.columnSortIndexObjectList.Count)
            {
                return this.columnSortIndexObjectList[column];
            }
            return null;
        }

        public ColumnSortIndexObject[] GetAllColumnSortIndexObject()
        {
            return this.columnSortIndexObjectList.ToArray();
        }
    }
}
