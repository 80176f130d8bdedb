/*
 * New-API request (APIREQ_GetAUResultLog) that reads one page of automatic-update history.
 * SendType picks the kind of entries wanted. SendStartNum and SendItems give where the page starts
 * and how many entries it asks for. RecAULogInfo holds the page returned. The integers start at 0,
 * so a page size of 0 is asked for unless SendItems is set.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 全自動更新の履歴を取得する
    /// </summary>
    public class GetAULogInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAULogInfoCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_GetAUResultLog;
        }
        
        private AutoUpdateLogRequestKind sendType;
        /// <summary>
        /// 種類 
        /// </summary>
        public AutoUpdateLogRequestKind SendType
        {
            get { return sendType; }
            set { sendType = value; }
        }
        
        private int sendItems;
        /// <summary>
        /// 要求取得件数
        /// </summary>
        public int SendItems
        {
            get { return sendItems; }
            set { sendItems = value; }
        }
        
        private int sendStartNum;
        /// <summary>
        /// 取得開始位置
        /// </summary>
        public int SendStartNum
        {
            get { return sendStartNum; }
            set { sendStartNum = value; }
        }
        
        private AutoUpdateLogListInfo recAULogInfo;
        /// <summary>
        /// 全自動更新履歴
        /// </summary>
        public AutoUpdateLogListInfo RecAULogInfo
        {
            get { return recAULogInfo; }
            set { recAULogInfo = value; }
        }
    }
}
