/*
 * Takes an IScenarioInfo to update and requires GroupWrite plus the update lock; Do sends
 * it in an UpdateScenarioInfoCommand.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class UpdateScenarioInfoOperation : Operation
	{
		// param1
		IScenarioInfo _scenario;

		public UpdateScenarioInfoOperation(IScenarioInfo scenario)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
			_scenario = scenario;
		}

		protected override void Do()
		{
			UpdateScenarioInfoCommand command = new UpdateScenarioInfoCommand();
			command.ManagerInfo = ManagerInfo;
			command.SendUpdateScenarioInfo = _scenario;
			ProtocolProcessor.SendCommand(command);
		}
	}
}
