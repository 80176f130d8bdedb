/*
 * Fetches the detail record for one auto-update log entry, identified by a MAC address string and
 * an index, and returns the received AutoUpdateDetailInfo. A null reply is logged as an error and
 * ends in an InternalOperationException with the Undefined error, so the result is non-null
 * whenever Do returns normally.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAULogDetailOperation : Operation
    {
        private string _param1;
        private int _param2;
        private AutoUpdateDetailInfo _result;

        public GetAULogDetailOperation(string strMac, int iIndex)
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _param1 = strMac;
            // Both values go to the server unchecked.
            _param2 = iIndex;
        }

        protected override void Do()
        {
            GetDetailCommand command = new GetDetailCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendMacAddress = _param1;
            command.SendDetailIndex = _param2;
            ProtocolProcessor.SendCommand(command);
            if (command.RecAutoUpdateDetailInfo != null)
            {
                _result = command.RecAutoUpdateDetailInfo;
            }
            else
            {
                DpmLog.Trace.ErrorFormat("Receive RecAutoUpdateDetailInfo is null. : {0}.Do", this.GetType().Name);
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
