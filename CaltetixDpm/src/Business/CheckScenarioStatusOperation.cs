/*
 * Sends a status check for one scenario, identified by name, in a CheckScenarioStatusCommand. It
 * sets the modify mask and the update-privilege flag, and it reads nothing back from the command.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to CheckScenarioStatusOperation.
    /// </summary>
    internal class CheckScenarioStatusOperation : Operation
    {
        #region Constructor
        /// <summary>
        /// Constructor of CheckScenarioStatusOperation.
        /// </summary>
        /// <param name="scenarioName">scenario name.</param>
        public CheckScenarioStatusOperation(string scenarioName)
        {
            // The scenario name is held in _param1 and goes out as SendScenarioName.
            this._param1 = scenarioName;
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
        }

        #endregion

        #region Override Block
        /// <summary>
        /// class CheckScenarioStatusOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            CheckScenarioStatusCommand command = new CheckScenarioStatusCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendScenarioName = this._param1;
            // No reply field is read after sending.
            ProtocolProcessor.SendCommand(command);

        }

        #endregion

        #region Private fields
        /// <summary>
        ///  group computer's scenario name.
        /// </summary>
        private string _param1;

        #endregion

    }
}
