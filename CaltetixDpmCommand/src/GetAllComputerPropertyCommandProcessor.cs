/*
 * Reads the list of all managed computers. Pack sends only the base header and a serial end
 * marker. After a successful status, UnPack replaces the command's RecComputerInfoList with a new
 * list. It fills the list with one ComputerInfo per record, reading nine strings per computer in a
 * fixed order. The MAC and IP strings are turned into their parsed forms through DataAccessHelper.
 * GetJSOXEvent records the request with no parameters.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Class of process to get information by an entire computer.
    /// </summary>
    public class GetAllComputerPropertyCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="command">OperationCommand object that is referred to process.</param>
        public GetAllComputerPropertyCommandProcessor(GetAllComputerPropertyCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Receive message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true means success</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                result = base.UnPack(connect);
                // On failure nothing more is read and RecComputerInfoList stays as it was. On
                // success the list is always replaced, so no earlier result is kept.
                if (result)
                {
                    ((GetAllComputerPropertyCommand)this.Command).RecComputerInfoList = new List<IComputerInfo>();
                    // A count of 0 leaves an empty list, not null.
                    int computerCount = connect.ReadPositiveInt();
                    DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), computerCount);
                    for (int i = 0; i < computerCount; ++i)
                    {
                        ComputerInfo ret = new ComputerInfo();
                        // Each record is nine strings in this order: group path, computer name,
                        // host name, UUID, MAC, kernel name, kernel display name, IP and OS name.
                        // Moving one read shifts every field after it.
                        ret.MachineInfo.FullGroupPath = connect.ReadString(this.Command.IsOldApi);
                        ret.MachineInfo.ComputerName = connect.ReadString(this.Command.IsOldApi);
                        ret.MachineInfo.HostName = connect.ReadString(this.Command.IsOldApi);
                        ret.MachineInfo.UUID = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.DebugFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), ret.MachineInfo.UUID);
                        // The MAC text is passed whole to ReadMutilMAC and its result is stored,
                        // while the trace below logs the raw received string.
                        string recMac = connect.ReadString(this.Command.IsOldApi);
                        ret.MachineInfo.MACAddress = DataAccessHelper.ReadMutilMAC(recMac);
                        DpmLog.Trace.DebugFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), recMac);
                        string kernelname = connect.ReadString(this.Command.IsOldApi);
                        // KernelInfo is built with an empty first argument and the received kernel
                        // name second; the display name read next is set afterwards through
                        // SetDispName.
                        KernelInfo kernelinfo = new KernelInfo(string.Empty, kernelname);
                        kernelinfo.SetDispName = connect.ReadString(this.Command.IsOldApi);
                        ret.MachineInfo.KernelInfo = kernelinfo;
                        // Like the MAC, the IP arrives as one string and goes through ReadMutilIP
                        // before it is stored.
                        string recIpAddr = connect.ReadString(this.Command.IsOldApi);
                        ret.MachineInfo.IP = DataAccessHelper.ReadMutilIP(recIpAddr);
                        ret.MachineInfo.OSInfo.OSName = connect.ReadString(this.Command.IsOldApi);
                        ((GetAllComputerPropertyCommand)this.Command).RecComputerInfoList.Add(ret);
                    }
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }

        /// <summary>
        /// Make JSOX information.
        /// </summary>
        /// <returns>JSOX information.</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.GetAllComputerProperty();
        }
    }
}
