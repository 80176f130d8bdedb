/*
 * Serializes one row of a table view's title data as an array of SSCTableViewElementCell values
 * held in rows.
 */
namespace WebConsole.Common.Serialize
{
    public class SSCTableViewElementRow : SSCDataType
    {
        private SSCTableViewElementCell[] rowsField;

        [Serialize(true)]
        public SSCTableViewElementCell[] rows {
            get { return rowsField; }
            set { rowsField = value; }
        }

    }
}
