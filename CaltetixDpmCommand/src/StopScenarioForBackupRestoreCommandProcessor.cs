/*
 * Builds the request that tells the agent a scenario is stopped for backup or restore work on one
 * computer, and supplies its audit record. The constructor stores the command. Pack holds a lock
 * on the connection while it writes the base header, then the scenario name, UUID and MAC as
 * strings, then the end marker. UnPack only delegates to the base reply reading under the same
 * lock, and GetJSOXEvent builds the audit entry from the same three values.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// コマンド「当該コンピュータにバックアップリストア作業中シナリオを送信する」プロセッサを提供します。
	/// </summary>
	public class StopScenarioForBackupRestoreCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
		/// 新しいインスタンスを生成します。
		/// </summary>
		/// <param name="command">コマンド「当該コンピュータにバックアップリストア作業中シナリオを送信する」</param>
		public StopScenarioForBackupRestoreCommandProcessor(StopScenarioForBackupRestoreCommand command)
		{
			Command = command;
		}

		/// <summary>
		/// プロトコルのパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//#=========================================================
			//# コマンド「当該コンピュータにバックアップリストア作業中シナリオを送信する」
			//#=========================================================
			//# シナリオ名
			//# UUID
			//# MAC

			string tempScenarioName = (Command as StopScenarioForBackupRestoreCommand).SendScenarioName;

			//引数チェック
			if (string.IsNullOrEmpty(tempScenarioName))
			{
				CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
			}

			// Locking the connection keeps this request's header, fields and end marker together
			// when other processors share the connection. The receiver reads fields by position,
			// so their order here must not change.
			lock (connect)
			{
				//-------------------------------------------------
				// 送信データの「パック処理」
				//-------------------------------------------------
				base.Pack(connect);

				// シナリオ名
				connect.WriteString(tempScenarioName, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), tempScenarioName));

				// UUID
                connect.WriteString((Command as StopScenarioForBackupRestoreCommand).SendUuid, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), (Command as StopScenarioForBackupRestoreCommand).SendUuid));
                
				// MAC
                connect.WriteString((Command as StopScenarioForBackupRestoreCommand).SendMacAddress, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (Command as StopScenarioForBackupRestoreCommand).SendMacAddress));
				
				// パック終了通知
				connect.WriteSerialEnd();
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}

		/// <summary>
		/// プロトコルのアンパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool ret = false;
			lock (connect)
			{
				ret = base.UnPack(connect);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
			return ret;
		}

		/// <summary>
		/// RCS操作ログのJSOXログを取得します。
		/// </summary>
		/// <returns>RCS操作ログのJSOXログ</returns>
		protected override JSOXEvent GetJSOXEvent()
		{
			// Arguments go in name, MAC, UUID order, unlike the name, UUID, MAC order written in
			// Pack. Keep each order as it is when editing either one.
			return JSOXLog.StopScenarioForBackupRestore(
				(Command as StopScenarioForBackupRestoreCommand).SendScenarioName,
                (Command as StopScenarioForBackupRestoreCommand).SendMacAddress,
                (Command as StopScenarioForBackupRestoreCommand).SendUuid);
		}
	}
}
