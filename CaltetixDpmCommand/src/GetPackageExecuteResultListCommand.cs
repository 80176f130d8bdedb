/*
 * Builds a filtered, paged query for package execution results and holds the returned list object.
 * Paging uses a begin record, a requested item count and a sort key. The filters are an action
 * type, a package type, a package name, a MAC address and a from/to pair of execution times. Every
 * int defaults to zero and every string to null, and no setter validates or trims, so the request
 * carries whatever the caller stores.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// パッケージ配信実施結果一覧
    /// </summary>
    public class GetPackageExecuteResultListCommand : WinlinuxCommand
    {
        /// <summary>
        /// ActionType
        /// </summary>
        private int sendActionType;

        /// <summary>
        /// ソートキー
        /// </summary>
        private int sendSortKey;

        /// <summary>
        /// 要求レコード番号
        /// </summary>
        private int sendRequestItems;

        /// <summary>
        /// 要求開始レコード番号
        /// </summary>
        private int sendBeginNum;

        /// <summary>
        /// パッケージ種別
        /// </summary>
        private int sendPackageType;

        /// <summary>
        /// パッケージ名
        /// </summary>
        private string sendPackageName;

        /// <summary>
        /// MACアドレス
        /// </summary>
        private string sendMACAddress;

        /// <summary>
        /// 実施日時FROM
        /// </summary>
        private string sendStartTime;

        /// <summary>
        /// 実施日時TO
        /// </summary>
        private string sendEndTime;

        /// <summary>
        /// パッケージ情報
        /// </summary>
        private PackageExeResultListInfo recPakcages;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetPackageExecuteResultListCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Shared ID 63; APIREQ_GetPackageExecuteResultList selects the request.
            SendRequestType = WinlinuxCommand.APIREQ_GetPackageExecuteResultList;
        }

        /// <summary>
        /// 送信パラメータ ActionTypeを取得・設定します
        /// </summary>
        public int SendActionType
        {
            get { return this.sendActionType; }
            set { this.sendActionType = value; }
        }

        /// <summary>
        /// 送信パラメータ ソートキーを取得・設定します
        /// </summary>
        public int SendSortKey
        {
            get { return this.sendSortKey; }
            set { this.sendSortKey = value; }
        }

        /// <summary>
        /// 送信パラメータ 要求レコード番号を取得・設定します
        /// </summary>
        public int SendRequestItems
        {
            // The number of records asked for; together with SendBeginNum it picks the page.
            get { return this.sendRequestItems; }
            set { this.sendRequestItems = value; }
        }

        /// <summary>
        /// 送信パラメータ 要求開始レコード番号を取得・設定します
        /// </summary>
        public int SendBeginNum
        {
            get { return this.sendBeginNum; }
            set { this.sendBeginNum = value; }
        }

        /// <summary>
        /// 送信パラメータ パッケージ種別を取得・設定します
        /// </summary>
        public int SendPackageType
        {
            // A plain int: zero is both the default and a value a caller might mean, so an unset
            // value and zero cannot be told apart here.
            get { return this.sendPackageType; }
            set { this.sendPackageType = value; }
        }

        /// <summary>
        /// 送信パラメータ パッケージ名を取得・設定します
        /// </summary>
        public string SendPackageName
        {
            // Null by default rather than empty, unlike the string send fields in most other
            // commands here.
            get { return this.sendPackageName; }
            set { this.sendPackageName = value; }
        }

        /// <summary>
        /// 送信パラメータ MACアドレスを取得・設定します
        /// </summary>
        public string SendMACAddress
        {
            // Stored as given; no normalisation of separators or letter case happens here.
            get { return this.sendMACAddress; }
            set { this.sendMACAddress = value; }
        }

        /// <summary>
        /// 送信パラメータ 実施日時FROMを取得・設定します
        /// </summary>
        public string SendStartTime
        {
            // The times are strings, so their format is whatever the caller supplies. Nothing here
            // parses or orders them, and a FROM value later than the TO value is not rejected.
            get { return this.sendStartTime; }
            set { this.sendStartTime = value; }
        }

        /// <summary>
        /// 送信パラメータ 実施日時TOを取得・設定します
        /// </summary>
        public string SendEndTime
        {
            get { return this.sendEndTime; }
            set { this.sendEndTime = value; }
        }

        /// <summary>
        /// 受信パラメータのパッケージ情報を取得・設定します
        /// </summary>
        public PackageExeResultListInfo RecPakcages
        {
            // Null until a reply is stored; its type is the list form, not the single
            // PackageExecuteResult used by the detail command.
            get { return this.recPakcages; }
            set { this.recPakcages = value; }
        }
    } 
}
