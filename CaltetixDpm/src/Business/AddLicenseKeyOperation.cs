/*
 * Registers one licence key on the management server with an AddLicenseCommand. Like the licence
 * deletion it runs under automatic permission and needs the update lock. Nothing is read back; a
 * refusal comes back from the server as an error.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// ライセンスキーを登録する
    /// </summary>
    internal class AddLicenseKeyOperation : Operation
    {
        private string _licenseKey;

        public AddLicenseKeyOperation(string licenseKey)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Automatic;
            _licenseKey = licenseKey;
        }

        protected override void Do()
        {
            AddLicenseCommand command = new AddLicenseCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendLicenseKey = _licenseKey;
            ProtocolProcessor.SendCommand(command);
        }
    }
}
