/*
 * Has no send parameters; it receives a lock ID string through the old API form, which is null
 * until assigned.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// ロック処理開始要求
    /// </summary>
    public class LockCommand : WinlinuxCommand
    {
        /// <summary>
        /// ロックID
        /// </summary>
        private string recLockID;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public LockCommand()
        {
            // Old API form: the request ID selects the request and the type stays 0.
            SendRequestID = 52;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 受信パラメータのロックIDを取得・設定します
        /// </summary>
        public string RecLockID
        {
            get { return this.recLockID; }
            set { this.recLockID = value; }
        }
    }
}
