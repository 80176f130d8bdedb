/*
 * Requests one scenario by name within a scenario group and receives its IScenarioInfo. The name
 * and the group ID default to empty strings, so an unset value is sent as empty, not null. The
 * reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// シナリオ情報取得機能
    /// </summary>
    public class GetScenarioInfoCommand : WinlinuxCommand 
    {
        /// <summary>
        /// シナリオ名
        /// </summary>
        private string sendScenarioName = string.Empty;
        
        /// <summary>
        /// シナリオグループID
        /// </summary>
        private string sendScenarioGroupId = string.Empty;
        
        /// <summary>
        /// シナリオ情報
        /// </summary>
        private IScenarioInfo recScenarioInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary> 
        public GetScenarioInfoCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // A bare literal request type on the shared ID 63; the by-architecture and default
            // scenario commands also return an IScenarioInfo, but use other literals.
            SendRequestType = 30;
        }
        
        /// <summary>
        /// 送信パラメータのシナリオ名を取得・設定します
        /// </summary>
        public string SendScenarioName
        {
            get { return this.sendScenarioName; }
            set { this.sendScenarioName = value; }
        }
        
        /// <summary>
        /// 送信パラメータのシナリオグループIDを取得・設定します
        /// </summary>
        public string SendScenarioGroupId
        {
            // Stored as given, with no check that the group exists or contains the named scenario.
            get { return this.sendScenarioGroupId; }
            set { this.sendScenarioGroupId = value; }
        }
        
        /// <summary>
        /// 受信パラメータのシナリオ情報を取得・設定します
        /// </summary>
        public IScenarioInfo RecScenarioInfo
        {
            get { return this.recScenarioInfo; }
            set { this.recScenarioInfo = value; }
        }
    }
}
