/*
 * Sends a computer's key information to the server by passing the whole IComputerInfo in an
 * UpdateComputerKeyInforCommand. UpdateComputerOperation runs it as its last batched step.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to update key info.
    /// </summary>
    internal class UpdateComputerKeyInfoOperation : Operation
    {
        #region Constructors

        /// <summary>
        ///  Constructor of UpdateComputerKeyInfoOperation.
        /// </summary>
        /// <param name="computerInfo">computer info</param>
        public UpdateComputerKeyInfoOperation(IComputerInfo computerInfo)
        {
            this._computerInfo = computerInfo;
            // Only the permission mask is set. IsRequireUpdatePrivilege is left at its inherited
            // value.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
        }

        #endregion

        #region Override methods

        protected override void Do()
        {
            UpdateComputerKeyInforCommand command = new UpdateComputerKeyInforCommand();
            command.ManagerInfo = this.ManagerInfo;
            // The whole info object is handed over by reference; no fields are selected here.
            command.ComputerInfo = this._computerInfo;
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region Private members

        /// <summary>
        ///  Target computer info
        /// </summary>
        IComputerInfo _computerInfo = null;

        #endregion
    }
}
