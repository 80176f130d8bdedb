/*
 * Turns one object into table rows. A subclass supplies ConvertToRows, SetObject stores the object
 * and rebuilds the rows from it at once, and RemoveObject clears both.
 */
namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// 简单的一个对象Table Model
    /// </summary>
    public abstract class SSCObjectTableModel : SSCDataType
    {
        private SSCTableRow[] rowsField;

        private object obj;

        /// <summary>
        /// SetObject calls this with the object it stores, and the result replaces the serialized
        /// rows. GetRowCount counts a null result as zero rows.
        /// </summary>
        public abstract SSCTableRow[] ConvertToRows(object obj);

        [Serialize(true)]
        public SSCTableRow[] rows {
            get { return rowsField; }
            set { rowsField = value; }
        }

        public void SetObject(object obj)
        {
            this.obj = obj;
            this.rowsField = ConvertToRows(obj);
        }

        public object GetObject()
        {
            return this.obj;
        }

        public void RemoveObject()
        {
            this.obj = null;
            this.rowsField = null;
        }

        /// <summary>
        /// 获取当前表的行数
        /// </summary>
        /// <returns>行数</returns>
        public int GetRowCount() {
            int rowCount = 0;
            if (rowsField != null) {
                rowCount = rowsField.Length;
            }
            return rowCount;
        }
    }
}
