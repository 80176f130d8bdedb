/*
 * Sends a computer's UUID and MAC address and receives the scenario error detail for that
 * computer. Both send strings default to empty strings, so an unset identifier is empty rather
 * than null. The ScenarioExecuteErrorDetail reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// シナリオログ取得
    /// </summary>
    public class GetScenarioExecuteErrorDetailCommand : WinlinuxCommand 
    {
        /// <summary>
        /// Uuid
        /// </summary>
        private string sendUuid = string.Empty;
        
        /// <summary>
        /// MacAddress
        /// </summary>
        private string sendMacAddress = string.Empty;
        
        /// <summary>
        /// シナリオログ情報
        /// </summary>
        private ScenarioExecuteErrorDetail recScenarioExecuteErrorDetail;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetScenarioExecuteErrorDetailCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            // Shared ID 63; APIREQ_GetScenarioExecuteErrorDetail selects the request.
            SendRequestType = WinlinuxCommand.APIREQ_GetScenarioExecuteErrorDetail;
        }

        /// <summary>
        /// 送信パラメータのUuidを取得・設定します
        /// </summary>
        public string SendUuid
        {
            get { return this.sendUuid; }

            // Stored as given; nothing here checks that the UUID and the MAC belong to the same
            // computer.
            set { this.sendUuid = value; }
        }
        
        /// <summary>
        /// 送信パラメータのMacAddressを取得・設定します
        /// </summary>
        public string SendMacAddress
        {
            get { return this.sendMacAddress; }

            set { this.sendMacAddress = value; }
        }

        /// <summary>
        /// 受信パラメータのシナリオログ情報を取得・設定します
        /// </summary>
        public ScenarioExecuteErrorDetail RecScenarioExecuteErrorDetail 
        {
            // Null until a reply is stored, so a reader that gets null here has no reply to show.
            get { return this.recScenarioExecuteErrorDetail; }

            set { this.recScenarioExecuteErrorDetail = value; }
        }
    }
}
