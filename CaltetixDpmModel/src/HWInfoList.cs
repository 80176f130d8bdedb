/*
 * The hardware information of a computer as a list of sections. The list is created here and
 * filled by the caller.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Hardware information
    /// </summary>
    [System.Serializable]
    public class HWInfoList
    {
        private List<SectionInfo> sectionList;

        /// <summary>
        /// Constructor
        /// </summary>
        public HWInfoList()
        {
            this.sectionList = new List<SectionInfo>();
        }

        /// <summary>
        /// Sections
        /// </summary>
        public List<SectionInfo> SectionList
        {
            get { return this.sectionList; }
            set { this.sectionList = value; }
        }
    }
}
