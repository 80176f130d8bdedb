/*
 * New-API request (APIREQ_DeleteNewCMPGroup) with no parameters of its own; the request type code
 * alone selects the operation.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 新規コンピュータグループを削除する
    /// </summary>
    public class DeleteNewComputerGroupCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteNewComputerGroupCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_DeleteNewCMPGroup;
        }
    }
}
