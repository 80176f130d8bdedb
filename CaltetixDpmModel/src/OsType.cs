/*
 * One operating system the management server offers: its id and its display name.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// OS type entry
    /// </summary>
    [System.Serializable]
    public class OsType
    {
        private string oSID;
        private string oSName;

        /// <summary>
        /// Constructor
        /// </summary>
        public OsType()
        {
            this.oSID = "";
            this.oSName = "";
        }

        /// <summary>
        /// OS id
        /// </summary>
        public string OSID
        {
            get { return this.oSID; }
            set { this.oSID = value; }
        }

        /// <summary>
        /// OS name
        /// </summary>
        public string OSName
        {
            get { return this.oSName; }
            set { this.oSName = value; }
        }
    }
}
