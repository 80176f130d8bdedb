/*
 * Old-API request (DeleteGroup) that names one computer group by ID, empty by default.
 * DeleteMultiGroupCommand uses the same request code for a list of groups.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 指定コンピュータグループを削除する
    /// </summary>
    public class DeleteGroupCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteGroupCommand()
        {
            SendRequestID = DeleteGroup;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private string sendGroupId = "";
        /// <summary>
        /// 削除されたコンピュータグループＩＤ
        /// </summary>
        public string SendGroupId { get { return sendGroupId; } set { sendGroupId = value; } }

    }

}
