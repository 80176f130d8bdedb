/*
 * Requests a page of the per-client install status for one package and holds the returned
 * PackageClientList. The package is named by ID, which defaults to an empty string. The package
 * type, requested item count, begin record and sort key are ints defaulting to zero. No setter
 * checks its value, and the reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// パッケージ配信状況一覧 API:63
    /// </summary>
    public class GetPackageInstallStatusCommand : WinlinuxCommand
    {
        /// <summary>
        /// PackageType
        /// </summary>
        private int sendType;

        /// <summary>
        /// 要求レコード数
        /// </summary>
        private int sendItems;

        /// <summary>
        /// 開始レコード番号
        /// </summary>
        private int sendBegin;

        /// <summary>
        /// ソートキー
        /// </summary>
        private int sendSortKey;

        /// <summary>
        /// PackageID
        /// </summary>
        private string sendPackageId = string.Empty;

        /// <summary>
        /// パッケージ情報
        /// </summary>
        private PackageClientList recPackageClientList;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetPackageInstallStatusCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Shared ID 63; APIREQ_GetPackageInstallStatus selects the request.
            SendRequestType = WinlinuxCommand.APIREQ_GetPackageInstallStatus;
        }

        /// <summary>
        /// 送信パラメータのPackageIDを取得・設定します
        /// </summary>
        public string SendPackageID
        {
            get { return this.sendPackageId; }
            set { this.sendPackageId = value; }
        }

        /// <summary>
        /// 送信パラメータのPackageTypeを取得・設定します
        /// </summary>
        public int SendType
        {
            get
            {
                // Despite the property name SendType, this carries the package type.
                return this.sendType;
            }

            set
            {
                this.sendType = value;
            }
        }

        /// <summary>
        /// 送信パラメータのItemsを取得・設定します
        /// </summary>
        public int SendItems
        {
            // The number of records asked for; together with SendBegin it picks the page returned.
            get { return this.sendItems; }
            set { this.sendItems = value; }
        }

        /// <summary>
        /// 送信パラメータのBeginを取得・設定します
        /// </summary>
        public int SendBegin
        {
            get { return this.sendBegin; }
            set { this.sendBegin = value; }
        }

        /// <summary>
        /// 送信パラメータのSortKeyを取得・設定します
        /// </summary>
        public int SendSortKey
        {
            // Zero by default, so an unset sort key is sent as 0; the scenario progress command
            // differs, because its key starts at 2.
            get { return this.sendSortKey; }
            set { this.sendSortKey = value; }
        }

        /// <summary>
        /// 受信パラメータのPackageClientListを取得・設定します
        /// </summary>
        public PackageClientList RecPackageClientList
        {
            get { return this.recPackageClientList; }
            set { this.recPackageClientList = value; }
        }
    }
}
