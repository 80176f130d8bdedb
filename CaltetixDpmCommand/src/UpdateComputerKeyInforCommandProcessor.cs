/*
 * Builds the request that changes a computer's key values, sending its old and new MAC and UUID.
 * Pack reads every value from ComputerInfo.MachineInfo. Under a lock on the connection it writes
 * the base header, the update key, the first MACAddress entry, UUID, the first NEWMACAddress
 * entry, NEWUUID, then the new MAC type as an integer and the end marker, logging each value.
 * UnPack only runs the base reading under the same lock.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
    /// コマンド「コンピュータキー値を更新する」プロセッサを提供します。
	/// </summary>
	public class UpdateComputerKeyInforCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// 新しいインスタンスを生成します。
		/// </summary>
        /// <param name="updatecomputerkeyInfo">コマンド「コンピュータキー値を更新する」</param>
		public UpdateComputerKeyInforCommandProcessor(UpdateComputerKeyInforCommand updatecomputerkeyInfo)
		{
			Command = updatecomputerkeyInfo;
        }

		/// <summary>
		/// プロトコルのパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//#=========================================================
            //# コマンド「コンピュータキー値を更新する」
			//#=========================================================
			//#
			//# コンピュータキー値
            int macType;

			// 引数チェック
            if ((Command as UpdateComputerKeyInforCommand).ComputerInfo == null)
            { 
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
			}
			
			// Everything from the header to the end marker is written while the connection's lock
			// is held, so these fields stay contiguous and in the order the receiver reads them.
			lock (connect)
			{
				// 基底情報処理
				base.Pack(connect);
                macType = 0;
                
                //　コンピュータキー値
                connect.WriteString((Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.UpdateKey, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UPDATEKEY), (Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.UpdateKey));
				
                //修正前のMAC
                connect.WriteString((Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.MACAddress[0].MacValue, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.OLDMAC), (Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.MACAddress[0].MacValue));
				
                //修正前のUUID                              
                connect.WriteString((Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.UUID, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.OLDUUID), (Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.UUID));
                
                //修正後のMAC			
                string newMacValue = (Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.NEWMACAddress.Length > 0
                    ? (Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.NEWMACAddress[0].MacValue
                    : string.Empty;
                connect.WriteString(newMacValue, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.NEWMAC), newMacValue));
				
                //修正後のUUID
                connect.WriteString((Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.NEWUUID, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.NEWUUID), (Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.NEWUUID));
                
                // 修正後のMAC種別を指定するフラグ
                if ((Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.NEWMACAddress.Length > 0)
                {
                    macType = (int)(Command as UpdateComputerKeyInforCommand).ComputerInfo.MachineInfo.NEWMACAddress[0].MacType;                
                }
                // The type is written as a plain integer after the five strings and ahead of the
                // end marker.
                connect.WriteInt(macType);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.NEWMACTYPE), macType.ToString()));
               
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
	}
}
