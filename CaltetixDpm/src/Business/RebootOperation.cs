/*
 * Reboots a single computer, unlike the power operations, which take a list. It needs GroupWrite
 * and the update lock and has no result.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class RebootOperation : Operation
	{
		// param1
		ComputerIdentifier _param1;

		public RebootOperation(ComputerIdentifier computer)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
			_param1 = computer;
		}

		protected override void Do()
		{
			var cmd = new RebootCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendReboot = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
