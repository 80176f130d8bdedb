/*
 * Tests DPMBrcomc's backup and restore exchange against an in-process TCP peer on a loopback port.
 * The peer takes the client's opening request, sends a hand-built OPINFO answer, then plays a
 * scripted part while the test drives the client. Static settings and a stub powershell.exe on
 * PATH are set once, because GetOperationInfo reads them. The cases cover operation info that the
 * client refuses with an error packet, and what SendProgress returns for error, abort and
 * unexpected replies.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DPMWinPEDesktop.Brcomc;
using DPMWinPEDesktop.Consts;
using DPMWinPEDesktop.Models;
using Xunit;

namespace DPMWinPEDesktop.Tests
{
    // The backup/restore packets as DPMBrcomc packs and unpacks them, against a scripted peer.
    public class PacketTests
    {
        /// <summary>
        /// Runs once before any test, so every exchange shares these static settings.
        /// </summary>
        static PacketTests()
        {
            // GetOperationInfo asks powershell.exe for the model and serial number.
            string dir = Path.Combine(Path.GetTempPath(), "winpe-packet-tests");
            Directory.CreateDirectory(dir);
            // The stub prints PC whatever it is asked.
            File.WriteAllText(Path.Combine(dir, "powershell.exe"), "#!/bin/sh\necho PC\n");
            Process.Start("chmod", "+x " + dir + "/powershell.exe").WaitForExit();
            // Prepending the folder makes the stub found before any other powershell.exe.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            DPMSettinInfo.sDPMServerIP = "127.0.0.1";
            DPMSettinInfo.sPrimaryMAC = "02-00-00-00-00-01";
            DPMSettinInfo.UnicastRecvTimeoutSec = 5;
            DPMSettinInfo.ProgressToSvrRetryTimesForPE = 1;
            DPMSettinInfo.ProgressToSvrIntervalTimesForPE = 0;
        }

        /// <summary>
        /// A 16-byte header: 2-byte opcode, 2 zero bytes, 4-byte body size, then 8 zero bytes, in
        /// machine byte order.
        /// </summary>
        static byte[] Header(ushort op, uint size)
        {
            return BitConverter.GetBytes(op).Concat(new byte[2]).Concat(BitConverter.GetBytes(size)).Concat(new byte[8]).ToArray();
        }

        /// <summary>
        /// A single Read may return fewer bytes, so this loops until n bytes have arrived and fails
        /// if the peer closes early.
        /// </summary>
        static byte[] Read(NetworkStream s, int n)
        {
            var b = new byte[n];
            for (int got = 0, r; got < n; got += r) Assert.NotEqual(0, r = s.Read(b, got, n - got));
            return b;
        }

        // The OPINFO answer: 48-byte info, one 24-byte DISKINFO + name, then account, password, share.
        static byte[] OpInfo(byte compress, uint disk, string name)
        {
            // Offsets used: operation at 0, the value 1 at 16 and the compress type at 28. In the
            // disk info, the disk number is at 8 and the name length at 16.
            var info = new byte[48];
            BitConverter.GetBytes(OperationConst.Restore).CopyTo(info, 0);
            BitConverter.GetBytes(1u).CopyTo(info, 16);
            info[28] = compress;
            var diskInfo = new byte[24];
            BitConverter.GetBytes(disk).CopyTo(diskInfo, 8);
            BitConverter.GetBytes((uint)name.Length).CopyTo(diskInfo, 16);
            var body = info.Concat(diskInfo).Concat(Encoding.ASCII.GetBytes(name));
            // Each string is a 4-byte length followed by its ASCII bytes.
            foreach (var text in new[] { "user", "pass", @"\\127.0.0.1\share" })
                body = body.Concat(BitConverter.GetBytes(text.Length)).Concat(Encoding.ASCII.GetBytes(text));
            return Header(Brcomc_Opcode.OPCODE_OPINFO, 0).Concat(body).ToArray();
        }

        // Connects a DPMBrcomc to a peer that takes the CMDENQ, answers with `answer`, then runs `peer`.
        static BrcomcOperationInfo Exchange(byte[] answer, Action<NetworkStream> peer, Action<DPMBrcomc> client)
        {
            // Port 0 lets the system pick a free port, which is stored where the client reads its
            // unicast port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            DPMSettinInfo.iBackupRestoreUnicastPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            var server = new Thread(() =>
            {
                using (var s = listener.AcceptTcpClient().GetStream())
                {
                    // Consumes the request as a 24-byte fixed part and then two length-prefixed
                    // strings, without checking their content.
                    Read(s, 24);
                    Read(s, BitConverter.ToInt32(Read(s, 4), 0));
                    Read(s, BitConverter.ToInt32(Read(s, 4), 0));
                    s.Write(answer, 0, answer.Length);
                    peer(s);
                }
            });
            server.Start();
            var brcomc = new DPMBrcomc();
            var info = brcomc.GetOperationInfo();
            client(brcomc);
            // The timeout makes a peer still waiting for bytes fail the test instead of hanging
            // it.
            Assert.True(server.Join(10000));
            brcomc.SocketClose();
            listener.Stop();
            return info;
        }

        [Theory]
        [InlineData(5, 1, "a.wim", 0x3, "Compress Type is invalid.")]
        [InlineData(1, 0, "a.wim", 0x5, "Disk Number is invalid.")]
        [InlineData(1, 1, "", 0x6, "Image name length is invalid.")]
        public void InvalidOperationInfoIsRefusedWithAnErrorPacket(byte compress, uint disk, string name, uint errNo, string message)
        {
            byte[] error = null;
            var info = Exchange(OpInfo(compress, disk, name), s =>
            {
                // The error packet's header carries its body length at offset 4.
                var header = Read(s, 16);
                error = header.Concat(Read(s, (int)BitConverter.ToUInt32(header, 4))).ToArray();
            }, c => { });
            Assert.Null(info);
            Assert.Equal(Brcomc_Opcode.OPCODE_ERROR, BitConverter.ToUInt16(error, 0));
            Assert.Equal(Brcomc_Opcode.OPCODE_OPINFO, BitConverter.ToUInt16(error, 2));
            // The body is 39 fixed bytes plus the message, so "Disk Number is invalid." (23
            // characters) gives 62.
            Assert.Equal(39 + message.Length, (int)BitConverter.ToUInt32(error, 4));
            // Packet offsets: sender name at 16, error number at 44, UTF-8 message from 55 to the
            // end.
            Assert.Equal("BrcomcPE", Encoding.ASCII.GetString(error, 16, 8));
            Assert.Equal(errNo, BitConverter.ToUInt32(error, 38 + 6));
            Assert.Equal(message, Encoding.UTF8.GetString(error, 55, error.Length - 55));
        }

        [Theory]
        [InlineData(Brcomc_Opcode.OPCODE_ERROR, 1, OpCode.ERROR)]
        [InlineData(Brcomc_Opcode.OPCODE_ABORT, 1, OpCode.CANCEL)]
        [InlineData(Brcomc_Opcode.OPCODE_DTDACK, 2, OpCode.FAILED)] // not a progress answer: retried, then given up
        public void ProgressAnswerIsReturned(ushort answer, int attempts, ushort expected)
        {
            ushort got = 0xFFFF;
            // Valid info: the client keeps only the file part of dir\a.wim.
            var info = Exchange(OpInfo(OperationConst.COMPRESS, 1, @"dir\a.wim"), s =>
            {
                // After valid info, the client first sends a header-only restore-ready request.
                Assert.Equal(Brcomc_Opcode.OPCODE_RESTORERDYENQ, BitConverter.ToUInt16(Read(s, 16), 0));
                for (int i = 0; i < attempts; i++)
                {
                    // Each progress packet is 24 bytes, with the percent at byte 16.
                    var progress = Read(s, 24);
                    Assert.Equal(Brcomc_Opcode.OPCODE_PROGRESS_Type3, BitConverter.ToUInt16(progress, 0));
                    Assert.Equal(42, progress[16]);
                    s.Write(Header(answer, 0), 0, 16);
                }
            }, c => got = c.SendProgress(OperationType.RESTORE, 42));
            Assert.Equal(new uint[] { 1 }, info.DiskNo);
            Assert.Equal("a.wim", info.ImageName.Single());
            // ERROR and ABORT become ERROR and CANCEL after one reply. DTDACK is not a progress
            // answer, so the client sends once more and then returns FAILED.
            Assert.Equal(expected, got);
        }
    }
}
