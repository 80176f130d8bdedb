/*
 * Requests the package list for one OS and one language and receives an array of PackageInfo. Both
 * are given as string IDs that default to empty strings. The reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// パッケージ情報取得
    /// </summary>
    public class GetPackageListCommand : WinlinuxCommand
    {
        /// <summary>
        /// OSID
        /// </summary>
        private string sendOSID = string.Empty;

        /// <summary>
        /// 言語ID
        /// </summary>
        private string sendLanguageID = string.Empty;

        /// <summary>
        /// パッケージ情報
        /// </summary>
        private PackageInfo[] recPakcages;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetPackageListCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetPackageList;
        }

        /// <summary>
        /// 送信パラメータのOSIDを取得・設定し
        /// </summary>
        public string SendOSID
        {
            // Stored as given, so an empty OS ID is what gets sent if the caller never sets it.
            get { return this.sendOSID; }
            set { this.sendOSID = value; }
        }

        /// <summary>
        /// 送信パラメータの言語IDを取得・設定します
        /// </summary>
        public string SendLanguageID
        {
            get { return this.sendLanguageID; }
            set { this.sendLanguageID = value; }
        }

        /// <summary>
        /// 受信パラメータのパッケージ情報を取得・設定します
        /// </summary>
        public PackageInfo[] RecPakcages
        {
            // Returns the stored array itself, so callers share it and can change its elements.
            get { return this.recPakcages; }
            set { this.recPakcages = value; }
        }
    }
}
