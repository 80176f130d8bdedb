/*
 * Sends one group ID through the old API form and receives a single IGroupInfo for that group. The
 * group ID defaults to an empty string, and the reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// コンピュータグループ情報取得機能のドライバインターフェースクラス
    /// </summary>
    public class GetGroupCommand : WinlinuxCommand
    {
        /// <summary>
        /// グループID
        /// </summary>
        private string sendGroupId = "";

        /// <summary>
        /// グループ情報配列
        /// </summary>
        private IGroupInfo recGroupInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetGroupCommand()
        {
            // Old API form: its own request ID with type 0.
            SendRequestID = 1;
            IsOldApi = true;
            SendRequestType = 0;
        }
        
        /// <summary>
        /// 送信パラメータのグループIdを取得・設定します
        /// </summary>
        public string SendGroupId
        {
            get { return this.sendGroupId; }
            set { this.sendGroupId = value; }
        }
        
        /// <summary>
        /// 受信パラメータのグループ情報配列を取得・設定します
        /// </summary>
        public IGroupInfo RecGroupInfo
        {
            // Holds a single IGroupInfo, not a collection.
            get { return this.recGroupInfo; }
            set { this.recGroupInfo = value; }
        }
    }
}
