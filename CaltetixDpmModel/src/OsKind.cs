/*
 * One OS entry of an OS scenario: the OS name and its kind, both as received text.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// OS kind entry
    /// </summary>
    [System.Serializable]
    public class OsKind
    {
        private string oSName;
        private string oSKind;

        /// <summary>
        /// Constructor
        /// </summary>
        public OsKind()
        {
            this.oSName = "";
            this.oSKind = "";
        }

        /// <summary>
        /// OS name
        /// </summary>
        public string OSName
        {
            get { return this.oSName; }
            set { this.oSName = value; }
        }

        /// <summary>
        /// OS kind
        /// </summary>
        public string OSKind
        {
            get { return this.oSKind; }
            set { this.oSKind = value; }
        }
    }
}
