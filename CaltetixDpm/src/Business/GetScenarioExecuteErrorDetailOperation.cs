/*
 * Fetches the scenario execution error detail for one computer, identified by UUID and MAC
 * address. Do sends a GetScenarioExecuteErrorDetailCommand and keeps the detail it receives. A
 * null reply is treated as a missing object: it is logged and raised as an
 * InternalOperationException with NotFoundObject. Result is therefore non-null only after detail
 * actually came back.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to get scenario execute error detail.
    /// </summary>
    internal class GetScenarioExecuteErrorDetailOperation : Operation
    {
        #region Constructor

        /// <summary>
        /// Constructor of GetScenarioExecuteErrorDetailOperation.
        /// </summary>
        /// <param name="uuid">computer uuid.</param>
        /// <param name="macAddress">computer mac address.</param>
        public GetScenarioExecuteErrorDetailOperation(string uuid, string macAddress)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            this._uuid = uuid;
            this._macAddress = macAddress;
        }

        #endregion

        #region Operation Override methods.

        protected override void Do()
        {
            GetScenarioExecuteErrorDetailCommand command = new GetScenarioExecuteErrorDetailCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendUuid = this._uuid;
            command.SendMacAddress = this._macAddress;
            ProtocolProcessor.SendCommand(command);

            if (command.RecScenarioExecuteErrorDetail != null)
            {
                this._result = command.RecScenarioExecuteErrorDetail;
            }
            else
            {
                // Log trace.
                DpmLog.Trace.WarnFormat("Receive RecScenarioExecuteErrorDetail is null. : {0}.Do", this.GetType().Name);
                // Throwing leaves _result at null. A caller that catches this exception gets null
                // from Result.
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

        private ScenarioExecuteErrorDetail _result = null;
        /// <summary>
        /// The constructor always overwrites these empty defaults with whatever it is given,
        /// including null.
        /// </summary>
        private string _uuid = string.Empty;
        private string _macAddress = string.Empty;

        #endregion
    }
}
