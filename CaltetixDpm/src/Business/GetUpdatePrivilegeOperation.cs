/*
 * Obtains the update lock when none is held and stores the new lock ID in shared data; it requires
 * Setting, and Result reports UpdatePrivilege.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	/// <summary>
	/// 更新権取得処理
	/// </summary>
	class GetUpdatePrivilegeOperation : Operation
	{
		public GetUpdatePrivilegeOperation()
		{
			ExecutePermissions = (int)Permission.Setting;
		}

		public override object Result
		{
			get
			{
				return UpdatePrivilege;
			}
		}

		protected override void Do()
		{
			// 更新権IDが空の場合
			if (string.IsNullOrEmpty(UpdatePrivilege))
			{
				// ロックを行う
				ICommand cmd = new LockCommand();
				cmd.ManagerInfo = ManagerInfo;
				ProtocolProcessor.SendCommand(cmd);
				// Result then reads UpdatePrivilege rather than this reply directly.
				DataManager.Data.LockedId = (cmd as LockCommand).RecLockID;
			}
		}
	}
}
