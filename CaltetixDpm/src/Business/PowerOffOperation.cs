/*
 * Powers off the listed computers in one command; it needs GroupWrite and the update lock and
 * returns no result.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class PowerOffOperation : Operation
	{
		// param1
		IList<ComputerIdentifier> _param1;

		public PowerOffOperation(IList<ComputerIdentifier> computers)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
			_param1 = computers;
		}

		protected override void Do()
		{
			var cmd = new PowerOffCommand();
			cmd.ManagerInfo = ManagerInfo;
			// The list is sent by reference, with no null or empty check here.
			cmd.SendComputerIndentifierList = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
