/*
 * Sends a single command that deletes the management server's log; it requires update privilege
 * but runs under automatic permission, and yields no result.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    internal class DeleteAdmServerLogOperation : Operation
    {
        public DeleteAdmServerLogOperation()
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = ExecutePermissionKind.Automatic;
        }

        protected override void Do()
        {
            DeleteAdmServerLogCommand command = new DeleteAdmServerLogCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);
        }
    }
}
