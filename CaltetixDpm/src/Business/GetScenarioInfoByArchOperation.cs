/*
 * Requests scenario information through GetScenarioInfoByArchCommand without sending any
 * parameters, under GroupRead, and exposes the received IScenarioInfo as Result.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetScenarioInfoByArchOperation : Operation
	{
		// result
		IScenarioInfo _result;

		public GetScenarioInfoByArchOperation()
		{
			ExecutePermissions = (int)Permission.GroupRead;
		}

		protected override void Do()
		{
			var cmd = new GetScenarioInfoByArchCommand();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecScenarioInfo != null)
			{
				_result = cmd.RecScenarioInfo;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecScenarioInfo is null. : {0}.Do", GetType().Name);
				// A null reply is logged and raised as ProtocolError, so a normal return always
				// leaves Result set.
				throw new InternalOperationException((int)MessageCode.ProtocolError);
              
            }           
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
