/*
 * Asks the manager how many new computers it holds and returns that count as a boxed int.
 * GetAllGroupInfoOpeation runs it as a child. It accepts callers whose permission bits fit within
 * 28.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	/// <summary>
	/// GetNewCMPCountOperationクラス
	/// </summary>
    internal class GetNewCMPCountOperation : Operation
    {
        private int _result;
        
		/// <summary>
		/// コンストラクタ
		/// </summary>
        public GetNewCMPCountOperation()
        {
            this.ExecutePermissions = Permissions.AllUser;
        }
		/// <summary>
		/// Doメソッド
		/// </summary>
        protected override void Do()
        {
            GetNewCMPCountCommand cmd = new GetNewCMPCountCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            this.ProtocolProcessor.SendCommand(cmd);
            this._result = cmd.RecNewCMPCount;
        }

		/// <summary>
		/// Resultプロパティ
		/// </summary>
        public override object Result
        {
            // 0 if Do has not run.
            get { return _result; }
        }
    }
}
