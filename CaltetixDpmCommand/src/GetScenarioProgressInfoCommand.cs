/*
 * Requests a page of scenario progress through the old API form and holds the returned
 * ComputerListInfo. The filters are a scenario status, a group ID and a UUID-and-MAC identifier;
 * paging uses a begin record and a requested count. Unlike most paged commands here, the sort key
 * starts at 2 rather than 0, so a caller that never sets it still sends 2. The group ID and the
 * identifier start as null.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// シナリオ実施状況取得
    /// </summary>
    public class GetScenarioProgressInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// シナリオ状態
        /// </summary>
        private int sendScenarioStatus;

        /// <summary>
        /// ソートキー
        /// </summary>
        private int sortKey = 2;

        /// <summary>
        /// 要求件数
        /// </summary>
        private int iRequestItems;

        /// <summary>
        /// 開始レコード番号
        /// </summary>
        private int iBeginNum;

        /// <summary>
        /// グループID
        /// </summary>
        private string groupId;

        /// <summary>
        /// UUIDとMAC
        /// </summary>
        private ComputerIdentifier uuidAndMac;

        /// <summary>
        /// シナリオ情報
        /// </summary>
        private ComputerListInfo recComputerListInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetScenarioProgressInfoCommand()
        {
            // Old API form: its own request ID with type 0.
            SendRequestID = 29;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 送信パラメータのScenarioStatusを取得・設定します
        /// </summary>
        public int SendScenarioStatus
        {
            // Zero by default and stored without checks, so an unset status is sent as 0.
            get { return this.sendScenarioStatus; }
            set { this.sendScenarioStatus = value; }
        }
        
        /// <summary>
        /// 送信パラメータのSortKeyを取得・設定します
        /// </summary>
        public int SortKey
        {
            // Returns 2 until a caller sets another value.
            get { return this.sortKey; }
            set { this.sortKey = value; }
        }
        
        /// <summary>
        /// 送信パラメータのRequestItemsを取得・設定します
        /// </summary>
        public int RequestItems
        {
            // Defaults to zero, like BeginNum; together the two choose the page.
            get { return this.iRequestItems; }
            set { this.iRequestItems = value; }
        }
        
        /// <summary>
        /// 送信パラメータのBeginNumを取得・設定します
        /// </summary>
        public int BeginNum
        {
            get { return this.iBeginNum; }
            set { this.iBeginNum = value; }
        }

        /// <summary>
        /// 送信パラメータのGroupIdを取得・設定します
        /// </summary>
        public string GroupId
        {
            // Null by default. No rule here says whether the group ID or UUIDAndMac should be set,
            // so both can be sent together or both left null.
            get { return this.groupId; }
            set { this.groupId = value; }
        }

        /// <summary>
        /// 送信パラメータのUuidAndMacを取得・設定します
        /// </summary>
        public ComputerIdentifier UUIDAndMac
        {
            get { return this.uuidAndMac; }
            set { this.uuidAndMac = value; }
        }

        /// <summary>
        /// 受信パラメータのComputerListInfoを取得・設定します
        /// </summary>
        public ComputerListInfo RecComputerListInfo
        {
            // Null until a reply is stored.
            get { return this.recComputerListInfo; }
            set { this.recComputerListInfo = value; }
        }
    }
}
