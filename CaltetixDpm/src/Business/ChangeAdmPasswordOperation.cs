/*
 * Changes the management server's administrator password with a ChangeAdmPasswordCommand carrying
 * the old and the new password; like the password check it runs under update permission and
 * needs the update lock.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// 管理者パスワードを変更する
    /// </summary>
    internal class ChangeAdmPasswordOperation : Operation
    {
        private string _oldPassword;
        private string _newPassword;

        public ChangeAdmPasswordOperation(string oldPassword, string newPassword)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Update;
            _oldPassword = oldPassword;
            _newPassword = newPassword;
        }

        protected override void Do()
        {
            ChangeAdmPasswordCommand command = new ChangeAdmPasswordCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendOldPassword = _oldPassword;
            command.SendNewPassword = _newPassword;
            ProtocolProcessor.SendCommand(command);
        }
    }
}
