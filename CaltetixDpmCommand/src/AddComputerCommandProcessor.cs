/*
 * Sends a request that registers one or more computers. A null or empty computer list is rejected
 * before anything is written. Otherwise the header, the computer count and one record per computer
 * go out, followed by the send mode and WriteSerialEnd. The base class reads the reply header. The
 * audit event is built from the same computer list.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// AddComputerCommandプロセッサクラス
	/// </summary>
	public class AddComputerCommandProcessor : WinlinuxCommandProcessor
    {
		/// <summary>
		/// AddComputerCommandプロセッサコンストラクタ
		/// </summary>
        /// <param name="addcomputer">AddComputerコマンド</param>
        public AddComputerCommandProcessor(AddComputerCommand addcomputer)
		{
			this.Command = addcomputer;
		}

		#region パケット生成(Pack生成)
        /// <summary>
        /// パケットの生成
        /// </summary>
        /// <param name="connect">コネクション</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			
			// A null or empty list stops with InternalOperationException 7896 before the
			// connection is written to.
			if ((this.Command as AddComputerCommand).SendComputerInfo == null || (this.Command as AddComputerCommand).SendComputerInfo.Count == 0)
			{
                CheckParamWarnLog(ResourceMessages.LIST_ICOMPUTERINFO_NULL);
			}
			lock (connect)
			{
                // The count is read before writing so it can precede the records, and it matches
                // the number of records the loop writes.
                int computeCount =  (this.Command as AddComputerCommand).SendComputerInfo.Count;
				base.Pack(connect);
				//<ComputerCount>
				connect.WriteInt(computeCount);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), computeCount));
				DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
				// The fields of each record go out in a fixed order. GroupId is parsed with
				// int.Parse, so a non-numeric ID throws FormatException after the header and count
				// were already sent, and Execute then terminates the connection.
				foreach (ComputerInfo info in (this.Command as AddComputerCommand).SendComputerInfo)
				{
					//<GroupID>
					connect.WriteInt(int.Parse(info.MachineInfo.GroupId));
                    //<FullGroupPath>
                    connect.WriteString(info.MachineInfo.FullGroupPath, this.Command.IsOldApi);
					//<ComputerName>
					connect.WriteString(info.MachineInfo.ComputerName, this.Command.IsOldApi);
                    //<HostName>
					connect.WriteString(info.MachineInfo.HostName, this.Command.IsOldApi);
					//<UUID>
					connect.WriteString(info.MachineInfo.UUID, this.Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), info.MachineInfo.UUID));
					//<MACAddress>
					connect.WriteString(DataAccessHelper.GetMutilMacStirng(info.MachineInfo.MACAddress), this.Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), DataAccessHelper.GetMutilMacStirng(info.MachineInfo.MACAddress)));
					//<IPAddress>
					connect.WriteString(info.MachineInfo.CommunicationIP, this.Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.IP), info.MachineInfo.CommunicationIP));
					//<Scenario>
					connect.WriteString(info.MachineInfo.Scenario, this.Command.IsOldApi);
					//<KernelID>
					connect.WriteString(info.MachineInfo.KernelInfo.KernelID, this.Command.IsOldApi);
					//<SetDisplayvernel>
					connect.WriteString(info.MachineInfo.KernelInfo.SetDispName, this.Command.IsOldApi);
					//<ScenarioSchedule>
					connect.WriteInt(info.ScenarioSchedule);
					//<ScheduleTime>
					connect.WriteString(info.ScheduleTime, this.Command.IsOldApi);
					//<ComputerSchedule>
					connect.WriteBoolean(info.ComputerSchedule);					
                    //<IsAsap>
                    connect.WriteBoolean(info.Timing);

                    //ProtocolV08,8.5.3,374
                    WinlinuxObjectBaseProtocol.ObjectSendProtocol(info.ExecutionTime, connect, this.Command);
                    //ProtocolV08,8.5.4,374
                    WinlinuxObjectBaseProtocol.ObjectSendProtocol(info.WeekDay, connect, this.Command);

                    // The force-create and network-set flags come from the command, not the
                    // computer, so every record repeats them. When either is true, three network
                    // fields follow; otherwise they are left out, so record length varies.
                    connect.WriteBoolean((this.Command as AddComputerCommand).SendForceGreate);
                    connect.WriteBoolean((this.Command as AddComputerCommand).SendNetworkSetted);
                    if ((this.Command as AddComputerCommand).SendForceGreate || (this.Command as AddComputerCommand).SendNetworkSetted)
                    {
                        connect.WriteBoolean(info.MachineInfo.Network.NetworkSign);
                        connect.WriteString(info.MachineInfo.Network.DefaultGateway, this.Command.IsOldApi);
                        connect.WriteString(info.MachineInfo.Network.SubnetMask, this.Command.IsOldApi);
                    }
                    // VM type and version close every record, whichever network branch was taken.
                    connect.WriteInt (info.MachineInfo.VMtype);
                    connect.WriteString(info.MachineInfo.VMversion, this.Command.IsOldApi);
                }
				//<SendMode>
				connect.WriteInt((int)(this.Command as AddComputerCommand).SendMode);
				DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));
				// Like the other processors here, the body ends with WriteSerialEnd after its last
				// field.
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
				// Adds nothing beyond the base header check; no body is read from the reply.
				ret = base.UnPack(connect);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
		#endregion
        #region ログ
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event describes the same computer list that was sent.
            return JSOXLog.AddComputer((this.Command as AddComputerCommand).SendComputerInfo);
        }
        #endregion
    }
}
