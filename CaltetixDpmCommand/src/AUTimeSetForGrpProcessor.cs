/*
 * Sends a request that sets a group's auto-update time. The group ID is checked, then the header
 * goes out, followed by the group ID as an int, a reflect flag and the serialized auto-update time
 * setting. The body ends with WriteSerialEnd. The base class checks the reply, and the audit event
 * records the setting, group ID and reflect sign.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// AutoUpdateCommandプロセッサクラス
	/// </summary>
	public class AUTimeSetForGrpProcessor : WinlinuxCommandProcessor
    {
		/// <summary>
		/// AutoUpdateCommandプロセッサコンストラクタ
		/// </summary>
        /// <param name="command">AutoUpdateコマンド</param>
        public AUTimeSetForGrpProcessor(AUTimeSetForGrpCommand command)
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
			// Only null or empty IDs are stopped here, with InternalOperationException 7896. A
			// non-empty, non-numeric ID passes the check.
			if (string.IsNullOrEmpty((this.Command as AUTimeSetForGrpCommand).SendGroupId))
			{
                CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
			}
			
			lock (connect)
			{
				// After the header, the group ID goes through int.Parse. A non-numeric ID throws
				// FormatException once the header is already written.
				base.Pack(connect);
				//<GroupID>
				connect.WriteInt(int.Parse((this.Command as AUTimeSetForGrpCommand).SendGroupId));
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), (this.Command as AUTimeSetForGrpCommand).SendGroupId));
				//<ReflectingSign>
				connect.WriteBoolean(DataAccessHelper.getReflectSignByEnum((this.Command as AUTimeSetForGrpCommand).SendReflectSign));
                //<AutoUpdateTime>
                AutoUpdateTimeSetting settings = (this.Command as AUTimeSetForGrpCommand).SendAuTimeSetting;
                // DataAccessHelper first turned the reflect-sign enum into the boolean written
                // before this object; the setting itself is serialized with the command's API
                // settings.
                WinlinuxObjectBaseProtocol.ObjectSendProtocol(settings, connect, this.Command);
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
            // The audit event receives the setting, the group ID string and the enum reflect sign,
            // not the boolean that was sent.
            return JSOXLog.SetAutoUpdateTimeForGroup((this.Command as AUTimeSetForGrpCommand).SendAuTimeSetting, (this.Command as AUTimeSetForGrpCommand).SendGroupId, 
                (this.Command as AUTimeSetForGrpCommand).SendReflectSign);
        }
        #endregion
    }
}
