/*
 * Sends a ComputerIdentifier and receives a NetworkInfo. The identifier starts as one built from
 * two empty strings rather than as null, so reading SendCMPidentifier before setting it returns an
 * object. The reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ネットワーク表示情報取得
    /// </summary>
    public class GetNetInfoOfCMPCommand : WinlinuxCommand
    {
        /// <summary>
        ///  コンピュータ識別情報（UUIDとMacAddress）
        /// </summary>
        private ComputerIdentifier sendCMPidentifier = new ComputerIdentifier("", "");

        /// <summary>
        ///  ネットワーク情報
        /// </summary>
        private NetworkInfo recNetworkInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetNetInfoOfCMPCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Shared ID 63; APIREQ_GetNetInfoForCMP selects the request.
            SendRequestType = WinlinuxCommand.APIREQ_GetNetInfoForCMP;
        }
        
        /// <summary>
        /// 送信パラメータのUuidを取得・設定します
        /// </summary>
        public ComputerIdentifier SendCMPidentifier
        {
            // A call to the setter replaces the whole identifier, and assigning null here discards
            // the empty default.
            get { return this.sendCMPidentifier; }
            set { this.sendCMPidentifier = value; }
        }
        
        /// <summary>
        /// 受信パラメータのネットワーク情報を取得・設定します
        /// </summary>
        public NetworkInfo RecNetworkInfo
        {
            get { return this.recNetworkInfo; }
            set { this.recNetworkInfo = value; }
        }
    }
}
