/*
 * Sends a request that registers a scenario. The scenario info is checked for null, then the
 * header goes out, followed by the whole scenario object serialized by WinlinuxObjectBaseProtocol
 * and WinlinuxObjectBaseProtocol's WriteSerialEnd. The base class checks the reply, and the audit
 * event is built from the same scenario info.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// AddScenarioInfoCommandプロセッサクラス
	/// </summary>
	public class AddScenarioInfoCommandProcessor : WinlinuxCommandProcessor
    {
		/// <summary>
		/// AddScenarioInfoCommandプロセッサコンストラクタ
		/// </summary>
        /// <param name="command">AddScenarioInfoコマンド</param>
        public AddScenarioInfoCommandProcessor(AddScenarioInfoCommand command)
		{
			this.Command = command;
		}

		#region パケット生成(Pack生成)
        /// <summary>
        /// パケットの生成
        /// </summary>
        /// <param name="connect">コネクション</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

			// Read once into a local, which both the null check and the serialization use.
			IScenarioInfo scenarioinfo = (this.Command as AddScenarioInfoCommand).SendSceanrioInfo;

			// A null scenario stops with InternalOperationException 7896 before the header is
			// sent.
			if (scenarioinfo == null)
			{
                CheckParamWarnLog(ResourceMessages.SCENARIOINFO_NULL);
			}
			
			lock (connect)
			{
				// After the header, the body is just the serialized scenario object.
				base.Pack(connect);
                //パブリックシナリオ
                WinlinuxObjectBaseProtocol.ObjectSendProtocol(scenarioinfo, connect, this.Command);
				connect.WriteSerialEnd();
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region 結果情報解析(UnPack生成)
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool ret;
			lock (connect)
			{
				ret = base.UnPack(connect);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
			return ret;
		}
		#endregion
        #region ログ
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event reads the scenario info from the command again.
            return JSOXLog.AddScenario((this.Command as AddScenarioInfoCommand).SendSceanrioInfo);
        }
        #endregion
    }
}
