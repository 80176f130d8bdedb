/*
 * Requests the detail of one package execution result, chosen by an action type and an index
 * number, and holds the returned PackageExecuteResult. Both send values are ints that default to
 * zero and are stored without checks. The reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// パッケージ配信実施結果詳細一覧
    /// </summary>
    public class GetPackageExecuteResultDetailCommand : WinlinuxCommand
    {
        /// <summary>
        /// ActionType
        /// </summary>
        private int sendActionType;

        /// <summary>
        /// 要求インデックス番号
        /// </summary>
        private int sendIndexNo;

        /// <summary>
        /// パッケージ情報
        /// </summary>
        private PackageExecuteResult recPakcages;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetPackageExecuteResultDetailCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetPackageExecuteResultDetail;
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
        /// 送信パラメータ 要求インデックス番号を取得・設定します
        /// </summary>
        public int SendIndexNo
        {
            // An unset index is sent as 0, and no range check against an earlier result list
            // happens here.
            get { return this.sendIndexNo; }
            set { this.sendIndexNo = value; }
        }

        /// <summary>
        /// 受信パラメータのパッケージ情報を取得・設定します
        /// </summary>
        public PackageExecuteResult RecPakcages
        {
            // Holds a single PackageExecuteResult, while the list command uses
            // PackageExeResultListInfo under a property of the same name.
            get { return this.recPakcages; }
            set { this.recPakcages = value; }
        }
    }
}
