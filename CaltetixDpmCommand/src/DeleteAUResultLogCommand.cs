/*
 * New-API request (APIREQ_DeleteAUResultLog) that takes no parameters, so it carries no selection
 * of which history entries to remove.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 全自動更新の履歴を消す
    /// </summary>
    public class DeleteAuResultLogCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteAuResultLogCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_DeleteAUResultLog;
        }
    }
}
