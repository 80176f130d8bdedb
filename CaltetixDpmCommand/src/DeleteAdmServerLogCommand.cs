/*
 * Old-API request (DeleteAdmServerLog) with no parameters of its own; the request code alone
 * identifies the operation.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 管理者の操作ログを削除する
    /// </summary>
    public class DeleteAdmServerLogCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteAdmServerLogCommand()
        {
            SendRequestID = DeleteAdmServerLog;
            IsOldApi = true;
            SendRequestType = 0;
        }

    }
}
