/*
 * Sends a source group path and a destination group path for moving a group over the new API form.
 * Both paths start as null, and no reply field is defined.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータグループ移動
    /// </summary>
    public class MoveGroupCommand : WinlinuxCommand
    {
        /// <summary>
        /// 送信パラメータの移動元グループパスを取得・設定します
        /// </summary>
        private string sendSourceGroupPath;

        /// <summary>
        /// 送信パラメータの移動先グループパスを取得・設定します
        /// </summary>
        private string sendDestGroupPath;

        /// <summary>
        /// MoveGroupCommandのコンストラクタ
        /// </summary>
        public MoveGroupCommand() 
        {
            SendRequestID = 63;  
            IsOldApi = false;  
            // Shared ID 63; APIREQ_MoveGroup selects the request.
            SendRequestType = WinlinuxCommand.APIREQ_MoveGroup;
        }

        /// <summary>
        /// 送信パラメータの移動元グループパスを取得・設定します
        /// </summary>
        public string SendSourceGroupPath
        {
            get { return this.sendSourceGroupPath; }
            set { this.sendSourceGroupPath = value; }
        }
        
        /// <summary>
        /// 送信パラメータの移動先グループパスを取得・設定します
        /// </summary>
        public string SendDestGroupPath
        {
            // Stored as given; nothing here stops the destination from being equal to the source
            // or lying inside it.
            get { return this.sendDestGroupPath; }
            set { this.sendDestGroupPath = value; }
        }
    }
}
