/*
 * Sends a scenario assignment for one computer in the given AssignmentMode; it needs GroupWrite
 * and the update lock.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class UpdateScenarioAssignmentOperation : Operation
	{
		// param1
		IComputerInfo _comInfo;

		// param2
		AssignmentMode _mode;

		public UpdateScenarioAssignmentOperation(IComputerInfo computerInfo, AssignmentMode mode)
		{
			_comInfo = computerInfo;
			_mode = mode;
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
		}

		protected override void Do()
		{
			var cmd = new UpdateScenarioAssignmentCommand();
			cmd.ManagerInfo = ManagerInfo;
			// This adds to the command's SendComputerInfo list instead of replacing it, so the
			// single computer is appended to whatever the new command starts with.
			cmd.SendComputerInfo.Add(_comInfo);
			cmd.SendAssignmentMode = _mode;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
