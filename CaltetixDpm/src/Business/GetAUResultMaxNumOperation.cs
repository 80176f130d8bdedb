/*
 * Reads the maximum auto-update result count from the server and exposes it as a boxed int. The
 * received int is taken as is, without a range check, and the result is 0 until Do runs.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    internal class GetAUResultMaxNumOperation : Operation
    {
        private int _result;

        public GetAUResultMaxNumOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
        }

        protected override void Do()
        {
            GetAUResultMaxNumCommand command = new GetAUResultMaxNumCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);
            _result = command.RecAUResultMaxNum;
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
