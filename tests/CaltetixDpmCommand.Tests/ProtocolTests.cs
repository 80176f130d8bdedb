/*
 * Drives real commands through the processor picked by ProtocolProcessorManager, and through its
 * connection, against a Peer that scripts the server side byte by byte. Each test starts a Peer
 * with a script that mirrors the client's requests in order: one Login, then a header and body
 * check for each command with a canned reply, and then Logout. On the client side, Manager points
 * the settings at the peer's port, Send runs the commands, and a closing ConnectionCloseCommand
 * produces the logout the script waits for. peer.Join then rethrows any assertion that failed on
 * the script's thread. Buf builds replies in the same big-endian layout that Peer reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Caltetix.Dpm;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using Xunit;

namespace CaltetixDpmCommand.Tests
{
    /// <summary>
    /// Commands go through the real dispatcher, processors and Connection to a peer on 127.0.0.1
    /// that speaks the server side of the wire (all big-endian, charset 3 = ISO-8859-1).
    /// One class: the connection table is static and keyed by IP, so these run one after another.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Builds manager settings aimed at this peer's loopback port. The ID and password set here
        /// are what the peer's Login decodes into LoginUser and LoginPassword. The 10-second
        /// TimeOut matches the peer's own receive timeout.
        /// </summary>
        private static DpmManagerInfo Manager(Peer peer)
        {
            // A connection left by an earlier failed test must not be reused.
            ConnectionManager.WL_ConnectionHashTable.Remove("127.0.0.1");
            var info = new DpmManagerInfo();
            info.DpmType = DpmKind.WinLinux;
            info.IP = "127.0.0.1";
            info.Port = peer.Port;
            info.ID = "00000001";
            info.Password = "pw";
            info.TimeOut = 10;
            return info;
        }

        /// <summary>
        /// The processor is chosen by DpmType (WinLinux here). SendCommand both writes the request
        /// and parses the reply into the command's Rec properties, or it throws.
        /// </summary>
        private static void Send(DpmManagerInfo info, WinlinuxCommand cmd)
        {
            cmd.ManagerInfo = info;
            ProtocolProcessorManager.GetProtocolProcessor(info.DpmType).SendCommand(cmd);
        }

        // Runs the exchange with an appender on the audit (JSOX) logger and gives back the one
        // audit line it wrote.
        private static string AuditLineOf(Action exchange)
        {
            var audit = new log4net.Appender.MemoryAppender();
            var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository(typeof(DpmLog).Assembly);
            var jsox = (log4net.Repository.Hierarchy.Logger)DpmLog.JSOX.Logger;
            // An unconfigured log4net hierarchy treats every level as disabled, so Configured is
            // forced on for the exchange. The finally block restores the previous value and
            // removes the appender, so later tests see neither change.
            bool configured = hierarchy.Configured;
            hierarchy.Configured = true;
            jsox.AddAppender(audit);
            try
            {
                exchange();
                // Assert.Single fails when the exchange wrote no audit line, and also when it
                // wrote more than one.
                return Assert.Single(audit.GetEvents()).RenderedMessage;
            }
            finally
            {
                jsox.RemoveAppender(audit);
                hierarchy.Configured = configured;
            }
        }

        [Fact]
        public void SessionLogsInAnswersNewAndOldApiAndLogsOut()
        {
            // A single Login serves the whole script because every command reuses the connection
            // made for the first one. The peer accepts only one socket.
            using (var peer = new Peer(p =>
            {
                p.Login();
                // GetOS goes out as a new-API request of type 301 with an int 0 body. Its reply is
                // a count of 2 followed by an ID and a name for each OS.
                Assert.Equal(301, p.ReadNewHeader());                     // GetOS
                Assert.Equal(0, p.I32());
                p.Reply(Peer.NewOk().I32(2).S("W10").S("Windows 10").S("R7").S("RHEL 7"));
                // CheckTrial uses old header id 51 with no body. The day count 30 follows the old
                // OK reply and ends up in RecDays.
                Assert.Equal(51, p.ReadOldHeader());                      // CheckTrial
                p.Reply(Peer.OldOk().I32(30));
                Assert.Equal(110, p.ReadNewHeader());                     // StartForwardPolling
                Assert.Equal(0, p.I32());
                // A count of 1 followed by one string, read back as RecObjects.
                p.Reply(Peer.NewOk().I32(1).S("<poll/>"));
                p.Logout();
            }))
            {
                var info = Manager(peer);
                var os = new GetOSCommand();
                Send(info, os);
                var trial = new CheckTrialCommand();
                Send(info, trial);
                var poll = new StartForwardPollingCommand();
                Send(info, poll);
                Send(info, new ConnectionCloseCommand());
                peer.Join();

                Assert.Equal(new[] { "W10", "R7" }, Array.ConvertAll(os.RecOSInfo, o => o.OSID));
                Assert.Equal("RHEL 7", os.RecOSInfo[1].OSName);
                Assert.Equal(30, trial.RecDays);
                Assert.Equal(new[] { "<poll/>" }, poll.RecObjects);
                // The version comes from bytes 9 and 10 of the 19-byte greeting. The user is the
                // manager ID, and the password is the greeting text after XOR decoding.
                Assert.Equal(0x0600, peer.LoginVersion);
                Assert.Equal("00000001", peer.LoginUser);
                Assert.Equal("pw", peer.LoginPassword);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ErrorReplyBecomesOperationExceptionWithItsCode(bool oldApi)
        {
            using (var peer = new Peer(p =>
            {
                p.Login();
                if (oldApi)
                {
                    Assert.Equal(51, p.ReadOldHeader());
                    // An old-API error reply puts 0 in the last byte where OldOk has 1, followed
                    // by the detail code 77 and a message with a 32-bit length. "E456:bad
                    // password" is split at the colon into code 456 and the message text.
                    p.Reply(new Peer.Buf().I16(0).U8(0).I16(0).U8(0).I32(77).S32("E456:bad password"));
                }
                else
                {
                    Assert.Equal(301, p.ReadNewHeader());
                    p.I32();
                    // A new-API error reply carries result 5 in the 32-byte header, followed by a
                    // 16-bit-length message. "E123:not found" is split into code 123 and "not
                    // found".
                    p.Reply(Peer.NewHeader(5).S("E123:not found"));
                }
                p.Logout();
            }))
            {
                var info = Manager(peer);
                WinlinuxCommand cmd = oldApi ? (WinlinuxCommand)new CheckTrialCommand() : new GetOSCommand();
                var e = Assert.Throws<OperationException>(() => Send(info, cmd));
                Assert.Equal(oldApi ? 456 : 123, e.Error.ErrorCode);
                Assert.Equal(oldApi ? "bad password" : "not found", e.Error.Message);
                if (oldApi)
                {
                    Assert.Equal(77, e.Error.DetailCode);
                }
                // An error reply keeps the connection: the logout still goes over it.
                Send(info, new ConnectionCloseCommand());
                peer.Join();
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ErrorTextWithoutDigitsBecomesOperationExceptionWithCodeZero(bool oldApi)
        {
            using (var peer = new Peer(p =>
            {
                p.Login();
                if (oldApi)
                {
                    Assert.Equal(51, p.ReadOldHeader());
                    // With no digits after the prefix, the code becomes 0. The text after the
                    // colon is still taken as the message.
                    p.Reply(new Peer.Buf().I16(0).U8(0).I16(0).U8(0).I32(77).S32("Error:bad password"));
                }
                else
                {
                    Assert.Equal(301, p.ReadNewHeader());
                    p.I32();
                    p.Reply(Peer.NewHeader(5).S("Error:not found"));
                }
                p.Logout();
            }))
            {
                var info = Manager(peer);
                WinlinuxCommand cmd = oldApi ? (WinlinuxCommand)new CheckTrialCommand() : new GetOSCommand();
                var e = Assert.Throws<OperationException>(() => Send(info, cmd));
                Assert.Equal(0, e.Error.ErrorCode);
                Assert.Equal(oldApi ? "bad password" : "not found", e.Error.Message);
                Send(info, new ConnectionCloseCommand());
                peer.Join();
            }
        }

        [Fact]
        public void UnsetGroupIdOfScenarioProgressIsSentAsMinusOne()
        {
            using (var peer = new Peer(p =>
            {
                p.Login();
                Assert.Equal(29, p.ReadOldHeader());                      // GetScenarioProgressInfo
                // Body order: an int 0, then SortKey 1, RequestItems 20 and BeginNum 1, then the
                // group id, then the identifier's two strings.
                Assert.Equal(0, p.I32());
                Assert.Equal(1, p.I32());
                Assert.Equal(20, p.I32());
                Assert.Equal(1, p.I32());
                Assert.Equal(-1, p.I32());
                Assert.Equal("", p.S());
                Assert.Equal("", p.S());
                // The client reads PageNum 1 and an empty computer list from the OK reply followed
                // by the ints 0, 1, 0.
                p.Reply(Peer.OldOk().I32(0).I32(1).I32(0));
                p.Logout();
            }))
            {
                var info = Manager(peer);
                var cmd = new GetScenarioProgressInfoCommand { SortKey = 1, RequestItems = 20, BeginNum = 1 };
                // An identifier made of two empty strings goes out as two empty strings, the same
                // as the unset identifier in the next test.
                cmd.UUIDAndMac = new ComputerIdentifier("", "");
                Send(info, cmd);
                Send(info, new ConnectionCloseCommand());
                peer.Join();

                Assert.Equal(1, cmd.RecComputerListInfo.PageNum);
                Assert.Empty(cmd.RecComputerListInfo.ComputerList);
            }
        }

        [Fact]
        public void UnsetIdentifierOfScenarioProgressIsSentEmpty()
        {
            using (var peer = new Peer(p =>
            {
                p.Login();
                Assert.Equal(29, p.ReadOldHeader());                      // GetScenarioProgressInfo
                Assert.Equal(0, p.I32());
                // With SortKey left unset, the second int is 2, where the previous test set it to
                // 1.
                Assert.Equal(2, p.I32());
                Assert.Equal(20, p.I32());
                Assert.Equal(1, p.I32());
                // GroupId "12" is sent as the integer 12 in the slot where an unset group went out
                // as -1.
                Assert.Equal(12, p.I32());
                Assert.Equal("", p.S());
                Assert.Equal("", p.S());
                p.Reply(Peer.OldOk().I32(0).I32(1).I32(0));
                p.Logout();
            }))
            {
                var info = Manager(peer);
                // UUIDAndMac is never assigned here, yet the script still expects its two empty
                // strings.
                var cmd = new GetScenarioProgressInfoCommand { RequestItems = 20, BeginNum = 1, GroupId = "12" };
                Send(info, cmd);
                Send(info, new ConnectionCloseCommand());
                peer.Join();

                Assert.Equal(1, cmd.RecComputerListInfo.PageNum);
                Assert.Empty(cmd.RecComputerListInfo.ComputerList);
            }
        }

        [Fact]
        public void ScenarioMoveIsAuditedAsAScenarioMove()
        {
            string line = AuditLineOf(() =>
            {
                using (var peer = new Peer(p =>
                {
                    p.Login();
                    // MoveScenario is type 332. Its body holds the destination group 3, the source
                    // group 5, the name count 1, and then each name.
                    Assert.Equal(332, p.ReadNewHeader());                 // MoveScenario
                    Assert.Equal(3, p.I32());
                    Assert.Equal(5, p.I32());
                    Assert.Equal(1, p.I32());
                    Assert.Equal("snr-a", p.S());
                    p.Reply(Peer.NewOk());
                    p.Logout();
                }))
                {
                    var info = Manager(peer);
                    var cmd = new MoveScenarioCommand();
                    cmd.SendDestGroupId = "3";
                    cmd.SendSourGroupId = "5";
                    cmd.SendScenarioNameList = new List<string> { "snr-a" };
                    Send(info, cmd);
                    Send(info, new ConnectionCloseCommand());
                    peer.Join();
                }
            });
            // The audit line quotes the destination id, the command name, the names each followed
            // by ';', and the source id, in that order.
            Assert.Contains("\"3\",\"MoveScenario\",\"snr-a;\",\"5\"", line);
        }

        [Fact]
        public void LicenceKeyDeletionIsAuditedAsADeletion()
        {
            string line = AuditLineOf(() =>
            {
                using (var peer = new Peer(p =>
                {
                    p.Login();
                    // DeleteLicenseKey is old-API request 16 with just the key string as its body,
                    // and the reply is a bare OldOk.
                    Assert.Equal(16, p.ReadOldHeader());                  // DeleteLicenseKey
                    Assert.Equal("KEY-1", p.S());
                    p.Reply(Peer.OldOk());
                    p.Logout();
                }))
                {
                    var info = Manager(peer);
                    var cmd = new DeleteLicenseCommand();
                    cmd.SendLicenseKey = "KEY-1";
                    Send(info, cmd);
                    Send(info, new ConnectionCloseCommand());
                    peer.Join();
                }
            });
            Assert.Contains("\"DeleteLicense\"", line);
        }

        [Fact]
        public void KeyUpdateWithoutNewMacSendsAnEmptyNewMac()
        {
            using (var peer = new Peer(p =>
            {
                p.Login();
                // The strings go out in the order update key, MAC, old UUID, new MAC, new UUID,
                // followed by an int 0. The new MAC is empty because none was assigned.
                Assert.Equal(360, p.ReadNewHeader());                     // UpdateComputerKeyInfor
                Assert.Equal("00-11-22-33-44-55", p.S());
                Assert.Equal("00-11-22-33-44-55", p.S());
                Assert.Equal("old-uuid", p.S());
                Assert.Equal("", p.S());
                Assert.Equal("new-uuid", p.S());
                Assert.Equal(0, p.I32());
                p.Reply(Peer.NewOk());
                p.Logout();
            }))
            {
                var info = Manager(peer);
                var computer = new ComputerInfo();
                computer.MachineInfo.UpdateKey = "00-11-22-33-44-55";
                computer.MachineInfo.MACAddress = new[] { new MacAddressInfo("00-11-22-33-44-55") };
                computer.MachineInfo.UUID = "old-uuid";
                computer.MachineInfo.NEWUUID = "new-uuid";
                Send(info, new UpdateComputerKeyInforCommand { ComputerInfo = computer });
                Send(info, new ConnectionCloseCommand());
                peer.Join();
            }
        }

        [Fact]
        public void UndefinedStrictEnumClosesTheConnection()
        {
            // Set on the script thread and read only after Join has returned.
            bool closedByClient = false;
            using (var peer = new Peer(p =>
            {
                p.Login();
                Assert.Equal(313, p.ReadNewHeader());                     // GetPackageList
                Assert.Equal(2, p.I32());
                Assert.Equal("10", p.S());
                Assert.Equal("1041", p.S());
                // One package record whose int value 99 the client rejects as an undefined enum
                // value, which aborts the parse.
                p.Reply(Peer.NewOk().I32(1).S("KB1").S("desc").I32(99).I32(0).S(""));
                // No Logout here: the client is expected to close the socket itself after the
                // failed parse.
                closedByClient = p.AtEnd();
            }))
            {
                var info = Manager(peer);
                var cmd = new GetPackageListCommand();
                cmd.SendOSID = "10";
                cmd.SendLanguageID = "1041";
                Assert.Throws<EnumValueNotDefindException>(() => Send(info, cmd));
                peer.Join();

                Assert.True(closedByClient);
                // The table entry for the IP remains, but its connection is no longer Connected.
                // RecPakcages stays null because the parse did not finish.
                Assert.False(((IConnection)ConnectionManager.WL_ConnectionHashTable[info.IP]).Connected);
                Assert.Null(cmd.RecPakcages);
                Send(info, new ConnectionCloseCommand());
            }
        }

        [Fact]
        public void AddedScenarioIsSentInTheLayoutGetScenarioInfoReads()
        {
            using (var peer = new Peer(p =>
            {
                p.Login();
                Assert.Equal(32, p.ReadNewHeader());                      // AddScenarioInfo
                // Drain keeps the whole AddScenarioInfo body, and the same bytes are replayed as
                // the GetScenarioInfo reply body. Any difference between the layout the client
                // writes and the layout it reads therefore shows up in the asserts below.
                byte[] scenario = p.Drain();
                p.Reply(Peer.NewOk());
                Assert.Equal(30, p.ReadNewHeader());                      // GetScenarioInfo
                // GetScenarioInfo is type 30. Its body is an int 2, the group id 7 and the
                // scenario name.
                Assert.Equal(2, p.I32());
                Assert.Equal(7, p.I32());
                Assert.Equal("snr", p.S());
                p.Reply(Peer.NewOk().Raw(scenario));
                p.Logout();
            }))
            {
                var info = Manager(peer);
                var s = new ScenarioInfo();
                s.ScenarioGroupId = "7";
                s.ScenarioGroupName = "grp";
                s.ScenarioName = "snr";
                s.HwInfo.ImageFileName.Add("hw.img");
                s.OsInfo.OSKind.Add(new OsKind { OSName = "Windows", OSKind = "W" });
                s.OsInfo.SetParameterFile = true;
                s.HotfixInfo.Hotfix.Add("KB1");
                s.HotfixInfo.HotfixDefaultPara.Add("/quiet");
                s.HotfixInfo.HotfixSelect.Add("KB1");
                s.HotfixInfo.HotfixSelectPara.Add("/q");
                s.ApInfo.ApplicationName.Add("app");
                s.ApInfo.ApplicationDeFaultPara.Add("-x");
                s.ApInfo.ApplicationType.Add(3);
                s.ApInfo.ApplicationSelect.Add("app");
                s.ApInfo.ApplicationSelectPara.Add("-y");
                s.BackupInfo.SelectBackup = ImageFileKind.Backup;
                s.BackupInfo.BackupDiskInfo.Add("1\t1");
                s.BackupInfo.Comment = "note";
                s.ExecutionInfo.DetailOption.HidePartition = true;
                Send(info, new AddScenarioInfoCommand { SendSceanrioInfo = s });

                var get = new GetScenarioInfoCommand { SendScenarioGroupId = "7", SendScenarioName = "snr" };
                Send(info, get);
                Send(info, new ConnectionCloseCommand());
                peer.Join();

                IScenarioInfo r = get.RecScenarioInfo;
                Assert.Equal("7", r.ScenarioGroupId);
                Assert.Equal("grp", r.ScenarioGroupName);
                Assert.Equal("snr", r.ScenarioName);
                Assert.Equal(new[] { "hw.img" }, r.HwInfo.ImageFileName);
                Assert.Equal("W", r.OsInfo.OSKind[0].OSKind);
                Assert.True(r.OsInfo.SetParameterFile);
                Assert.Equal(new[] { "/q" }, r.HotfixInfo.HotfixSelectPara);
                Assert.Equal(new[] { "-y" }, r.ApInfo.ApplicationSelectPara);
                // The selected application's type is taken from the listed one of that name.
                Assert.Equal(new[] { 3 }, r.ApInfo.ApplicationTypeSelect);
                Assert.Equal(ImageFileKind.Backup, r.BackupInfo.SelectBackup);
                Assert.Equal(new[] { "1\t1" }, r.BackupInfo.BackupDiskInfo);
                Assert.Equal("note", r.BackupInfo.Comment);
                Assert.True(r.ExecutionInfo.DetailOption.HidePartition);
            }
        }
    }

    /// <summary>
    /// The server side of one connection, run on its own thread by a script; an assertion that
    /// fails in the script is rethrown by Join.
    /// </summary>
    internal sealed class Peer : IDisposable
    {
        /// <summary>
        /// ISO-8859-1 matches the charset 3 that Login announces to the client.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        private readonly TcpListener listener;
        private readonly Thread thread;
        /// <summary>
        /// Assigned on the script thread once the client connects. Dispose closes it only if that
        /// happened.
        /// </summary>
        private Socket socket;
        /// <summary>
        /// Filled on the script thread and rethrown by Join, so an assertion inside the script
        /// fails the test instead of ending with the thread.
        /// </summary>
        private Exception failure;

        public int Port { get; private set; }
        public short LoginVersion { get; private set; }
        public string LoginUser { get; private set; }
        public string LoginPassword { get; private set; }

        public Peer(Action<Peer> script)
        {
            // Port 0 lets the system pick a free port, which is read back after Start.
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            thread = new Thread(() =>
            {
                try
                {
                    socket = listener.AcceptSocket();
                    // With this timeout, a client that stops sending makes Receive throw, so the
                    // script ends with a failure instead of waiting forever.
                    socket.ReceiveTimeout = 10000;
                    script(this);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Join()
        {
            // 15 seconds covers the scripts' 10-second receive timeouts, so a stuck script still
            // ends up reported.
            Assert.True(thread.Join(15000), "peer script did not finish");
            if (failure != null)
            {
                throw new Exception("peer: " + failure.Message, failure);
            }
        }

        public void Dispose()
        {
            if (socket != null) socket.Close();
            listener.Stop();
        }

        /// <summary>
        /// Loops because Receive may return fewer bytes than asked for. A return of 0 means the
        /// client closed the socket, which surfaces as EndOfStreamException.
        /// </summary>
        private byte[] Read(int n)
        {
            var b = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = socket.Receive(b, got, n - got, SocketFlags.None);
                if (r == 0) throw new EndOfStreamException("client closed");
                got += r;
            }
            return b;
        }

        /// <summary>
        /// Big-endian readers. I16 sign-extends, so FF FF reads as -1, and callers cast to ushort
        /// when the value is a length. S reads 00 03 followed by "W10" as "W10".
        /// </summary>
        public int I16() { var b = Read(2); return (short)((b[0] << 8) | b[1]); }
        public int I32() { var b = Read(4); return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3]; }
        public string S() { int n = (ushort)I16(); return Latin1.GetString(Read(n)); }

        /// <summary>True when the client has closed its side (nothing more arrives).</summary>
        public bool AtEnd()
        {
            // Receive returns 0 on an orderly close. A SocketException, including the 10-second
            // timeout, is also treated as the end.
            var b = new byte[1];
            try { return socket.Receive(b) == 0; } catch (SocketException) { return true; }
        }

        /// <summary>Reads whatever the client sends until it has been idle for a moment.</summary>
        public byte[] Drain()
        {
            var all = new MemoryStream();
            var b = new byte[4096];
            // Poll takes microseconds, so 500000 is 0.5 s. The loop stops at the first quiet half
            // second or when the client closes.
            while (socket.Poll(500000, SelectMode.SelectRead))
            {
                int r = socket.Receive(b);
                if (r == 0) break;
                all.Write(b, 0, r);
            }
            return all.ToArray();
        }

        /// <summary>Login: 19-byte greeting, charset 3, user and XOR-0x98 password, OK answer.</summary>
        public void Login()
        {
            byte[] hello = Read(19);
            // The greeting carries the protocol version big-endian at bytes 9 and 10.
            LoginVersion = (short)((hello[9] << 8) | hello[10]);
            // Two bytes, 00 03: charset 3, after which strings on both sides are Latin-1.
            Reply(new Buf().I16(3));
            LoginUser = S();
            byte[] pw = Read((ushort)I16());
            // XOR with 0x98 undoes the client's encoding. For example, 'p' (0x70) arrives as 0xE8.
            for (int i = 0; i < pw.Length; i++) pw[i] ^= 0x98;
            LoginPassword = Latin1.GetString(pw);
            // A 17-byte OK reply (4+2+1+2+2+2+4) with 0x0600 at offset 9, the same place the
            // greeting carries its version.
            Reply(new Buf().I32(0).I16(0).U8(0).I16(0).I16(0x0600).I16(0).I32(0));
        }

        public void Logout()
        {
            // The logout request is 11 bytes: an int 7, the id 10000 and 5 further bytes. The
            // reply is 15 zero bytes.
            Assert.Equal(7, I32());
            Assert.Equal(10000, I16());
            Read(5);
            Reply(new Buf().I32(0).I16(0).U8(0).I16(0).I16(0).I32(0));
        }

        /// <summary>Old-API request header (9 bytes); returns the request id.</summary>
        public int ReadOldHeader()
        {
            // The old header is 4+2+3 = 9 bytes, with the leading int always 5 and the request id
            // in the two bytes after it.
            Assert.Equal(5, I32());
            int id = I16();
            Read(3);
            return id;
        }

        /// <summary>New-API request header (32 bytes); returns the request type.</summary>
        public int ReadNewHeader()
        {
            // A new request begins as an old header with id 63, followed by 1 byte, version
            // 0x0600, the value 18, the type and 16 bytes: 9+1+2+2+2+16 = 32.
            Assert.Equal(63, ReadOldHeader());
            Read(1);
            Assert.Equal(0x0600, I16());
            Assert.Equal(18, I16());
            int type = I16();
            Read(16);
            return type;
        }

        public void Reply(Buf b)
        {
            byte[] bytes = b.ToArray();
            socket.Send(bytes);
        }

        /// <summary>
        /// A 6-byte old reply head whose last byte is 1 for success. The error replies in these
        /// tests put 0 there instead.
        /// </summary>
        public static Buf OldOk() { return new Buf().I16(0).U8(0).I16(0).U8(1); }
        public static Buf NewOk() { return NewHeader(0); }
        public static Buf NewHeader(int result)
        {
            // Builds 32 bytes with the result at offset 14 (4+2+1+2+1+2+2), after the same 0x0600
            // and 18 that new requests carry.
            return new Buf().I32(0).I16(0).U8(0).I16(0).U8(0).I16(0x0600).I16(18).I16(result).I32(0).I32(0).I32(0).I32(0);
        }

        /// <summary>
        /// Writes the high byte first, so I32(0x0600) gives 00 00 06 00 and I16(-1) gives FF FF.
        /// </summary>
        internal sealed class Buf
        {
            private readonly List<byte> bytes = new List<byte>();
            public Buf U8(int v) { bytes.Add((byte)v); return this; }
            public Buf I16(int v) { return U8(v >> 8).U8(v); }
            public Buf I32(int v) { return I16(v >> 16).I16(v); }
            public Buf Raw(byte[] b) { bytes.AddRange(b); return this; }
            /// <summary>
            /// S has a 16-bit length prefix, as Peer.S reads. S32 has a 32-bit one, as used for the
            /// old-API error message.
            /// </summary>
            public Buf S(string s) { var b = Latin1.GetBytes(s); return I16(b.Length).Raw(b); }
            public Buf S32(string s) { var b = Latin1.GetBytes(s); return I32(b.Length).Raw(b); }
            public byte[] ToArray() { return bytes.ToArray(); }
        }
    }
}
