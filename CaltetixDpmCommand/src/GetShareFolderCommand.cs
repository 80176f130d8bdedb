/*
 * Sends a folder path through the old API form and receives share folder names as a string array.
 * The path defaults to an empty string, and the array is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 共有フォルダ一覧取得
    /// </summary>
    public class GetShareFolderCommand : WinlinuxCommand
    {
        /// <summary>
        /// 対象フォルダ
        /// </summary>
        private string sendPath = "";
        
        /// <summary>
        /// 共有フォルダ
        /// </summary>
        private string[] recShareFolder;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetShareFolderCommand()
        {
            // Old API form: the request ID selects the request, with type 0.
            SendRequestID = 25;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 送信パラメータの対象フォルダを取得・設定します
        /// </summary>
        public string SendPath
        {
            get { return this.sendPath; }
            set { this.sendPath = value; }
        } 
        
        /// <summary>
        /// 受信パラメータの共有フォルダ一覧情報を取得・設定します
        /// </summary>
        public string[] RecShareFolder
        {
            // Returns the stored array itself, so all callers share it.
            get { return this.recShareFolder; }
            set { this.recShareFolder = value; }
        }
    }
}
