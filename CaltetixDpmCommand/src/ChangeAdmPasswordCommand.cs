/*
 * Old-API request (ChangeAdmPassword) that carries the old and new administrator passwords as
 * plain strings. Both start empty, so an unset value reads as empty text, not null.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 管理者のパスワードを変更する
    /// </summary>
    public class ChangeAdmPasswordCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public ChangeAdmPasswordCommand(){
            SendRequestID = ChangeAdmPassword;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private string sendOldPassword = "";
        /// <summary>
        /// 古いパスワード
        /// </summary>
        public string SendOldPassword { get { return sendOldPassword; } set { sendOldPassword = value; } }

        /// <summary>
        /// This class does not compare the two passwords or check the new one; it only holds
        /// whatever strings are set.
        /// </summary>
        private string sendNewPassword = "";
        /// <summary>
        /// 新しいパスワード
        /// </summary>
        public string SendNewPassword { get { return sendNewPassword; } set { sendNewPassword = value; } }

    }

}
