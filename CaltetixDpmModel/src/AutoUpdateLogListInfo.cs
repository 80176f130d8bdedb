/*
 * Wraps a list of AutoUpdateLogInfo entries together with a TotalNum count. The list starts empty
 * rather than null, but its setter accepts any list. TotalNum is never derived from the list, so
 * it can differ from the number of entries actually held.
 */
using System.Collections.Generic;
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 自動化ログ一覧情報
    /// </summary>
    public class AutoUpdateLogListInfo
    {
        IList<AutoUpdateLogInfo> autoUpdateLogInfos = new List<AutoUpdateLogInfo>();

        private int totalNum;

        /// <summary>
        /// 総件数
        /// </summary>

        public int TotalNum
        {
            get { return totalNum; }
            set { totalNum = value; }
        }

        /// <summary>
        /// 自動化配信ログ情報
        /// </summary>
        public IList<AutoUpdateLogInfo> AutoUpdateLogInfos 
        {
            get { return this.autoUpdateLogInfos; }
            set { this.autoUpdateLogInfos = value; }
        }
    }
}
