/*
 * Sends a scenario name through the old API form and receives the computers' names as a plain
 * string array. The name defaults to an empty string, and the array stays null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータ情報一覧取得機能
    /// </summary>
    public class GetComputerNameFromScenarioCommand : WinlinuxCommand
    {
        /// <summary>
        /// シナリオ名
        /// </summary>
        private string sendScenarioName = string.Empty;

        /// <summary>
        /// コンピューター一覧情報
        /// </summary>
        private string[] recComputerNames;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetComputerNameFromScenarioCommand()
        {
            // Old API form: the request ID alone selects the request, and the type stays 0.
            SendRequestID = 48;
            IsOldApi = true;
            SendRequestType = 0;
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
        /// 受信パラメータのコンピューター一覧情報を取得・設定します
        /// </summary>
        public string[] RecComputerNames
        {
            get { return this.recComputerNames; }
            
            set { this.recComputerNames = value; }
        }
    }
}
