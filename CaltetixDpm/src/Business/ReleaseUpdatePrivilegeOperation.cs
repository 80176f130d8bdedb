/*
 * Releases the update lock identified by the given ID through UnLockCommand and requires Setting.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	/// <summary>
	/// 更新権削除処理
	/// </summary>
	class ReleaseUpdatePrivilegeOperation : Operation
	{
		private string _lockedId;

		public ReleaseUpdatePrivilegeOperation(string lockId)
		{
			_lockedId = lockId;
			ExecutePermissions = (int)Permission.Setting;
		}

		protected override void Do()
		{
			// An empty ID is only logged: nothing is sent and the held privilege is not cleared.
			if (string.IsNullOrEmpty(_lockedId))
			{
				DpmLog.Error.Warn("LockId is empty.");
				return;
			}
			UnLockCommand cmd = new UnLockCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendLockID = this._lockedId;
			try
			{
				ProtocolProcessor.SendCommand(cmd);
			}
			finally
			{
				// This runs even if sending throws, so the local privilege is dropped whether or
				// not the unlock succeeded.
				ClearUpdatePrivilege();
			}
		}
	}
}
