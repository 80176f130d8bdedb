/*
 * Looks up one scenario by name within a scenario group and returns its IScenarioInfo, under
 * GroupRead.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetScenarioInfoOperation : Operation
	{
		// param1
		string _scenarioName;

		// param2
		string _scenarioGroupId;

		// result
		IScenarioInfo _result;

		/// <summary>
		/// Name comes first, then group ID; both are strings, so swapping them still compiles.
		/// </summary>
		public GetScenarioInfoOperation(string scenarioName, string scenarioGroupId)
		{
			ExecutePermissions = (int)Permission.GroupRead;
			_scenarioName = scenarioName;
			_scenarioGroupId = scenarioGroupId;
		}

		protected override void Do()
		{
			var cmd = new GetScenarioInfoCommand();
			cmd.ManagerInfo = ManagerInfo;
			// Both values are sent unchanged, with no null or empty check here.
			cmd.SendScenarioGroupId = _scenarioGroupId;
			cmd.SendScenarioName = _scenarioName;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecScenarioInfo != null)
			{
				_result = cmd.RecScenarioInfo;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecScenarioInfo is null. : {0}.Do", GetType().Name);
				// Any null reply is raised as ProtocolError, so a normal return leaves Result set.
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
