/*
 * Carries the data for a new-API recovery-preparation file copy, ID 63 with APIREQ_PrepFileCopy.
 * The caller sets an admin password, the file's bytes, an OS type number and the target computer's
 * MAC and UUID strings through plain properties.
 */
namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 回復準備ファイルコピーコマンド
    /// ※ 回復準備（OSの標準機能）の為
	/// </summary>
	public class PrepFileCopyCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PrepFileCopyCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_PrepFileCopy;
		}

        /// <summary>
        /// Empty by default, while the byte array and the MAC and UUID strings start null instead.
        /// </summary>
        private string adminpwd = "";
        public string Adminpwd
        {
            get { return this.adminpwd; }
            set { this.adminpwd = value; }
        }

		private byte[] filedata = null;
		/// <summary>
		/// 回復準備ファイル名
		/// </summary>
		public byte[] Filedata
		{
			get { return this.filedata; }
			set { this.filedata = value; }
		}
		private int ostype;
		/// <summary>
		/// コンピュータOSの種類
		/// </summary>
		public int Ostype
		{
			get { return this.ostype; }
			set { this.ostype = value; }
		}
		private string mac = null;
		/// <summary>
		/// コンピュータＭＡＣアドレス
		/// </summary>
		public string Mac
		{
			get { return this.mac; }
			set { this.mac = value; }
		}
		private string uuid = null;
		/// <summary>
		/// コンピュータUUID
		/// </summary>
		public string Uuid
		{
			get { return this.uuid; }
			set { this.uuid = value; }
		}
	}
}
