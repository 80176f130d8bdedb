/*
 * Old-API request (DeleteLicenseKey) that carries the single licence key to remove. It has the
 * same shape as AddLicenseCommand and differs only in request code.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 許諾証書データを削除する
    /// </summary>
    public class DeleteLicenseCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteLicenseCommand()
        {
            SendRequestID = DeleteLicenseKey;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// ライセンスキー
        /// </summary>
        public string SendLicenseKey { get { return sendLicenseKey; } set { sendLicenseKey = value; } }

        /// <summary>
        /// Empty rather than null by default.
        /// </summary>
        private string sendLicenseKey = "";
    }
}
