/*
 * Sends a new AutoUpdateOption to the manager; it needs the Setting permission plus the update
 * lock and returns nothing.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class SetAuOptionOperation : Operation
	{
		// param1
		private AutoUpdateOption _param1;

		public SetAuOptionOperation(AutoUpdateOption param)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.Setting;
			_param1 = param;
		}

		protected override void Do()
		{
			var cmd = new SetAUOptionCommand();
			cmd.ManagerInfo = ManagerInfo;
			// Sent as given, with no null check.
			cmd.SendAutoUpdateOption = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
