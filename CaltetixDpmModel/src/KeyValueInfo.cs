/*
 * One key and value of a hardware information section.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Key and value
    /// </summary>
    [System.Serializable]
    public class KeyValueInfo
    {
        private string key;
        private string strvalue;

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyValueInfo()
        {
            this.key = "";
            this.strvalue = "";
        }

        /// <summary>
        /// Key
        /// </summary>
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Strvalue
        {
            get { return this.strvalue; }
            set { this.strvalue = value; }
        }
    }
}
