/*
 * Fetches one package execution result in detail, selected by action type and index number, and
 * exposes it as Result. It needs no update lock ID and accepts callers whose permission bits fit
 * within 28.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	/// <summary>
	///GetPackageExecuteResultDetailOperationクラス
	/// </summary>
    internal class GetPackageExecuteResultDetailOperation : Operation
    {
        private PackageExecuteResult _result;
        private int _actionType;
        private int _indexNo;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="actionType">ActionType</param>
		/// <param name="indexNo">IndexNo</param>
        public GetPackageExecuteResultDetailOperation(int actionType, int indexNo)
        {
            this.ExecutePermissions = Permissions.AllUser;
           
            _actionType = actionType;
            // Both values are forwarded as given, with no range check here.
            _indexNo = indexNo;
        }

		/// <summary>
		/// Doメソッド
		/// </summary>
        protected override void Do()
        {
           GetPackageExecuteResultDetailCommand cmd = new GetPackageExecuteResultDetailCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendActionType = _actionType;
            cmd.SendIndexNo = _indexNo;

            this.ProtocolProcessor.SendCommand(cmd);
            // A missing reply becomes a fresh PackageExecuteResult with a warning, so Result is
            // non-null after Do.
            if (cmd.RecPakcages != null)
            {
                _result = cmd.RecPakcages;
            }
            else
            {
				_result = new PackageExecuteResult();
				DpmLog.Trace.WarnFormat("Receive RecPakcages is null. : {0}.Do", this.GetType().Name);
            }
            
        }

		/// <summary>
		/// Resultプロパティ
		/// </summary>
        public override object Result
        {
			get { return _result; }
        }
	}
}
