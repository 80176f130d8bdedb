/*
 * Starts a file system action on a computer and keeps the callback ID the manager returns. It is a
 * mutating request that needs the update lock ID and permission bits within 12.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///ExecFileSystemOperationクラス
    /// </summary>
    internal class ExecFileSystemOperation : Operation
    {
        private IComputerFileInfo _computerId;
        private int _resultCallBackID;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="computer">コンピュータのファイル情報</param>
        public ExecFileSystemOperation(IComputerFileInfo computer)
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
            ExecFileSystemCommand cmd = new ExecFileSystemCommand();
            cmd.SendComputerFileInfor = _computerId;
            cmd.ManagerInfo = this.ManagerInfo;

            this.ProtocolProcessor.SendCommand(cmd);
            // Read after SendCommand, so it holds whatever the command filled in from the reply.
            _resultCallBackID = cmd.CallBackID;
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            // A boxed int, which is 0 if Do has not completed.
            get { return _resultCallBackID; }
        }
    }
}
