/*
 * One section of hardware information: its name and its keys and values. The list is
 * created here and filled by the caller.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Hardware information section
    /// </summary>
    [System.Serializable]
    public class SectionInfo
    {
        private string sectionName;
        private List<KeyValueInfo> keyValueList;

        /// <summary>
        /// Constructor
        /// </summary>
        public SectionInfo()
        {
            this.sectionName = "";
            this.keyValueList = new List<KeyValueInfo>();
        }

        /// <summary>
        /// Section name
        /// </summary>
        public string SectionName
        {
            get { return this.sectionName; }
            set { this.sectionName = value; }
        }

        /// <summary>
        /// Keys and values
        /// </summary>
        public List<KeyValueInfo> KeyValueList
        {
            get { return this.keyValueList; }
            set { this.keyValueList = value; }
        }
    }
}
