/*
 * Sends the Windows preparation data for one computer. It holds scenario options, the computer's
 * identity (server name, UUID, MAC, OS type), user, computer name, product key and admin password.
 * After that come a per-NIC block of IPv4 and IPv6 settings, workgroup and domain join data, and a
 * list of commands. Pack writes all of it after base.Pack under a lock on the connection and
 * closes with WriteSerialEnd. UnPack returns the base status after reading a trailing string list,
 * and GetJSOXEvent hands the same SendPrepCompInfo to the audit log.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// データ準備CMD送信クラス
    /// </summary>
    public class SetPrepInfoCommandProcessor : WinlinuxCommandProcessor
    {
        public SetPrepInfoCommandProcessor(SetPrepInfoCommand setprepinfo)
        {
            Command = setprepinfo;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // A null SendPrepCompInfo only produces a warning. Every write below reads from it, so
            // it must be set before Pack runs.
            if ((Command as SetPrepInfoCommand).SendPrepCompInfo == null)
                CheckParamWarnLog(ResourceMessages.PREPCOMPINFO_NULL);
            lock (connect)
            {
                // The scenario name comes first after the base output, then the CreateAlways and
                // SkipMasterFileFlag flags.
                base.Pack(connect);
                //scenario Information
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.ScenarioName, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), (Command as SetPrepInfoCommand).SendPrepCompInfo.ScenarioName));
                connect.WriteBoolean((Command as SetPrepInfoCommand).SendPrepCompInfo.CreateAlways);
                connect.WriteBoolean((Command as SetPrepInfoCommand).SendPrepCompInfo.SkipMasterFileFlag);

                //Computer Information
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.ServerName, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.UUID, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), (Command as SetPrepInfoCommand).SendPrepCompInfo.UUID));
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.MacAddress, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (Command as SetPrepInfoCommand).SendPrepCompInfo.MacAddress));
                // OSType is written as an int here, where the detail-settings processor writes its
                // OSType as a string.
                connect.WriteInt((Command as SetPrepInfoCommand).SendPrepCompInfo.OSType);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.OSType), (Command as SetPrepInfoCommand).SendPrepCompInfo.OSType);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.UserName, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.CompName, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.ProductKey, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.AdminPasswd, Command.IsOldApi);
                // The NIC list starts with its count, and each NIC is a record of its MAC plus
                // nine count-prefixed string lists, with an int and a bool between the sixth and
                // seventh lists. Example: one NIC with two IPv4 addresses and one mask writes 1,
                // MAC, 2, both addresses, 1, the mask, 0, 0, 0, 0, the Dhcpv6 int, the flag, 0, 0,
                // 0.
                connect.WriteInt((Command as SetPrepInfoCommand).SendPrepCompInfo.NicInfoList.Length);
                foreach (NICInfo nicinfo in (Command as SetPrepInfoCommand).SendPrepCompInfo.NicInfoList)
                {
                    connect.WriteString(nicinfo.MacAddress, Command.IsOldApi);
                    // Length is read before each loop, so every array must be non-null even when
                    // empty. An empty array sends just 0.
                    connect.WriteInt(nicinfo.IPAddress.Length);
                    foreach (String ipaddress in nicinfo.IPAddress)
                    {
                        connect.WriteString(ipaddress, Command.IsOldApi);
                    }
                    connect.WriteInt(nicinfo.NetMask.Length);
                    foreach (String netmask in nicinfo.NetMask)
                    {
                        connect.WriteString(netmask, Command.IsOldApi);
                    }
                    // Gateway, DNS and WINS lists follow the masks in that order.
                    connect.WriteInt(nicinfo.GateWay.Length);
                    foreach (String gateway in nicinfo.GateWay)
                    {
                        connect.WriteString(gateway, Command.IsOldApi);
                    }
                    connect.WriteInt(nicinfo.DNS.Length);
                    foreach (String dns in nicinfo.DNS)
                    {
                        connect.WriteString(dns, Command.IsOldApi);
                    }
                    connect.WriteInt(nicinfo.Wins.Length);
                    foreach (String wins in nicinfo.Wins)
                    {
                        connect.WriteString(wins, Command.IsOldApi);
                    }
                    // The IPv6 address list is the last list written before the two scalar values.
                    connect.WriteInt(nicinfo.IPV6Address.Length);
                    foreach (String ipaddressV6 in nicinfo.IPV6Address)
                    {
                        connect.WriteString(ipaddressV6, Command.IsOldApi);
                    }
                    // Dhcpv6 and BRouterDiscoverEnabled sit between the IPv6 address list and the
                    // IPv6 DNS list, not after all the lists.
                    connect.WriteInt(nicinfo.Dhcpv6);
                    connect.WriteBoolean(nicinfo.BRouterDiscoverEnabled);
                    connect.WriteInt(nicinfo.Dsnv6.Length);
                    foreach (String dnsv6 in nicinfo.Dsnv6)
                    {
                        connect.WriteString(dnsv6, Command.IsOldApi);
                    }
                    connect.WriteInt(nicinfo.Prefixv6.Length);
                    foreach (String prefixV6 in nicinfo.Prefixv6)
                    {
                        connect.WriteString(prefixV6, Command.IsOldApi);
                    }
                    connect.WriteInt(nicinfo.GateWayv6.Length);
                    foreach (String gateWayV6 in nicinfo.GateWayv6)
                    {
                        connect.WriteString(gateWayV6, Command.IsOldApi);
                    }
                }
                // Workgroup and domain fields follow the last NIC record and come before the
                // command list.
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.WorkName, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.DomName, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.DomAccount, Command.IsOldApi);
                connect.WriteString((Command as SetPrepInfoCommand).SendPrepCompInfo.DomPasswd, Command.IsOldApi);
                // The command list gives its Count first, then one string per command. It is the
                // last field before WriteSerialEnd.
                connect.WriteInt((Command as SetPrepInfoCommand).SendPrepCompInfo.ComandList.Count);
                foreach (String Commad in (Command as SetPrepInfoCommand).SendPrepCompInfo.ComandList)
                {
                    connect.WriteString(Commad, Command.IsOldApi);
                }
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
                // Only the base status is returned. The trailing count and strings are read and
                // discarded so the reply is fully consumed while the lock is held.
                CmdResult = base.UnPack(connect);
                //recieve nothing
                int listCount = connect.ReadPositiveInt();
                for (int i = 0; i < listCount; i++)
                {
                    connect.ReadString(Command.IsOldApi);
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return CmdResult;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit log receives the same SendPrepCompInfo object that Pack serialized.
            return JSOXLog.SetWindowsPrepInfo((Command as SetPrepInfoCommand).SendPrepCompInfo);
        }
    }
}
