/*
 * Receives a string array of scenario names through the old API form and has no send parameters;
 * the array is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオ名一覧取得１
    /// </summary>
    public class GetScenarioNameForBackupRestoreCommand : WinlinuxCommand 
    {
        /// <summary>
        /// シナリオ名
        /// </summary>
        private string[] recScenarioname;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetScenarioNameForBackupRestoreCommand()
        {
            // Old API form: the request ID selects the request, with type 0.
            SendRequestID = 47;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 受信パラメータのシナリオ名を取得・設定します
        /// </summary>
        public string[] RecScenarioName
        {
            get { return this.recScenarioname; }
            set { this.recScenarioname = value; }
        }
    }
}
