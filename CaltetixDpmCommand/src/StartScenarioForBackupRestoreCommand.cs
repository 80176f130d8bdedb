/*
 * Holds one scenario name, empty by default, for an old-API request with ID 22 and type 0.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StartScenarioForBackupRestoreCommand : WinlinuxCommand
    {
        private string sendScenarioName = "";

        public StartScenarioForBackupRestoreCommand()
        {
            SendRequestID = 22;
            this.IsOldApi = true;
            SendRequestType = 0;
        }

        public string SendScenarioName
        {
            get { return this.sendScenarioName; }
            set { this.sendScenarioName = value; }
        }
    }
}
