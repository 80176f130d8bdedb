/*
 * Writes download settings through SetDownloadOptionCommand as the counterpart of
 * GetDownloadSettingInfoOperaion; it requires GroupModify and the update lock.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class SetDownloadSettingInfoOperaion : Operation
	{
		// param1
		DownloadSettingInfo _param1;

		public SetDownloadSettingInfoOperaion(DownloadSettingInfo param)
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupModify;
			_param1 = param;
		}

		protected override void Do()
		{
			var cmd = new SetDownloadOptionCommand();
			cmd.ManagerInfo = ManagerInfo;
			// Sent as given, without a null check.
			cmd.SendDownloadSettingInfo = _param1;
			ProtocolProcessor.SendCommand(cmd);
		}
	}
}
