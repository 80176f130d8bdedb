/*
 * Builds the request that replaces a scenario's definition, and supplies its audit record. Pack
 * checks that a scenario info is present. Then, under a lock on the connection, it writes the base
 * header, the whole scenario info through the shared object protocol and the end marker. UnPack
 * only runs the base reading under the same lock, and GetJSOXEvent records the same scenario info.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
    /// コマンド「シナリオ情報を更新する」プロセッサを提供します。
	/// </summary>
	public class UpdateScenarioInfoCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// 新しいインスタンスを生成します。
		/// </summary>
        /// <param name="command">コマンド「シナリオ情報を更新する」</param>
        public UpdateScenarioInfoCommandProcessor(UpdateScenarioInfoCommand command)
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
            //# コマンド「シナリオ情報を更新する」
			//#=========================================================
			//#
			//# シナリオ情報
            
            IScenarioInfo tempScenarioInfo = (Command as UpdateScenarioInfoCommand).SendUpdateScenarioInfo;
			if (tempScenarioInfo == null)
			{
				CheckParamWarnLog(ResourceMessages.SCENARIOINFO_NULL);
			}
			
			lock (connect)
			{
				// 基底情報処理
				base.Pack(connect);
				
                // シナリオ情報
				WinlinuxObjectBaseProtocol.ObjectSendProtocol(tempScenarioInfo, connect, Command);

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
            IScenarioInfo scenarioInfo = (Command as UpdateScenarioInfoCommand).SendUpdateScenarioInfo;
            // The audit entry receives the same object that Pack sent.
            return JSOXLog.UpdateScenario(scenarioInfo);
        }
	}
}
