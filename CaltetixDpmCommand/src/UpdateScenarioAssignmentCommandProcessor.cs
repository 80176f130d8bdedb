/*
 * Builds the request that changes scenario assignments for a list of computers, and supplies its
 * audit record. Pack requires a non-empty list. Under a lock on the connection it writes the base
 * header and the number of computers, then one block of fields per computer, and finally the
 * assignment mode and the end marker. UnPack defers to the base reading under the same lock, and
 * GetJSOXEvent passes the whole list to the audit log.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
    /// コマンド「シナリオ割当状態を更新する」プロセッサを提供します。
	/// </summary>
	public class UpdateScenarioAssignmentCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// 新しいインスタンスを生成します。
		/// </summary>
        /// <param name="updatescenarioassignment">コマンド「シナリオ割当状態を更新する」</param>
		public UpdateScenarioAssignmentCommandProcessor(UpdateScenarioAssignmentCommand updatescenarioassignment)
		{
			Command = updatescenarioassignment;
		}

		/// <summary>
		/// プロトコルのパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//#=========================================================
            //# コマンド「シナリオ割当状態を更新する」
			//#=========================================================
			//#
			//# コンピュータ情報の個数
			//# コンピュータ情報一覧
			//# 割当モード

			// 引数チェック
            if ((Command as UpdateScenarioAssignmentCommand).SendComputerInfo == null ||
				(Command as UpdateScenarioAssignmentCommand).SendComputerInfo.Count < 1)
			{
				CheckParamWarnLog(ResourceMessages.LIST_ICOMPUTERINFO_NULL);
			}

			// The count is taken before writing so the number sent matches the blocks that follow.
			// With 3 computers, the request carries 3, then three blocks, then the mode.
			int computerCount = (Command as UpdateScenarioAssignmentCommand).SendComputerInfo.Count;

			lock (connect)
			{
				// 基底情報処理
				base.Pack(connect);

                // コンピュータ情報の個数
				connect.WriteInt(computerCount);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), computerCount));

                // コンピュータ情報一覧
				DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
				// The loop variable is the concrete ComputerInfo, so each IComputerInfo element is
				// cast. An element of another type throws InvalidCastException partway through the
				// request.
				foreach (ComputerInfo icomputerInfo in (Command as UpdateScenarioAssignmentCommand).SendComputerInfo)
				{

					// グループ名
					connect.WriteString(icomputerInfo.MachineInfo.GroupName, Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), icomputerInfo.MachineInfo.GroupName));

					// UUID
					connect.WriteString(icomputerInfo.MachineInfo.UUID, Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), icomputerInfo.MachineInfo.UUID));


					// MAC
					connect.WriteString(icomputerInfo.MachineInfo.PrimaryMACAddress.MacValue, Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), icomputerInfo.MachineInfo.PrimaryMACAddress.MacValue));

					// シナリオ名
					connect.WriteString(icomputerInfo.MachineInfo.Scenario, Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), icomputerInfo.MachineInfo.Scenario));


					// カーネルID
					connect.WriteString(icomputerInfo.MachineInfo.KernelInfo.KernelID, Command.IsOldApi);
					connect.WriteString(icomputerInfo.MachineInfo.KernelInfo.SetDispName, Command.IsOldApi);

					// シナリオ割り当て
					connect.WriteInt(icomputerInfo.ScenarioSchedule);
					connect.WriteString(icomputerInfo.ScheduleTime, Command.IsOldApi);
					connect.WriteBoolean(icomputerInfo.ComputerSchedule);
					connect.WriteBoolean(icomputerInfo.Timing);


					// Execution time and weekday are written through the shared object protocol,
					// using the same connection and command as the rest of the block.
					WinlinuxObjectBaseProtocol.ObjectSendProtocol(icomputerInfo.ExecutionTime, connect, Command);
					WinlinuxObjectBaseProtocol.ObjectSendProtocol(icomputerInfo.WeekDay, connect, Command);

				}
				DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));

				// 割当モード
                connect.WriteInt((int)(Command as UpdateScenarioAssignmentCommand).SendAssignmentMode);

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
            IList<IComputerInfo> computerInfo = (Command as UpdateScenarioAssignmentCommand).SendComputerInfo;
            return JSOXLog.UpdateAssignScenario(computerInfo);
        }
	}
}
