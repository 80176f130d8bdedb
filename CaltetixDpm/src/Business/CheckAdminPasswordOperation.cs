/*
 * Sends the given password to the management server for checking under update permission; the
 * command is built once in the constructor and Do only sends it.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    internal class CheckAdminPasswordOperation : Operation
    {
        private CheckAdminPasswordCommand _command;

        public CheckAdminPasswordOperation(string password)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Update;
            _command = new CheckAdminPasswordCommand();
            // ManagerInfo is read here at construction time, so the command carries the value the
            // base class holds then, not the value at Do.
            _command.ManagerInfo = this.ManagerInfo;
            _command.SendPassword = password;
        }

        protected override void Do()
        {
            ProtocolProcessor.SendCommand(_command);
        }
    }
}
