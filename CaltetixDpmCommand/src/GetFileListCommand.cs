/*
 * Requests a page of the file listing for one folder on a computer named by UUID and MAC, and
 * holds the reply. Paging uses a start row, a sort key and a requested count. Unlike most result
 * fields here, the reply object is created up front with the command.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ローカルファイル一覧取得
    /// </summary>
    public class GetFileListCommand : WinlinuxCommand 
    {
        /// <summary>
        /// ローカルファイル情報
        /// </summary>
        private IComputerFileInfo recFileListInfo = new ComputerFileInfo();
        
        /// <summary>
        /// 開始行番号
        /// </summary>
        private int sendNum;
        
        /// <summary>
        /// ソートキー
        /// </summary>
        private int sendKey;
        
        /// <summary>
        /// 要求レコード
        /// </summary>
        private int sendCount;

        /// <summary>
        /// Uuid
        /// </summary>
        private string uuid;

        /// <summary>
        /// Mac
        /// </summary>
        private string mac;

        /// <summary>
        /// 対象フォルダ
        /// </summary>
        private string path;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetFileListCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Uses the APIREQ_FileSystem constant on the shared ID 63.
            SendRequestType = WinlinuxCommand.APIREQ_FileSystem;
        }

        /// <summary>
        /// 送信パラメータの開始行番号を取得・設定します
        /// </summary>
        public int SendNum
        {
            // Zero by default, and the setter does not check the value, so a negative start row is
            // stored as given.
            get { return this.sendNum; }
            set { this.sendNum = value; }
        }

        /// <summary>
        /// 送信パラメータのソートキーを取得・設定します
        /// </summary>
        public int SendKey
        {
            get { return this.sendKey; }
            set { this.sendKey = value; }
        }

        /// <summary>
        /// 送信パラメータの要求レコードを取得・設定します
        /// </summary>
        public int SendCount
        {
            // SendNum and SendCount both default to 0, so a command left unconfigured sends zero
            // for both the start row and the count.
            get { return this.sendCount; }
            set { this.sendCount = value; }
        }

        /// <summary>
        /// 送信パラメータのUuidを取得・設定します
        /// </summary>
        public string UUID
        {
            // UUID, MAC and CurPath start as null, not as empty strings, so an unset value reaches
            // whatever reads this command as null.
            get { return this.uuid; }
            set { this.uuid = value; }
        }

        /// <summary>
        /// 送信パラメータのMacを取得・設定します
        /// </summary>
        public string MAC
        {
            get { return this.mac; }
            set { this.mac = value; }
        }

        /// <summary>
        /// 送信パラメータの対象フォルダを取得・設定します
        /// </summary>
        public string CurPath
        {
            // Stored as given: the folder path is not checked, trimmed or normalised here.
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// 受信パラメータのローカルファイル情報を取得・設定します
        /// </summary>
        public IComputerFileInfo RecFileListInfo
        {
            // Because the field starts as a new ComputerFileInfo, reading this before any reply
            // returns that object instead of null, unless a caller has assigned null.
            get { return this.recFileListInfo; }
            set { this.recFileListInfo = value; }
        }
    }
}
