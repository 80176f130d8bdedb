/*
 * Has no send parameters; it only receives one scenario record, which is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// 選択したシナリオ情報特殊取得
    /// </summary>
    public class GetDefaultScenarioInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// 返信するシナリオ情報
        /// </summary>
        private IScenarioInfo recScenarioInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDefaultScenarioInfoCommand() 
        {
            // The request type is a bare literal rather than a named WinlinuxCommand constant, so
            // a search for APIREQ names will not find this request.
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = 36;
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
