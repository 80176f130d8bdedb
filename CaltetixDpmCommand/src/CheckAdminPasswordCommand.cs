/*
 * Old-API request (CheckAdminPassword) that carries one password to verify. It has no result field
 * of its own, leaving only the inherited Rec… properties for the outcome.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 管理者のパスワードを正しいか判断する
    /// </summary>
    public class CheckAdminPasswordCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public CheckAdminPasswordCommand()
        {
            SendRequestID = CheckAdminPassword;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private string sendPassword = "";
        /// <summary>
        /// パスワード
        /// </summary>
        public string SendPassword { get { return sendPassword; } set { sendPassword = value; } }
    }

}
