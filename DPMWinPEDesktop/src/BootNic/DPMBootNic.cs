/*
 * Walks every network adapter on the machine. For each one that is up and has an IPv4 address, it
 * opens a TCP connection from that address to the configured server and port, sends one BOOTNIC
 * try packet carrying the adapter's hardware address, and reads one reply. Settings flow through
 * DPMSettinInfo: the server address and port are read first, and the accepted adapter's dashed MAC
 * and IP are written back only on an ACK. The first ACK ends the loop and its OperationType
 * becomes the return value, while NACKs, unexpected opcodes and exceptions move on to the next
 * adapter.
 */
#region cover

using System;
using System.Net;
using System.Net.Sockets;
using DPMWinPEDesktop.Consts;
using DPMWinPEDesktop.Models;
using DPMWinPEDesktop.Utils;
using log4net;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Threading;

#endregion

namespace DPMWinPEDesktop.BootNic
{
    public static class DPMBootNic
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /**
		* Main thread to send BOOTNIC packet.
		*/
        public static byte Run()
        {
            ///////////////////////////////////////////////
            // Port to send
            // This variable is filled with configured value
            // if the configuration file is read successfully.
            // Otherwise, default constant value is set.
            ///////////////////////////////////////////////
            _log.Info("BootNic Start.");
            // Both values are read once before the loop, so every adapter targets the same server
            // endpoint.
            int iDPMBootNicPort = DPMSettinInfo.iBootNicPort;
            string sDPMServerIP = DPMSettinInfo.sDPMServerIP;
            /* 
             * 0 -  return 0
             * 1 -  return 1   probe
             * 2 -  return 2  backup
             * 3 -  return 3  restore
             */
            byte operationType = 0;
            // Counts every enumerated interface, including the ones skipped below, and is compared
            // with nis.Length to recognise the last interface.
            int nicCount = 0;
            // Whether the last adapter tried could not connect to the server; if so the run ends
            // in 255, whichever adapters are skipped after it.
            bool connectFailed = false;
            ////////////////////////////////////////////
            // Network interface loop to send packets
            // through all network interfaces
            ////////////////////////////////////////////
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in nis)
            {
                nicCount++;
                Socket pSck = null;
                // Any exception for this adapter, such as an address parse failure or a socket
                // error in Send or Receive, lands in the catch at the bottom, is logged at Info
                // level, and the loop goes on to the next adapter.
                try
                {
                    ///////////////////////////////////////////////
                    // Socket descriptor for network communications
                    ///////////////////////////////////////////////
                    string sMacAddr = string.Empty;
                    string sMacAddrIP = string.Empty;
                    UnicastIPAddressInformationCollection ipCol = ni.GetIPProperties().UnicastAddresses;
                    // An adapter with no unicast addresses is skipped outright; one that has
                    // addresses but is not Up also falls through, because sMacAddr then stays
                    // empty and fails the check further down.
                    if (ipCol.Count > 0)
                    {
                        if (ni.OperationalStatus == OperationalStatus.Up)
                        {
                            ////////////////////////////////////////////////////////////////////////
                            // Get local MAC addreess
                            ////////////////////////////////////////////////////////////////////////
                            sMacAddr = ni.GetPhysicalAddress().ToString();
                            // Only the first IPv4 address is taken and IPv6 entries are passed
                            // over, so an IPv6-only adapter leaves sMacAddrIP empty and is
                            // skipped.
                            foreach (UnicastIPAddressInformation ip in ipCol)
                            {
                                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    sMacAddrIP = ip.Address.ToString();
                                    break;
                                }
                            }
                            if (string.IsNullOrWhiteSpace(sMacAddr) || string.IsNullOrWhiteSpace(sMacAddrIP))
                            {
                                sMacAddr = "";
                                sMacAddrIP = "";
                                // Here continue leaves the try block and advances the foreach to
                                // the next adapter.
                                continue;
                            }
                            // PhysicalAddress.ToString gives bare hex digits, so six bytes give
                            // twelve characters, e.g. 001A2B3C4D5E becomes 00-1A-2B-3C-4D-5E;
                            // addresses of any other length keep their undashed form.
                            if (sMacAddr.Length == 12)
                            {
                                sMacAddr = sMacAddr.Substring(0, 2) + "-" + sMacAddr.Substring(2, 2) + "-"
                                        + sMacAddr.Substring(4, 2) + "-" + sMacAddr.Substring(6, 2) + "-"
                                        + sMacAddr.Substring(8, 2) + "-" + sMacAddr.Substring(10, 2);
                            }
                        }
                        if (!String.IsNullOrWhiteSpace(sMacAddr) && !String.IsNullOrWhiteSpace(sMacAddrIP))
                        {
                            string localIp = sMacAddrIP.Trim();
                            string remoteIp = sDPMServerIP;
                            _log.Info("Send BootNic Request By:" + sMacAddr);
                            _log.Info("Current IP:" + sMacAddrIP);

                            IPAddress pSrcIp = IPAddress.Parse(localIp);
                            IPEndPoint pRemoteEP = new IPEndPoint(IPAddress.Parse(remoteIp), iDPMBootNicPort);
                            pSck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            // Binding to the adapter's own IPv4 address makes it the connection's
                            // source address, and port 0 lets the system pick a free local port.
                            pSck.Bind(new IPEndPoint(pSrcIp, 0));
                            int nRetryCount = 0;
                            // Up to CONNECT_COUNT_TIMEOUT (10) attempts are made, with a
                            // CONNECT_SLEEP_TIME (2000 ms) sleep after each failure, so an
                            // unreachable server costs about 20 seconds per adapter; nRetryCount
                            // is raised before each attempt and break exits on success.
                            while (nRetryCount < DPMBrcomcConst.CONNECT_COUNT_TIMEOUT)
                            {
                                try
                                {
                                    nRetryCount++;
                                    pSck.Connect(pRemoteEP);
                                    break;
                                }
                                catch (System.Exception ex)
                                {
                                    _log.Info("Failed to connect to" + sDPMServerIP +", retry times:" + nRetryCount.ToString());
                                    _log.Error(ex.Message);
                                    System.Threading.Thread.Sleep(DPMBrcomcConst.CONNECT_SLEEP_TIME);
                                }
                            }
                            // 255 is returned at once when the connection failed on the last
                            // interface in nis. On an earlier adapter the code goes on to Send on the
                            // unconnected socket, which throws into the outer catch, and the loop
                            // continues.
                            connectFailed = !pSck.Connected;
                            if (connectFailed && nicCount == nis.Length)
                            {
                                return DPMBootNicConst.BOOTNIC_ERROR;
                            }
                            
                            // Build BOOTNIC packet
                            byte[] abReqBuf = DPMUtils.Struct2Bytes<DPMPacket_BootNic>(
                                new DPMPacket_BootNic
                                {
                                    Opcode = DPMBootNicConst.OPCODE_BOOTNIC_TRY,
                                    MacAddr = ni.GetPhysicalAddress().GetAddressBytes(),
                                    OperationType = 0,
                                    _padd_B = 0x00,
                                    _padd_C = 0x00,
                                    _padd_D = 0x00,
                                    _padd_E = 0x00,
                                    _padd_F = 0x00
                                });

                            // Send packet to DPMServer
                            pSck.Send(abReqBuf, abReqBuf.Length, SocketFlags.None);

                            // Receive response packet from DPMServer
                            byte[] abRecvBuf = new byte[1024]; // This buffer size should be enough to receive ACK/NAK packet
                            // A single Receive call fills the 1024-byte buffer with whatever the
                            // first read returns, and the reply is then read as a
                            // DPMPacket_BootNic from the start of that buffer.
                            pSck.Receive(abRecvBuf, abRecvBuf.Length, SocketFlags.None);
                            // The socket is closed before the reply is inspected, and every
                            // adapter gets a fresh socket.
                            pSck.Close();

                            DPMPacket_BootNic rcvPak = DPMUtils.Bytes2Struct<DPMPacket_BootNic>(abRecvBuf);

                            // Only an ACK records this adapter as primary and stops the search; a
                            // NACK or an unknown opcode only logs and lets the next adapter try.
                            if (rcvPak.Opcode == DPMBootNicConst.OPCODE_BOOTNIC_ACK)
                            {
                                DPMSettinInfo.sPrimaryMAC = sMacAddr;
                                DPMSettinInfo.sPrimaryMACIP = localIp;
                                _log.Info("PrimaryMAC:" + DPMSettinInfo.sPrimaryMAC);
                                _log.Info("PrimaryMACIP:" + DPMSettinInfo.sPrimaryMACIP);
                                //打印调试信息
                                _log.Info("ACK received, BootNIC Successfully.");
                                // The server's byte is returned unchanged: 1 is probe, 2 backup
                                // and 3 restore, per the log lines below, and any other value is
                                // logged and still returned.
                                operationType = rcvPak.OperationType;

                                if (operationType == DPMBootNicConst.SNR_PROBE)
                                {
                                    _log.Debug("OperationType == Probe");
                                }
                                else if (operationType == DPMBootNicConst.SNR_BACKUP)
                                {
                                    _log.Debug("OperationType == Backup");
                                }
                                else if (operationType == DPMBootNicConst.SNR_RESTORE)
                                {
                                    _log.Debug("OperationType == Restore");
                                }
                                else
                                {
                                    _log.Debug("OperationType == " + operationType.ToString());
                                }
                                // break exits the foreach, so once one adapter is accepted no
                                // later adapter is tried.
                                break;
                            }
                            else if (rcvPak.Opcode == DPMBootNicConst.OPCODE_BOOTNIC_NACK)
                            {
                                _log.Info("OPCODE_BOOTNIC_NACK received.");
                            }
                            else
                            {
                                _log.Error("Unexpected opcode received.");
                            }
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    _log.Info(ex.Message);
                }
                finally
                {
                    if (pSck != null)
                    {
                        pSck.Close();
                    }
                }
            }
            _log.Info("BootNic End.");
			// 0 means no adapter got an ACK or the server itself sent 0; 255 means the last adapter
			// tried could not connect.
			return connectFailed ? DPMBootNicConst.BOOTNIC_ERROR : operationType;
        }
    }
}
