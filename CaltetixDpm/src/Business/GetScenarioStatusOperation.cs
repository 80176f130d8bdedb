/*
 * Reads the scenario execution status for a list of computers. Do passes the identifier list and
 * the fromPolling value to a GetScenarioStatusCommand, then stores the returned list of
 * IScenarioExecutionStatusInfo. A null reply is logged at error level and raised as
 * NotFoundObject, so no empty list is substituted.
 */
using System.Collections.Generic;
using System.Linq;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to get scenario execution status of computers.
    /// </summary>
    internal class GetScenarioStatusOperation : Operation
    {
        #region Constructor

        /// <summary>
        /// Constructor of GetScenarioStatusOperation.
        /// </summary>
        /// <param name="computerIds">computer identifiers.</param>
        /// <param name="fromPolling">from polling.</param>
        public GetScenarioStatusOperation(IList<ComputerIdentifier> computerIds, int fromPolling)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup; ;
            // The list is held by reference, not copied. Any changes the caller makes to it before
            // Do runs are included in what gets sent.
            this._computerIds = computerIds;
            // fromPolling is forwarded as an int; its values are not interpreted here.
            this._fromPolling = fromPolling;
        }

        #endregion

        #region Operation Override methods.

        protected override void Do()
        {
            GetScenarioStatusCommand command = new GetScenarioStatusCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendComputerIds = this._computerIds;
            command.SendFromPolling = this._fromPolling;
            ProtocolProcessor.SendCommand(command);

            if (command.RecScenarioExecutionStatusInfo != null)
            {
                this._result = command.RecScenarioExecutionStatusInfo;
            }
            else
            {

                // Log trace.
                DpmLog.Trace.ErrorFormat("Receive RecScenarioExecutionStatusInfo is null. : {0}.Do", this.GetType().Name);
                // Throwing keeps _result null, so Result is non-null only after a successful
                // reply.
                throw new InternalOperationException((int)ErrorCode.NotFoundObject);
            }
        }

        public override object Result
        {
            get
            {
                return this._result;
            }
        }

        #endregion

        #region Private members.

        private IList<IScenarioExecutionStatusInfo> _result = null;
        private IList<ComputerIdentifier> _computerIds;
        private int _fromPolling;

        #endregion
    }
}
