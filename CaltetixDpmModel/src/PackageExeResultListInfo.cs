/*
 * A page of package execution results and the total count. The list is created here and
 * filled by the caller.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Package execution result list
    /// </summary>
    [System.Serializable]
    public class PackageExeResultListInfo
    {
        private int totalCount;
        private List<PackageExecuteResult> packageInfoList;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageExeResultListInfo()
        {
            this.totalCount = 0;
            this.packageInfoList = new List<PackageExecuteResult>();
        }

        /// <summary>
        /// Total count
        /// </summary>
        public int TotalCount
        {
            get { return this.totalCount; }
            set { this.totalCount = value; }
        }

        /// <summary>
        /// Results
        /// </summary>
        public List<PackageExecuteResult> PackageInfoList
        {
            get { return this.packageInfoList; }
            set { this.packageInfoList = value; }
        }
    }
}
