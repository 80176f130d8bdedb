/*
 * Carries paging state, a link, a type, title rows and an SSCTableModel to the browser. Assigning
 * tableModel gives the model a back-reference to this view. The model reads the current page and
 * page size through it when it slices or rebuilds rows, and the page count here in turn comes from
 * the model's TotalRowCount.
 */
namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 表格组织器，包含了分页，排序等功能的组织器，并且可以显示表头
    /// </summary>
    public class SSCTableView : SSCDataType
    {
        /// <summary>
        /// 分页的时候传递的参数之一
        /// </summary>
        private int currentPageField = 1;

        /// <summary>
        /// 分页的时候传递的参数之一
        /// </summary>
        private int maxRowsField = 20;

        [Serialize(true)]
        public int totalPages {
            // Ceiling of TotalRowCount divided by maxRows, so 41 rows at 20 per page give 3 pages.
            // A missing model or zero rows still report one page.
            get {
                if (tableModelField != null)
                {
                    int rowCount = tableModelField.TotalRowCount;
                    if (rowCount != 0 && maxRowsField != 0)
                    {
                        if (rowCount % maxRowsField != 0)
                        {
                            return (rowCount / maxRowsField) + 1;
                        }
                        else
                        {
                            return rowCount / maxRowsField;
                        }
                    }
                }
                return 1;
            }
        }
        
        [Serialize(true)]
        public int currentPage {
            get { 
                // Reading clamps the stored page down to totalPages and keeps the clamped value. A
                // page past the end therefore becomes the last page once rows are removed.
                if (currentPageField > totalPages) {
                    currentPageField = totalPages;
                }
                return currentPageField; 
            }
            set {
                // Values below 1 become page 1. The upper bound is applied when the page is read.
                if (value < 1)
                {
                    currentPageField = 1;
                }
                else
                {
                    currentPageField = value;
                }
            }
        }

        [Serialize(true)]
        public int maxRows
        {
            get { 
                return maxRowsField; 
            }
            set {
                // Zero or negative sizes fall back to 20, so this setter never leaves the page
                // size at zero.
                if (value <= 0)
                {
                    maxRowsField = 20;
                }
                else {
                    maxRowsField = value;
                }
            }
        }
        
        private string hrefField;

        [Serialize(true)]
        public string href {
            get { return hrefField; }
            set { hrefField = value; }
        }

        private string typeField;

        [Serialize(true)]
        public string type
        {
            get { return typeField; }
            set { typeField = value; }
        }

        private SSCTableViewElementRow[] tTitleDataField;

        [Serialize(true)]
        public SSCTableViewElementRow[] tTitleData {
            get { return tTitleDataField; }
            set { tTitleDataField = value; }
        }

        private SSCTableModel tableModelField;

        /// <summary>
        /// 包含的Table Model对象
        /// </summary>
        [Serialize(true)]
        public SSCTableModel tableModel {
            get { return tableModelField; }
            set { 
                tableModelField = value;
                // The back-reference lets the model reach currentPage and maxRows. A null model is
                // stored without one.
                if (tableModelField != null) {
                    tableModelField.parentView = this;
                }
            }
        }
    }
}
