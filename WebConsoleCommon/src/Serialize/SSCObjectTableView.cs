/*
 * Serializes a single SSCObjectTableModel for the browser through tableModel. Unlike SSCTableView,
 * it sets no back-reference and does no paging.
 */
namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 新的对象表格视图类
    /// </summary>
    public class SSCObjectTableView : SSCDataType
    {
        private SSCObjectTableModel tableModelField = null;

        /// <summary>
        /// 包含的Table Model对象
        /// </summary>
        [Serialize(true)]
        public SSCObjectTableModel tableModel
        {
            get { return tableModelField; }
            set { tableModelField = value; }
        }
    }
}
