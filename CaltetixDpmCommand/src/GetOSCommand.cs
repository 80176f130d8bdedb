/*
 * Has no send parameters; it receives the available operating systems as an OsType array, which is
 * null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// OS情報取得．
    /// </summary>
    public class GetOSCommand : WinlinuxCommand
    {
        /// <summary>
        /// OS情報
        /// </summary>
        private OsType[] recOSInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetOSCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetOSInfo;
        }

        /// <summary>
        /// 受信パラメータのOS情報を取得・設定します
        /// </summary>
        public OsType[] RecOSInfo
        {
            // Returns the stored array itself rather than a copy, so all callers share it.
            get { return this.recOSInfo; }
            set { this.recOSInfo = value; }
        }
    }
}
