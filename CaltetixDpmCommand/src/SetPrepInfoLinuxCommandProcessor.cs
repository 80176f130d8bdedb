/*
 * Sends the Linux setup data held by a SetPrepInfoLinuxCommand to the server, reads back a list of
 * strings from the reply, and builds an audit event from the same data. Pack locks the connection
 * and lets base.Pack write first. It then writes a fixed series of single fields and
 * count-prefixed lists and ends with WriteSerialEnd. UnPack lets base.UnPack read first and decide
 * success, then reads a count-prefixed string list and keeps none of it. Every string write passes
 * the command's IsOldApi, so one encoding choice covers the whole message.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class SetPrepInfoLinuxCommandProcessor : WinlinuxCommandProcessor
    {
        public SetPrepInfoLinuxCommandProcessor(SetPrepInfoLinuxCommand setprepinfolinux)
        {
            this.Command = setprepinfolinux;
        }

        /// <summary>
        /// Fields are written in a fixed order with no names, so this order is the format. Adding,
        /// dropping or moving one write changes the meaning of every field written after it.
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Only a null SendPrepInfoLinux leads to this call. The NIC arrays and ScriptList
            // below are dereferenced without checks, so each must be non-null. An empty one is
            // fine and writes a count of 0 and nothing else.
            if (((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux == null)
            {
                CheckParamWarnLog(ResourceMessages.PREPINFOLINUX_NULL);
            }
            // Holding the lock on the connection object for the whole body keeps these writes
            // together against other code that locks the same object.
            lock (connect)
            {
                base.Pack(connect);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.ScenarioName,this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), ((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.ScenarioName));
                connect.WriteBoolean(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.CreateAlways);
                connect.WriteBoolean(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.SkipMasterFileFlag);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.ServerName, this.Command.IsOldApi);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.UUID, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), ((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.UUID));
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.MacAddress, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), ((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.MacAddress));
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.ProductKey, this.Command.IsOldApi);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.RootPasswd, this.Command.IsOldApi);
                // Each NIC is sent as its MAC address, then a series of count-prefixed lists. For
                // example, a NIC with IP addresses {a, b} writes int 2, then a, then b, before its
                // netmask count.
                connect.WriteInt(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.LinuxNicInfoList.Length);
                foreach (LinuxNICInfo info in ((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.LinuxNicInfoList)
                {
                    connect.WriteString(info.MacAddress, this.Command.IsOldApi);
                    connect.WriteInt(info.IPAddress.Length);
                    foreach (string ipaddress in info.IPAddress)
                    {
                        connect.WriteString(ipaddress, this.Command.IsOldApi);
                    }
                    connect.WriteInt(info.NetMask.Length);
                    foreach (string netmask in info.NetMask)
                    {
                        connect.WriteString(netmask, this.Command.IsOldApi);
                    }
                    connect.WriteInt(info.GateWay.Length);
                    foreach (string gateway in info.GateWay)
                    {
                        connect.WriteString(gateway, this.Command.IsOldApi);
                    }
                    // V6
                    connect.WriteInt(info.IPV6Address.Length);
                    foreach (string ipaddressV6 in info.IPV6Address)
                    {
                        connect.WriteString(ipaddressV6, this.Command.IsOldApi);
                    }
                    // Dhcpv6 is a single int and not a list, so it has no count before it. It sits
                    // between the IPv6 address list and the DNS list.
                    connect.WriteInt(info.Dhcpv6);
                    connect.WriteInt(info.Dsnv6.Length);
                    foreach (string dnsv6 in info.Dsnv6)
                    {
                        connect.WriteString(dnsv6, this.Command.IsOldApi);
                    }
                    connect.WriteInt(info.Prefixv6.Length);
                    foreach (string prefixV6 in info.Prefixv6)
                    {
                        connect.WriteString(prefixV6, this.Command.IsOldApi);
                    }
                    connect.WriteInt(info.GateWayv6.Length);
                    foreach (string gateWayV6 in info.GateWayv6)
                    {
                        connect.WriteString(gateWayV6, this.Command.IsOldApi);
                    }
                    // V6
                    connect.WriteString(info.HostNameForIP, this.Command.IsOldApi);
                }
                // ScriptList is counted with Count, while the NIC fields are arrays counted with
                // Length. In both cases the count is written before the items.
                connect.WriteInt(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.ScriptList.Count);
                foreach (string script in ((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.ScriptList)
                {
                    connect.WriteString(script, this.Command.IsOldApi);
                }
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.GatewayIP, this.Command.IsOldApi);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.PrimaryDNSIP, this.Command.IsOldApi);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.SecondaryDNSIP, this.Command.IsOldApi);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.TertiaryDNSIP, this.Command.IsOldApi);
                connect.WriteString(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux.TimeZone, this.Command.IsOldApi);
                // TimeZone is the last field. WriteSerialEnd closes the message after it.
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool flag = false;
            lock (connect)
            {
                flag = base.UnPack(connect);
                // The reply carries a count followed by that many strings. They are read and
                // dropped so that all of this reply is taken off the connection. The return value
                // comes only from base.UnPack.
                int num = connect.ReadPositiveInt();
                for (int i = 0; i < num; i++)
                {
                    connect.ReadString(this.Command.IsOldApi);
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return flag;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event is built from the same SendPrepInfoLinux object that Pack sent.
            return JSOXLog.SetLinuxPrepInfo(((SetPrepInfoLinuxCommand)this.Command).SendPrepInfoLinux);
        }
    }
}
