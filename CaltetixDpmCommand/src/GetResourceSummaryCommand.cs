/*
 * Has no send parameters; it receives a SummaryCount of resource totals over the new API form.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// リソース概算数取得
    /// </summary>
    public class GetResourceSummaryCommand : WinlinuxCommand
    {
        /// <summary>
        /// リソース概算数取得
        /// </summary>
        private SummaryCount recSummaryCount = new SummaryCount();

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetResourceSummaryCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetResourceSummaryCount;
        }

        /// <summary>
        /// 受信パラメータのリソース概算数取得を取得・設定します
        /// </summary>
        public SummaryCount RecSummaryCount
        {
            // The field starts as a new SummaryCount, so this getter returns an object even before
            // any reply is stored, unless a caller has set null.
            get { return this.recSummaryCount; }
            set { this.recSummaryCount = value; }
        }
    }
}
