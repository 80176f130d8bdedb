/*
 * Old-API request (GetAdmServerLog) that reads the administrator operation log one page at a time.
 * ActionType, SortKey, RequestItems and BeginNum describe the page to fetch, and RecLogInfo holds
 * the page returned.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 管理者の操作ログを取得する
    /// </summary>
    public class GetAdmServerLogCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAdmServerLogCommand()
        {
            SendRequestID = GetAdmServerLog;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private int actionType;
        /// <summary>
        /// 記事省略
        /// </summary>
        public int ActionType { get { return actionType; } set { actionType = value; } }

        /// <summary>
        /// Defaults to -9, unlike the other integers here, which start at 0.
        /// </summary>
        private int sortKey = -9;
        /// <summary>
        /// 記事省略
        /// </summary>
        public int SortKey { get { return sortKey; } set { sortKey = value; } }

        /// <summary>
        /// RequestItems and BeginNum both start at 0; callers set them to choose the page size and
        /// the starting position.
        /// </summary>
        private int iRequestItems;
        /// <summary>
        /// 記事省略
        /// </summary>
        public int RequestItems { get { return iRequestItems; } set { iRequestItems = value; } }

        private int iBeginNum;
        /// <summary>
        /// 記事省略
        /// </summary>
        public int BeginNum { get { return iBeginNum; } set { iBeginNum = value; } }

        private LogListInfo recLoginfo;
        /// <summary>
        /// 記事省略
        /// </summary>
        public LogListInfo RecLogInfo { get { return recLoginfo; } set { recLoginfo = value; } }

    }
}
