/*
 * Holds one table row for serialization: a fixed-length cell array, an id, selection, checkbox and
 * disabled flags, an optional row type, and optional child rows that turn the table into a tree.
 * SSCTableModel builds these rows. It fills the cells through ConvertToCell and sets the flags,
 * and the properties marked with Serialize carry the values to the browser.
 */
namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 表格的一行数据
    /// </summary>
    public class SSCTableRow : SSCDataType
    {
        /// <summary>
        /// 该行有几列数据
        /// </summary>
        private SSCTableCell[] cellsField;

        private string rowIdField;
        /// <summary>
        /// 该行是不是被选中了
        /// </summary>
        private bool isSelectedField;
        
        /// <summary>
        /// 每一行对应的包括几个隐藏信息
        /// </summary>
        private SSCTableRowType rowTypeFiled = SSCTableRowType.Normal;

        /// <summary>
        /// 每一行的子对象，树形结构的父子关系
        /// </summary>
        private SSCTableRow[] childNodesField = null;

        /// <summary>
        /// Checkboxes are shown unless turned off. SSCTableModel.ChangePage passes false for every
        /// row it builds.
        /// </summary>
        private bool showCheckboxField = true;

        private bool disabledField = false;

        [Serialize(true)]
        public string rowId {
            get { return rowIdField; }
            set { rowIdField = value; }
        }

        [Serialize(true)]
        public bool selected {
            get { return isSelectedField; }
            set { isSelectedField = value; }
        }

        [Serialize(true)]
        public SSCTableCell[] cells
        {
            get { return cellsField; }
            set { cellsField = value; }
        }

        [Serialize(true)]
        public SSCTableRow[] childNodes {
            get { return childNodesField; }
            set { childNodesField = value; }
        }

        [Serialize(true)]
        public SSCTableRowType rowType
        {
            get { return rowTypeFiled; }
            set { rowTypeFiled = value; }
        }

        [Serialize(true)]
        public bool showCheckbox {
            get { return showCheckboxField; }
            set { showCheckboxField = value; }
        }

        [Serialize(true)]
        public bool disabled
        {
            get { return disabledField; }
            set { disabledField = value; }
        }

        /// <summary>
        /// Allocates an array of columnCount null cells. SSCTableModel.CreateTableRow then replaces
        /// it with a filled array of the same length.
        /// </summary>
        public SSCTableRow(int columnCount)
        {
            cellsField = new SSCTableCell[columnCount];
        }
        
    }
}
