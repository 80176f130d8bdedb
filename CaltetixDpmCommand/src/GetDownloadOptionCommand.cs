/*
 * Has no send parameters; it receives a DownloadSettingInfo, which is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ダウンロードオプション情報取得
    /// </summary>
    public class GetDownloadOptionCommand : WinlinuxCommand
    {
        /// <summary>
        /// ダウンロード設定情報
        /// </summary>
        private DownloadSettingInfo recDownloadSettingInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDownloadOptionCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Shared request ID 63 with IsOldApi false; the APIREQ_GetDownloadOption constant
            // selects the request, and nothing else is sent with it.
            SendRequestType = WinlinuxCommand.APIREQ_GetDownloadOption;
        }

        /// <summary>
        /// 受信パラメータのダウンロード設定情報を取得・設定します。
        /// </summary>
        public DownloadSettingInfo RecDownloadSettingInfo
        {
            // Returns the stored reference, so a caller that changes it changes what every later
            // reader sees.
            get { return this.recDownloadSettingInfo; }
            set { this.recDownloadSettingInfo = value; }
        }
    }
}
