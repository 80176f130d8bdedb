/*
 * Writes guard parameters back to the manager under GroupModify and the update lock, while reading
 * them requires Setting.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class SetGuardParameteroperation : Operation
	{
		// param1
		GuardParameter _param1;

		public SetGuardParameteroperation(GuardParameter param)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupModify;
			_param1 = param;
		}

		protected override void Do()
		{
			var cmd = new SetGuardParameterCommand();
			cmd.ManagerInfo = ManagerInfo;
			// DataManager.Data.Guard is not refreshed here; only InitializeOperation assigns it.
			cmd.SendGuardParameter = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
