/*
 * Requests scenario progress per machine for a group and turns the reply into a ComputerListInfo
 * on the command. Pack writes, after base.Pack, the status filter, SortKey, RequestItems,
 * BeginNum, the group id as an integer and a UUID/MAC pair, then the end marker. UnPack reads two
 * totals and an entry count, then a fixed run of fields for each computer. The server's field
 * order is the contract: a skipped or reordered read shifts every later value. All writes and
 * reads happen under a lock on the shared connection.
 */
using System;

namespace Caltetix.Dpm.Command
{
    public class GetScenarioProgressInfoCommandProcessor : WinlinuxCommandProcessor
    {
        public GetScenarioProgressInfoCommandProcessor(GetScenarioProgressInfoCommand getscenarioprogressinfo)
        {
            Command = getscenarioprogressinfo;
        }

        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            String SendGroupId;
            lock (connect)
            {
                base.Pack(connect);

                // An empty or unset GroupId is sent as -1. Any other value must parse as an integer; for
                // example, "12" goes out as 12.
                SendGroupId = (this.Command as GetScenarioProgressInfoCommand).GroupId;
                if (String.IsNullOrEmpty((this.Command as GetScenarioProgressInfoCommand).GroupId))
                {
                    SendGroupId = "-1";
                }
                connect.WriteInt((this.Command as GetScenarioProgressInfoCommand).SendScenarioStatus);
                connect.WriteInt((this.Command as GetScenarioProgressInfoCommand).SortKey);
                connect.WriteInt((this.Command as GetScenarioProgressInfoCommand).RequestItems);
                connect.WriteInt((this.Command as GetScenarioProgressInfoCommand).BeginNum);
                // Int32.Parse throws FormatException for a non-numeric GroupId such as "abc".
                connect.WriteInt(Int32.Parse(SendGroupId));
                // An unset UUIDAndMac is sent as an empty UUID and MAC, like an empty identifier.
                connect.WriteString((this.Command as GetScenarioProgressInfoCommand).UUIDAndMac?.UUID, Command.IsOldApi);
                connect.WriteString((this.Command as GetScenarioProgressInfoCommand).UUIDAndMac?.MACAddress, Command.IsOldApi);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        protected override System.Boolean UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            Boolean isSucceed = false;
            Model.ComputerListInfo GetComputerList;
            int iiComputerCount;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                GetComputerList = new Model.ComputerListInfo();
                // Three integers come before the entries. CountAll and PageNum are stored as they
                // arrive, and only the third one bounds the loop that follows.
                GetComputerList.CountAll = connect.ReadPositiveInt();
                DpmLog.Trace.Debug(String.Format(Model.ResourceMessages.GetMessageFromResource(Model.ResourceMessages.RECORDCOUNT), GetComputerList.CountAll));
                GetComputerList.PageNum = connect.ReadPositiveInt();
                iiComputerCount = connect.ReadPositiveInt();
                DpmLog.Trace.Debug(String.Format(Model.ResourceMessages.GetMessageFromResource(Model.ResourceMessages.COMPUTERCOUNT), iiComputerCount));
                for (int i = 0; i < iiComputerCount; i++)
                {
                    // Each entry is created through ResourceFactory from the IComputerInfo
                    // interface. It is filled strictly in wire order, from group id through
                    // scenario type. The group id arrives as an integer but is stored as a string.
                    Model.IComputerInfo iComputerInfo = (Model.IComputerInfo)Model.ResourceFactory.CreateObject(typeof(Model.IComputerInfo));
                    iComputerInfo.MachineInfo.GroupId = connect.ReadInt().ToString();
                    iComputerInfo.MachineInfo.GroupName = connect.ReadString(this.Command.IsOldApi);
                    iComputerInfo.MachineInfo.ComputerName = connect.ReadString(this.Command.IsOldApi);
                    iComputerInfo.MachineInfo.HostName = connect.ReadString(this.Command.IsOldApi);
                    iComputerInfo.MachineInfo.ScenarioStatus = connect.ReadString(this.Command.IsOldApi);
                    iComputerInfo.MachineInfo.UUID = connect.ReadString(this.Command.IsOldApi);
                    DpmLog.Trace.Info(String.Format(Model.ResourceMessages.GetMessageFromResource(Model.ResourceMessages.UUID), iComputerInfo.MachineInfo.UUID));
                    String macAddrFromSV = connect.ReadString(this.Command.IsOldApi);
                    // ReadMutilMAC parses the MAC string before it is stored, while the log
                    // records the raw string as received.
                    iComputerInfo.MachineInfo.MACAddress = Model.DataAccessHelper.ReadMutilMAC(macAddrFromSV);
                    DpmLog.Trace.Info(String.Format(Model.ResourceMessages.GetMessageFromResource(Model.ResourceMessages.MAC), macAddrFromSV));
                    // The IP string is parsed by ReadMutilIP in the same way as the MAC.
                    iComputerInfo.MachineInfo.IP = Model.DataAccessHelper.ReadMutilIP(connect.ReadString(this.Command.IsOldApi));
                    DpmLog.Trace.Info(String.Format(Model.ResourceMessages.GetMessageFromResource(Model.ResourceMessages.IP), iComputerInfo.MachineInfo.CommunicationIP));
                    iComputerInfo.MachineInfo.Scenario = connect.ReadString(this.Command.IsOldApi);
                    iComputerInfo.MachineInfo.ProgressStatus = connect.ReadInt();
                    // Status and scenario type arrive as raw integers and are mapped through
                    // ReadEnum. UnRegistered and BACKUP are passed as its third argument.
                    iComputerInfo.MachineInfo.iStatus = (Model.ComputerStatus)Model.DataAccessHelper.ReadEnum(typeof(Model.ComputerStatus),
                                                                                 connect.ReadInt(), Model.ComputerStatus.UnRegistered);
                    iComputerInfo.MachineInfo.ScenarioType = (Model.ScenarioType)Model.DataAccessHelper.ReadEnum(typeof(Model.ScenarioType),
                                                                connect.ReadInt(), Model.ScenarioType.BACKUP);
                    GetComputerList.ComputerList.Add(iComputerInfo);
                }
                (this.Command as GetScenarioProgressInfoCommand).RecComputerListInfo = GetComputerList;
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
            return isSucceed;
        }
    }
}
