/*
 * Sends a scenario name together with a ComputerIdentifier and receives one IScenarioInfo. The
 * name defaults to an empty string, and the identifier to one built from two empty strings, so
 * neither is null unless a caller sets null. The reply is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// シナリオ情報取得（アーキテクチャ指定）
    /// </summary>
    public class GetScenarioInfoByArchCommand : WinlinuxCommand 
    {
        /// <summary>
        /// シナリオ情報
        /// </summary>
        private IScenarioInfo recScenarioInfo;
        
        /// <summary>
        /// シナリオ名
        /// </summary>
        private string sendScenarioName = "";
        
        /// <summary>
        /// コンピュータ指定情報
        /// </summary>
        private ComputerIdentifier sendComputerIdentifier = new ComputerIdentifier("", "");

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetScenarioInfoByArchCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // The request type is a bare literal on the shared ID 63 rather than a named constant.
            SendRequestType = 35;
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
        /// 送信パラメータのコンピュータ指定情報を取得・設定します
        /// </summary>
        public ComputerIdentifier SendComputerIdentifier
        {
            // Setting this replaces the whole identifier object; the default empty identifier is
            // not reused.
            get { return this.sendComputerIdentifier; }
            set { this.sendComputerIdentifier = value; }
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
