/*
 * Requests a page of computers from the new group. No group ID is sent. Pack writes the base
 * header, the start record, the sort key, the requested record count and the end marker under the
 * connection lock. On success, UnPack starts a new RecComputerList and reads a count followed by
 * that many records of three fields each: UUID, MAC string and IP string.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class GetComputerFromNewGroupCommandProcessor : WinlinuxCommandProcessor
    {
        public GetComputerFromNewGroupCommandProcessor(GetComputerFromNewGroupCommand getcomputerfromnewgroup)
        {
            Command=getcomputerfromnewgroup;
        }

        protected override void Pack(Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                base.Pack(connect);
                // These are the same three paging values, in the same order, that the group query
                // sends after its group ID.
                connect.WriteInt(((GetComputerFromNewGroupCommand)Command).SendNumOfStartRecord);
                connect.WriteInt(((GetComputerFromNewGroupCommand)Command).SendSortKey);
                connect.WriteInt(((GetComputerFromNewGroupCommand)Command).SendRequestRecordNumber);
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

                if (isSucceed)
                {
					((GetComputerFromNewGroupCommand)Command).RecComputerList = new List<IComputerInfo>();
                    int recordCount = connect.ReadPositiveInt();
					DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),recordCount));
                    for (int i = 0; i < recordCount; i++)
                    {
                        IComputerInfo computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));
						// Only identifiers come back in this reply, so name, group and status
						// fields keep whatever values the factory-created object starts with.
						computerInfo.MachineInfo.UUID = connect.ReadString(Command.IsOldApi);
						DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computerInfo.MachineInfo.UUID));
						string strMac = connect.ReadString(Command.IsOldApi);
                        // The MAC and IP strings are converted by ReadMutilMAC and ReadMutilIP.
                        // Only the raw MAC string is logged; the IP is not.
                        computerInfo.MachineInfo.MACAddress = DataAccessHelper.ReadMutilMAC(strMac);
						DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), strMac));
						string strIp = connect.ReadString(Command.IsOldApi);
						computerInfo.MachineInfo.IP = DataAccessHelper.ReadMutilIP(strIp);

						((GetComputerFromNewGroupCommand)Command).RecComputerList.Add(computerInfo);
                    }
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }
    }
}
