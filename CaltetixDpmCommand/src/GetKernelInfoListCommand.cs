/*
 * Has no send parameters; it receives a list of IKernelInfo records over the new API form, which
 * is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// カーネル情報取得
    /// </summary>
    public class GetKernelInfoListCommand : WinlinuxCommand
    {
        /// <summary>
        /// カーネル情報
        /// </summary>
        private IList<IKernelInfo> recKernelInfoList;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetKernelInfoListCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetKernelInfoList;
        }

        /// <summary>
        /// 受信パラメータのカーネル情報を取得・設定します
        /// </summary>
        public IList<IKernelInfo> RecKernelInfoList
        {
            // Accepts any IList implementation, including a read-only one, so code reading it
            // should not assume it can add items.
            get { return this.recKernelInfoList; }
            set { this.recKernelInfoList = value; }
        }
    }
}
