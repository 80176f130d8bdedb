/*
 * Reads the guard parameters under the Setting permission; InitializeOperation runs it through
 * Batch and stores the result in shared data.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetGuardParameterOperation : Operation
	{
		// result
		GuardParameter _result;

		public GetGuardParameterOperation()
		{
			ExecutePermissions = (int)Permission.Setting;
		}

		protected override void Do()
		{
			var cmd = new GetGuardParameterCommand();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(cmd);

			// Stored as received with no null check, so Result may be null.
			this._result = cmd.RecGuardParameter;
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
