/*
 * Fetches the computers linked to one scenario, which is identified by scenario ID. Pack warns if
 * the ID is null or empty, then writes the base header, the ID and the end marker while holding
 * the connection lock. UnPack lets the base read the reply status. On success it starts a new
 * RecComputerList and reads a count followed by that many computer records. Each record is an
 * object from ResourceFactory, filled field by field in the order the server sends them. The power
 * status is read with no fallback argument, and SnrAuStatus falls back to None. Each field is
 * logged at debug level as it is read.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;




namespace Caltetix.Dpm.Command
{
    public class GetComputerInfoFromScenarioCommandProcessor : WinlinuxCommandProcessor
    {
        public GetComputerInfoFromScenarioCommandProcessor(GetComputerInfoFromScenarioCommand command)
        {
            Command = command;
        }


        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			string sendScenarioId = ((GetComputerInfoFromScenarioCommand)Command).SendScenarioId;
			if(string.IsNullOrEmpty(sendScenarioId))
			{
				CheckParamWarnLog(ResourceMessages.SCENARIOID_NULLOREMPTY);
			}

            lock (connect)
            {
                base.Pack(connect);//'ｺﾓﾝﾄﾞによってはﾌｯｸSIDを送信しないのでここで
				// The scenario ID goes on the wire as a string. The group query, by contrast,
				// sends its group ID as an int.
				connect.WriteString(sendScenarioId, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIOID),sendScenarioId));
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool isSucceed = false;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                // When the base reports failure, RecComputerList is left as it was and nothing
                // more is read.
                if (isSucceed)
                {
					((GetComputerInfoFromScenarioCommand)Command).RecComputerList = new List<IComputerInfo>();
					// Each successful reply assigns a new list just above, so results from an
					// earlier call on the same command are replaced, not added to.
					int intComputerNum = connect.ReadPositiveInt();
					DpmLog.Trace.Debug(string.Format( ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),intComputerNum));
					for (int j = 0; j < intComputerNum; j++)
					{
						// The loop writes straight into MachineInfo, so the object the factory
						// creates must already carry a MachineInfo.
						IComputerInfo computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));
						// The record layout is: computer ID int, computer name, host name, group
						// ID int, group name, full group path, UUID, MAC string, IP string, power
						// status int, SnrAuStatus int. Moving one read shifts every field after
						// it.
						computerInfo.MachineInfo.ComputerId = connect.ReadInt();
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERID),computerInfo.MachineInfo.ComputerId));
						computerInfo.MachineInfo.ComputerName = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERNAME), computerInfo.MachineInfo.ComputerName));
						computerInfo.MachineInfo.HostName = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.HOSTNAME),computerInfo.MachineInfo.HostName));
						// The group ID arrives as an int but is stored as a string, so an incoming
						// 12 becomes "12".
						computerInfo.MachineInfo.GroupId = connect.ReadInt().ToString();
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID),computerInfo.MachineInfo.GroupId));
						computerInfo.MachineInfo.GroupName = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME),computerInfo.MachineInfo.GroupName));
						computerInfo.MachineInfo.FullGroupPath = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH),computerInfo.MachineInfo.FullGroupPath));
						computerInfo.MachineInfo.UUID = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),computerInfo.MachineInfo.UUID));
						// The raw MAC string is kept for the log line, while ReadMutilMAC turns it
						// into the stored value. The IP below is handled the same way with
						// ReadMutilIP.
						string strMac = connect.ReadString(Command.IsOldApi);
                        computerInfo.MachineInfo.MACAddress = DataAccessHelper.ReadMutilMAC(strMac);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),strMac));
						string strIp = connect.ReadString(Command.IsOldApi);
						computerInfo.MachineInfo.IP = DataAccessHelper.ReadMutilIP(strIp);
						DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.IP),strIp));
						//電源状態
						computerInfo.MachineInfo.PowerStatus = (PowerStatus)DataAccessHelper.ReadEnum(typeof(PowerStatus), connect.ReadInt());
						//サーナ運用状態
						computerInfo.MachineInfo.SnrAuStatus = (SnrAuStatus)DataAccessHelper.ReadEnum(typeof(SnrAuStatus), connect.ReadInt(), SnrAuStatus.None);
						
						((GetComputerInfoFromScenarioCommand)Command).RecComputerList.Add(computerInfo);
					}
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }
    }
}
