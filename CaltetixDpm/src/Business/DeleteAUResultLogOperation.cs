/*
 * Deletes the auto-update result log on the management server with one command; Do only delegates
 * to the private helper, which builds, fills and sends the command.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    internal class DeleteAUResultLogOperation : Operation
    {
        public DeleteAUResultLogOperation()
        {
            this.IsRequireUpdatePrivilege = true;
            // Like the server-log deletion, this requires update privilege yet runs under
            // automatic rather than update permission.
            this.ExecutePermissions = ExecutePermissionKind.Automatic;
        }

        private void DeleteAUResultLog()
        {
            DeleteAuResultLogCommand command = new DeleteAuResultLogCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);
        }

        protected override void Do()
        {
            DeleteAUResultLog();
        }
    }
}
