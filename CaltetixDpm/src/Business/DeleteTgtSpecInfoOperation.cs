/*
 * Deletes the stored spec information of one computer, given by a ComputerIdentifier. It is a
 * mutating request that needs the update lock ID and permission bits within 12.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///DeleteTgtSpecInfoOperationクラス
    /// </summary>
    internal class DeleteTgtSpecInfoOperation : Operation
    {
        private ComputerIdentifier _computerId;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="computer">削除するコンピュータ情報</param>
        public DeleteTgtSpecInfoOperation(ComputerIdentifier computer)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;
            this._computerId = computer;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {

            DeleteTgtSpecInfoCommand cmd = new DeleteTgtSpecInfoCommand();
            cmd.SendComputerIdentifier = _computerId;
            cmd.ManagerInfo = this.ManagerInfo;
            // Nothing from the reply is kept; Result stays null.
            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
