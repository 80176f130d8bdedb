/*
 * Sends a delete-new-computer-group command that takes no parameters. It still takes the update
 * lock ID and needs permission bits within 12, like the other mutating operations.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///DeleteNewComputerGroupOperationクラス
    /// </summary>
    internal class DeleteNewComputerGroupOperation : Operation
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeleteNewComputerGroupOperation()
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            DeleteNewComputerGroupCommand cmd = new DeleteNewComputerGroupCommand();
            cmd.ManagerInfo = this.ManagerInfo;

            // Returns nothing; failure arrives only as an exception.
            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
