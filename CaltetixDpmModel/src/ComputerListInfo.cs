/*
 * A page of computers with the total count and the page number. The list is created here and
 * filled by the caller.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Computer list
    /// </summary>
    public class ComputerListInfo
    {
        private int countAll;
        private int pageNum;
        private List<IComputerInfo> computerList;

        /// <summary>
        /// Constructor
        /// </summary>
        public ComputerListInfo()
        {
            this.countAll = 0;
            this.pageNum = 0;
            this.computerList = new List<IComputerInfo>();
        }

        /// <summary>
        /// Total count
        /// </summary>
        public int CountAll
        {
            get { return this.countAll; }
            set { this.countAll = value; }
        }

        /// <summary>
        /// Page number
        /// </summary>
        public int PageNum
        {
            get { return this.pageNum; }
            set { this.pageNum = value; }
        }

        /// <summary>
        /// Computers
        /// </summary>
        public List<IComputerInfo> ComputerList
        {
            get { return this.computerList; }
            set { this.computerList = value; }
        }
    }
}
