/*
 * Requests one page of the computers that sit directly in a group. Pack warns if the group ID is
 * null or empty, then writes the group ID as an int, followed by the paging values. On success,
 * UnPack reads a direct-computer count into RecDirectCMPCount. It then reads a record count and
 * that many computer records into a new list. GetJSOXEvent builds its audit event from the same
 * SendGroupId that Pack sends.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class GetDirectCMPOfCMPGrpCommandProcessor : WinlinuxCommandProcessor
    { 
        public GetDirectCMPOfCMPGrpCommandProcessor(GetDirectCMPOfCMPGrpCommand command)
        { 
            Command = command; 
        }

        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        { 
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			if(string.IsNullOrEmpty(((GetDirectCMPOfCMPGrpCommand)Command).SendGroupId))
			{
				CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
			}
            lock (connect)
            { 
                base.Pack(connect);

                // int.Parse turns the string "25" into the int 25. It throws ArgumentNullException
                // for null, FormatException for non-numeric text and OverflowException for values
                // outside the int range.
                connect.WriteInt(int.Parse(((GetDirectCMPOfCMPGrpCommand)Command).SendGroupId));
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), ((GetDirectCMPOfCMPGrpCommand)Command).SendGroupId));
                // The paging values follow the group ID in a fixed order: start record, sort key,
                // then how many records to return.
                connect.WriteInt(((GetDirectCMPOfCMPGrpCommand)Command).SendNumOfStartRecord);
                connect.WriteInt(((GetDirectCMPOfCMPGrpCommand)Command).SendSortKey);
                connect.WriteInt(((GetDirectCMPOfCMPGrpCommand)Command).SendRequestRecordNumber);

                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE)); 
 
        } 
 

        protected override bool UnPack(IConnection connect)
        { 
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER)); 

            bool isSucceed = false;
			int intRecordCount = 0;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                if (isSucceed)
                {
					((GetDirectCMPOfCMPGrpCommand)Command).RecDirectCMPCount = connect.ReadInt();
                    intRecordCount = connect.ReadPositiveInt();
					DpmLog.Trace.DebugFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),intRecordCount);
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
					((GetDirectCMPOfCMPGrpCommand)Command).RecComputerList = new List<IComputerInfo>();
                    for (int i = 0; i < intRecordCount; i++)
                    {
                        IComputerInfo computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));
                        computerInfo.MachineInfo.GroupName = connect.ReadString(Command.IsOldApi);
                        computerInfo.MachineInfo.ComputerName = connect.ReadString(Command.IsOldApi);
                        computerInfo.MachineInfo.HostName = connect.ReadString(Command.IsOldApi);
						computerInfo.MachineInfo.UUID = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),computerInfo.MachineInfo.UUID);
						// This reply carries a single MAC string, so it is wrapped in a
						// one-element array tagged as LAN. The other computer queries pass their
						// MAC string through ReadMutilMAC instead.
						MacAddressInfo macInfo = new MacAddressInfo();
						macInfo.MacValue = connect.ReadString(Command.IsOldApi);
						macInfo.MacType = MacKind.LAN;
						computerInfo.MachineInfo.MACAddress = new MacAddressInfo [] {macInfo};
						DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),macInfo.MacValue);
						// The status comes twice: first as an int mapped to ComputerStatus with
						// default(ComputerStatus) as the fallback, then as the text Status string.
						computerInfo.MachineInfo.iStatus = (ComputerStatus)DataAccessHelper.ReadEnum(typeof(ComputerStatus), connect.ReadInt(), default(ComputerStatus));                     
                        computerInfo.MachineInfo.Status = connect.ReadString(Command.IsOldApi);
                        // The AU status int goes through ReadAuStatus. The power status has no
                        // fallback argument, and SnrAuStatus falls back to None.
                        computerInfo.MachineInfo.AUStatus = DataAccessHelper.ReadAuStatus(connect.ReadInt());
						computerInfo.MachineInfo.PowerStatus = (PowerStatus)DataAccessHelper.ReadEnum(typeof(PowerStatus), connect.ReadInt());
						computerInfo.MachineInfo.SnrAuStatus = (SnrAuStatus)DataAccessHelper.ReadEnum(typeof(SnrAuStatus), connect.ReadInt() , SnrAuStatus.None);
						// In this layout the IP comes after the status fields. The last three
						// strings are the scenario name, the model name and the serial number.
						computerInfo.MachineInfo.IP = DataAccessHelper.ReadMutilIP(connect.ReadString(Command.IsOldApi));
						computerInfo.MachineInfo.Scenario = connect.ReadString(Command.IsOldApi); //シナリオ名称
                        computerInfo.MachineInfo.ModelNumber = connect.ReadString(Command.IsOldApi);  //機種名
                        computerInfo.MachineInfo.SerialNumber = connect.ReadString(Command.IsOldApi); //シリアル番号					
						((GetDirectCMPOfCMPGrpCommand)Command).RecComputerList.Add(computerInfo);
                    }
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE)); 

            return isSucceed; 
        }

		/// <summary>
		/// The event is built from SendGroupId, so it names the same group the request was sent
		/// for.
		/// </summary>
		protected override JSOXEvent GetJSOXEvent()
        {
			return JSOXLog.GetTargetInformatonOfGroup(((GetDirectCMPOfCMPGrpCommand)Command).SendGroupId);
        }
    }
}
