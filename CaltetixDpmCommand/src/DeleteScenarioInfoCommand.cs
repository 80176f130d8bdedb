/*
 * New-API request (APIREQ_DeleteScenario) that names the scenario to delete and carries a group ID
 * beside it. Both start as empty strings, so unset values read as empty text rather than null. The
 * class adds no result field beyond the inherited ones.
 */
namespace Caltetix.Dpm.Command
{

    /// <summary>
    /// DeleteScenarioInfoCommand
    /// </summary>
    public class DeleteScenarioInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// Del Command
        /// </summary>
        public DeleteScenarioInfoCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_DeleteScenario;
        }

        private string sendScenarioName = string.Empty;

        /// <summary>
        /// シナリオの名称
        /// </summary>
        public string SendScenarioName
        {
            get { return sendScenarioName; }
            set { sendScenarioName = value; }
        }

        /// <summary>
        /// グループの名称
        /// </summary>
        private string sendGroupId = string.Empty;
        public string SendGroupId
        {
            get { return sendGroupId; }
            set { sendGroupId = value; }
        }
    }
}
