/*
 * Writes detail settings back to the manager as the counterpart of GetDetailSetInfoOperation,
 * under GroupModify and the update lock.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class SetDetailSetInfoOperation : Operation
	{
		// param1
		IDetailSetInfo _param1 = new DetailSetInfo();

		public SetDetailSetInfoOperation(IDetailSetInfo param)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupModify;
			// This replaces the field's default DetailSetInfo, so a null argument is sent as null.
			_param1 = param;
		}

		protected override void Do()
		{
			var cmd = new SetDetailSetCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendDetailSetInfo = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
