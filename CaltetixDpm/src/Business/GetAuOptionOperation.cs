/*
 * Fetches the auto-update options from the management server. There is no empty substitute: a null
 * reply is logged as an error and throws InternalOperationException with the Undefined error, so a
 * normal return from Do always leaves a non-null result.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAuOptionOperation : Operation
    {
        private AutoUpdateOption _result;

        public GetAuOptionOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
        }

        protected override void Do()
        {
            GetAUOptionCommand command = new GetAUOptionCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);
            if (command.RecAutoUpdateOption != null)
            {
                _result = command.RecAutoUpdateOption;
            }
            else
            {
                DpmLog.Trace.ErrorFormat("Receive RecAutoUpdateOption is null. : {0}.Do", this.GetType().Name);
                throw new InternalOperationException(OperationError.Undefined);
            }
        }

        public override object Result
        {
            get
            {
                return _result;
            }
        }
    }
}
