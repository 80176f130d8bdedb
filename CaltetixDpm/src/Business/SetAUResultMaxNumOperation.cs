/*
 * Sends an int maximum through SetAUResultMaxNumCommand; it needs GroupModify and the update lock.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class SetAUResultMaxNumOperation : Operation
	{
		// param1
		int _param1;

		public SetAUResultMaxNumOperation(int param)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupModify;
			_param1 = param;
		}

		protected override void Do()
		{
			var cmd = new SetAUResultMaxNumCommand();
			cmd.ManagerInfo = ManagerInfo;
			// There is no range check here, so zero or negative values go out unchanged.
			cmd.SendMaxNumber = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
