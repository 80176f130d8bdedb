/*
 * Names a scenario and one computer, by UUID and MAC address, for an old-API request with ID 23
 * and type 0.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StopScenarioForBackupRestoreCommand : WinlinuxCommand
    {
        /// <summary>
        /// These three strings start empty and are never null unless a caller assigns null.
        /// </summary>
        private string sendScenarioName = "";
        private string sendUuid = "";
        private string sendMacAddress = "";

        public StopScenarioForBackupRestoreCommand()
        {
            SendRequestID = 23;
            this.IsOldApi = true;
            SendRequestType = 0;
        }

        public string SendScenarioName
        {
            get { return this.sendScenarioName; }
            set { this.sendScenarioName = value; }
        }
        public string SendUuid
        {
            get { return this.sendUuid; }
            set { this.sendUuid = value; }
        }
        public string SendMacAddress
        {
            get { return this.sendMacAddress; }
            set { this.sendMacAddress = value; }
        }
    }
}
