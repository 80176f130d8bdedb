/*
 * Sends a computer's UUID and MAC and receives an HWInfoList of asset data. UUID and MAC start as
 * null. The HWInfoList is created up front, so HWInfo returns an object even before a reply is
 * stored.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// 資産情報取得
    /// </summary>
    public class GetHWInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// UUID
        /// </summary>
        private string uuid;

        /// <summary>
        /// MAC
        /// </summary>
        private string mac;

        /// <summary>
        /// 資産情報
        /// </summary>
        private HWInfoList hwInfo = new HWInfoList();

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetHWInfoCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // The request type constant is APIREQ_GetHWFile, on the shared ID 63.
            SendRequestType = WinlinuxCommand.APIREQ_GetHWFile;
        }

        /// <summary>
        /// 送信パラメータのuuidを取得・設定します
        /// </summary>
        public string UUID
        {
            // Stored as given without a format check; an unset value is sent as null.
            get { return this.uuid; }
            set { this.uuid = value; }
        }

        /// <summary>
        /// 送信パラメータのmacを取得・設定します
        /// </summary>
        public string MAC
        {
            get { return this.mac; }
            set { this.mac = value; }
        }

        /// <summary>
        /// 受信パラメータの資産情報を取得・設定します
        /// </summary>
        public HWInfoList HWInfo
        {
            get { return this.hwInfo; }
            set { this.hwInfo = value; }
        }
    }
}
