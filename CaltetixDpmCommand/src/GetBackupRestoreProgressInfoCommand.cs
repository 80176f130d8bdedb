/*
 * Old-API request (GetBackupRestoreProgressInfo) that reads one page of backup or restore
 * progress. A scenario name, a computer UUID and a MAC address narrow the query, and all three are
 * empty by default. SortKey, RequestItems and BeginNum describe the page, and RecBackupInfo holds
 * the result.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// バックアップ/リストア状況を取得する
    /// </summary>
    public class GetBackupRestoreProgressInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetBackupRestoreProgressInfoCommand()
        {
            SendRequestID = GetBackupRestoreProgressInfo;
            IsOldApi = true;
            SendRequestType = 0;
        }
        private string sendScenarioName = "";
        /// <summary>
        /// シナリオ名称
        /// </summary>
        public string SendScenarioName { get { return sendScenarioName; } set { sendScenarioName = value; } }

        private string sendUUID = "";
        /// <summary>
        /// コンピュータUUID
        /// </summary>
        public string SendUUID { get { return sendUUID; } set { sendUUID = value; } }

        private string sendMacAddress = "";
        /// <summary>
        /// MACアドレス
        /// </summary>
        public string SendMacAddress { get { return sendMacAddress; } set { sendMacAddress = value; } }

        /// <summary>
        /// Defaults to 2, while the sort key in GetAdmServerLogCommand starts at -9; each command
        /// keeps its own default.
        /// </summary>
        private int sortKey = 2;
        /// <summary>
        /// 記事省略
        /// </summary>
        public int SortKey { get { return sortKey; } set { sortKey = value; } }

        /// <summary>
        /// Starts at 0, like BeginNum; set it to the number of entries wanted.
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

        /// <summary>
        /// Null until a result is assigned.
        /// </summary>
        private BackupRestoreInfo recBackupInfo;
        /// <summary>
        /// バックアップ/リストア状況のリスト
        /// </summary>
        public BackupRestoreInfo RecBackupInfo { get { return recBackupInfo; } set { recBackupInfo = value; } }
    }
}
