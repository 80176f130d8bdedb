/*
 * Sends a folder path through the old API form and receives share folder names as an IList of
 * strings. The path defaults to an empty string, and the list is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;

    /// <summary>
    /// 共有フォルダ一覧取得
    /// </summary>
    public class GetShareFileCommand : WinlinuxCommand
    {
        /// <summary>
        /// 共有フォルダ
        /// </summary>
        private IList<string> recShareFolders;
        
        /// <summary>
        /// 対象フォルダ
        /// </summary>
        private string sendDirPath = "";

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetShareFileCommand() 
        {
            // Old API form: the request ID selects the request, with type 0; the share folder
            // command uses a different ID and returns an array instead.
            SendRequestID = 54;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 送信パラメータの対象フォルダを取得・設定します
        /// </summary>
        public string SendDirPath
        {
            get { return this.sendDirPath; }
            set { this.sendDirPath = value; }
        }
        
        /// <summary>
        /// 受信パラメータの共有フォルダ一覧情報を取得・設定します
        /// </summary>
        public IList<string> RecShareFolders
        {
            get { return this.recShareFolders; }
            set { this.recShareFolders = value; }
        }
    }
}
