/*
 * Sends an ICMB power-off request for a list of computers, with GroupWrite and the update lock
 * like the other power operations; it overrides no Result.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class IcmbPowerOffOperation : Operation
	{
		// param1
		IList<ComputerIdentifier> _param1;

		public IcmbPowerOffOperation(IList<ComputerIdentifier> computers)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
			_param1 = computers;
		}

		protected override void Do()
		{
			var cmd = new ICMBPowerOffCommand();
			cmd.ManagerInfo = ManagerInfo;
			// The list goes out as given, with no null or empty check here.
			cmd.SendComputerIDs = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
