/*
 * Asks the manager for the default scenario under GroupRead and exposes it as Result; a missing
 * reply is treated as a protocol error rather than an empty result.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetDefaultScenarioInfoOperation : Operation
	{
		// result
		IScenarioInfo _result;

		public GetDefaultScenarioInfoOperation()
		{
			ExecutePermissions = (int)(Permission.GroupRead);
		}

		protected override void Do()
		{
			var cmd = new GetDefaultScenarioInfoCommand();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecScenarioInfo != null)
			{
				_result = cmd.RecScenarioInfo;
			}
			else
			{
				DpmLog.Trace.ErrorFormat("Receive RecScenarioInfo is null. : {0}.Do", GetType().Name);
				// Because of this throw, Result is non-null whenever Do returns normally.
				throw new InternalOperationException((int)MessageCode.ProtocolError);
			}
		}
		
		public override object Result
		{
			get
			{
				return _result;
			}
		}
	}
}
