/*
 * A page of scenario log entries and the total count. The array starts empty.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Log list
    /// </summary>
    [System.Serializable]
    public class LogListInfo
    {
        private int totalCount;
        private LogInfo[] logInfos;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogListInfo()
        {
            this.totalCount = 0;
            this.logInfos = new LogInfo[0];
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
        /// Entries
        /// </summary>
        public LogInfo[] LogInfos
        {
            get { return this.logInfos; }
            set { this.logInfos = value; }
        }
    }
}
