/*
 * Sends the choice of where DHCP is placed as a single flag. Pack writes it after base.Pack under
 * a lock on the connection. UnPack returns the base status, and GetJSOXEvent logs the original
 * SendDHCP value rather than the flag.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class SetPlaceDHCPCommandProcessor : WinlinuxCommandProcessor
    {
        public SetPlaceDHCPCommandProcessor(SetPlaceDHCPCommand setplaceDHCP)
        {
            Command = setplaceDHCP;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                // The enum is cast to int and converted to a flag. A value of 0 becomes false and
                // any other value, such as 1, becomes true, so only the zero member maps to false.
                connect.WriteBoolean(System.Convert.ToBoolean((int)(Command as SetPlaceDHCPCommand).SendDHCP));
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool CmdResult = false;
            lock (connect)
            {
                // No reply fields follow the status, so only base.UnPack is read.
                CmdResult = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return CmdResult;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.ChangePlaceDHCP((Command as SetPlaceDHCPCommand).SendDHCP);
        }
    }
}
