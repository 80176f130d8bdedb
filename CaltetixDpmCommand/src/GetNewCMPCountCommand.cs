/*
 * Has no send parameters; it receives a single count of newly requested computers. The count reads
 * as zero until assigned, so zero alone does not show whether a reply arrived.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 新規申請コンピュータ数取得機能のドライバインターフェースクラス
    /// </summary>
    public class GetNewCMPCountCommand : WinlinuxCommand
    {
        /// <summary>
        ///  新規申請コンピュータ数
        /// </summary>
        private int recNewCMPCount;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetNewCMPCountCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Shared ID 63; APIREQ_GetNewCMPCount selects the request.
            SendRequestType = WinlinuxCommand.APIREQ_GetNewCMPCount;
        }

        /// <summary>
        /// 受信パラメータの新規申請コンピュータ数を取得・設定します
        /// </summary>
        public int RecNewCMPCount
        {
            get { return this.recNewCMPCount; }
            set { this.recNewCMPCount = value; }
        }
    }
}
