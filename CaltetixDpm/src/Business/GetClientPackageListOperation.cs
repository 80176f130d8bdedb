/*
 * Fetches the client package list for one computer and returns it as an array owned by this
 * operation. The received array is copied into a new array of the same length, so three received
 * packages give a new three-element array. A null reply gives an empty array plus a warning.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetClientPackageListOperation : Operation
    {
        private ComputerIdentifier _computer;
        private ClientPackageInfo[] _result;

        public GetClientPackageListOperation(ComputerIdentifier computer)
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
            _computer = computer;
        }

        protected override void Do()
        {
            GetClientPackageListCommand command = new GetClientPackageListCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendComputerIdentifier = _computer;
            ProtocolProcessor.SendCommand(command);
            if (command.RecClientPackageInfo != null)
            {
                _result = new ClientPackageInfo[command.RecClientPackageInfo.Length];
                // CopyTo starts at index 0 and fills the whole new array, since both lengths
                // match.
                command.RecClientPackageInfo.CopyTo(_result, 0);
            }
            else
            {
                _result = new ClientPackageInfo[0];
                DpmLog.Trace.WarnFormat("Receive RecClientPackageInfo is null. : {0}.Do", this.GetType().Name);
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
