/*
 * Sends the chosen DHCPPlaceKind to the manager under GroupModify and the update lock; it returns
 * no result.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class SetPlaceDhcpOperation : Operation
	{
		// param1
		DHCPPlaceKind _params;

		public SetPlaceDhcpOperation(DHCPPlaceKind place)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupModify;
			_params = place;
		}

		protected override void Do()
		{
			var cmd = new SetPlaceDHCPCommand();
			cmd.ManagerInfo = ManagerInfo;
			// The enum value is sent unchecked, so a cast value outside the defined members goes
			// through as is.
			cmd.SendDHCP = _params;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
