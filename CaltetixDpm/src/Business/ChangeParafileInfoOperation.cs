/*
 * Sends changed parameter-file settings of a scenario to the management server with a
 * ChangeParafileInfoCommand; like the preparation info it is for administrators and power users
 * and needs the update lock. Nothing is read back.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// パラメータファイル情報を変更する
    /// </summary>
    internal class ChangeParafileInfoOperation : Operation
    {
        private ParafileInfo _parafileInfo;

        public ChangeParafileInfoOperation(ParafileInfo parafileInfo)
        {
            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
            _parafileInfo = parafileInfo;
        }

        protected override void Do()
        {
            ChangeParafileInfoCommand command = new ChangeParafileInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendParafileInfo = _parafileInfo;
            ProtocolProcessor.SendCommand(command);
        }
    }
}
