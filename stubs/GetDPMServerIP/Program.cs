/*
 * Stand-in for the WinPE tool GetDPMServerIP.exe, which finds the management server and leaves
 * its address, its ports and the NIC it was reached through in the registry, where
 * DPMWinPEDesktop (GetDpmServerIp.Run) reads them. This stand-in takes the server from
 * GetDPMServerIP.ini beside it (key=value: ServerIPAddress, BOOTNICPortNumber, FTUnicastNumber,
 * BKRESPortNumber), by default 127.0.0.1 and the default ports, and the NIC from the first adapter
 * that is up with an IPv4 address. Under Mono the registry lies under MONO_REGISTRY_PATH.
 * Usage: GetDPMServerIP.exe -a
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DPMWinPEDesktop.Consts;
using Microsoft.Win32;

namespace GetDPMServerIP
{
    static class Program
    {
        static int Main(string[] args)
        {
            var conf = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GetDPMServerIP.ini");
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) conf[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            Func<string, string, string> get = (k, d) => conf.ContainsKey(k) ? conf[k] : d;

            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up &&
                n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
            string mac = nic == null ? "" : BitConverter.ToString(nic.GetPhysicalAddress().GetAddressBytes());

            using (var key = Registry.LocalMachine.CreateSubKey(DPMRegeditConst.RootName))
            {
                key.SetValue(DPMRegeditConst.SERVERIPNAME, get(DPMRegeditConst.SERVERIPNAME, "127.0.0.1"), RegistryValueKind.String);
                key.SetValue(DPMRegeditConst.BOOTNICPortNumber, int.Parse(get(DPMRegeditConst.BOOTNICPortNumber, DPMDefaultPortInfo.BOOTNICPort.ToString())), RegistryValueKind.DWord);
                key.SetValue(DPMRegeditConst.FTUnicastNumber, int.Parse(get(DPMRegeditConst.FTUnicastNumber, DPMDefaultPortInfo.FTUnicastPort.ToString())), RegistryValueKind.DWord);
                key.SetValue(DPMRegeditConst.BKRESPortNumber, int.Parse(get(DPMRegeditConst.BKRESPortNumber, DPMDefaultPortInfo.BackupRestoreUnicastPort.ToString())), RegistryValueKind.DWord);
                key.SetValue(DPMRegeditConst.CommunicationMAC, mac, RegistryValueKind.String);
            }
            Console.WriteLine("ServerIPAddress={0} CommunicationMAC={1}", get(DPMRegeditConst.SERVERIPNAME, "127.0.0.1"), mac);
            return 0;
        }
    }
}
