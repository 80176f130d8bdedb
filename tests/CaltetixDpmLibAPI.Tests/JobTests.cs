/*
 * Exercises the LibAPI commands end to end against the processes started by the shared LibAPIHost
 * fixture. Each test builds a binary request with LibAPIRequest's chained field writers and posts
 * it with a command number. It then reads the reply's fields in the same order the handler wrote
 * them. Computer reads one computer record back, and Error captures the code of a refused call, so
 * most tests change an object and then confirm the change through a read. Server state persists
 * from test to test within the class, and some assertions read the saved store XML or the polling
 * log on disk instead of a reply.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LibAPIClient;
using Xunit;

namespace CaltetixDpmLibAPI.Tests
{
    /// <summary>
    /// The LibAPI jobs, each a session posting the binary requests through the handler, the
    /// core and the management-server stand-in, and the handler's error paths. The computers,
    /// groups and scenarios are the stand-in's data file (stubs/DpmServer/dpmserver.xml); each
    /// test changes only objects no other test reads.
    /// </summary>
    public class JobTests : IClassFixture<LibAPIHost>
    {
        /// <summary>
        /// Three computers from the server's data file, each addressed by its UUID and MAC pair:
        /// L5, L7, L8, L13 and L17 use the first, L12 and L15 the second, and L9, L11 and L15 the
        /// third.
        /// </summary>
        private const string Uuid1 = "4C4C4544-0031-3010-8051-B7C04F4D3031", Mac1 = "00-16-3E-00-00-01";
        private const string Uuid2 = "4C4C4544-0031-3010-8051-B7C04F4D3032", Mac2 = "00-16-3E-00-00-02";
        private const string Uuid3 = "4C4C4544-0031-3010-8051-B7C04F4D3033", Mac3 = "00-16-3E-00-00-03";

        /// <summary>
        /// Supplied by xUnit through IClassFixture, so both server processes start once for the
        /// class and keep their state between tests.
        /// </summary>
        private readonly LibAPIHost _host;

        public JobTests(LibAPIHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Every request starts empty; each field writer returns the request, which is why the
        /// calls below chain.
        /// </summary>
        private static LibAPIRequest Req()
        {
            return new LibAPIRequest();
        }

        private static Dictionary<string, object> Computer(LibAPISession s, string uuid, string mac)
        {
            // Command 3 takes a count, here 1, and then one UUID and MAC pair with two true flags.
            // The reply repeats the count first, which is checked to be 1 before the record is
            // read.
            LibAPIReply r = s.Call(3, Req().Int(1).Utf(uuid).Utf(mac).Bool(true).Bool(true));
            Assert.Equal(1, r.Int());
            // An unknown computer still yields a record; its "error" entry is then nonzero, which
            // L5 and L6 rely on instead of catching an exception.
            return Program.ReadComputer(r);
        }

        private static int Error(LibAPISession s, int command, LibAPIRequest fields = null)
        {
            // Returns the numeric code carried by the LibAPIException; the test fails if the call
            // returns normally.
            return Assert.Throws<LibAPIException>(() => s.Call(command, fields)).Code;
        }

        [Fact]
        public void L1_SessionStartServerInfoAndEnd()
        {
            // Built directly instead of through _host.Open, so that the text returned by Start can
            // be checked.
            LibAPISession s = new LibAPISession(_host.Url);
            Assert.Equal("DPMServletVersion=1538", s.Start());
            Dictionary<string, object> info = Program.ReadServerInfo(s.Call(1));
            Assert.Equal("127.0.0.1", info["ip"]);
            Assert.Equal("6.0 Trial", info["version name"]);
            Assert.Equal("expired ()", info["trial"]);
            // The full server info is refused while the trial has expired (7908).
            Assert.Equal(7908, Error(s, 2));
            // Command 10 answers two booleans, and both are false with this data.
            LibAPIReply status = s.Call(10);
            Assert.False(status.Bool());
            Assert.False(status.Bool());
            // Command 28 replies with no fields, which AtEnd confirms.
            Assert.True(s.Call(28).AtEnd);
            s.End();
        }

        [Fact]
        public void L2_UpdatePrivilegeGetAndRelease()
        {
            LibAPISession s = _host.Open();
            // Taking the privilege (true) returns a string that is compared exactly as it stands;
            // releasing it (false) returns an empty reply.
            Assert.Equal("01010010010210000", s.Call(12, Req().Bool(true)).Utf());
            Assert.True(s.Call(12, Req().Bool(false)).AtEnd);
        }

        [Fact]
        public void L3_AdminPasswordAndAccountPassword()
        {
            LibAPISession s = _host.Open();
            // The correct admin password gives a normal reply, and a wrong one is refused with
            // 7878.
            s.Call(13, Req().Utf("admin"));
            Assert.Equal(7878, Error(s, 13, Req().Utf("wrong")));
            // The operator's password change is accepted once; a second change that still gives
            // op-pass as the current password is refused with 7921.
            s.Call(36, Req().Utf("operator").Utf("op-pass").Utf("op-new"));
            Assert.Equal(7921, Error(s, 36, Req().Utf("operator").Utf("op-pass").Utf("op-other")));
        }

        [Fact]
        public void L4_PollingStartLogStop()
        {
            LibAPISession s = _host.Open();
            // Command 14 starts polling and command 15 stops it; command 16, sent in between,
            // reads the log as a string list.
            s.Call(14);
            Assert.NotNull(s.Call(16).Strings());
            // The polling log that is there but still empty gives the list as well.
            string log = Path.Combine(_host.StorePath.Replace(".store.xml", ""), "Logs", "Polling.log");
            Assert.True(File.Exists(log));
            File.WriteAllText(log, "");
            Assert.NotNull(s.Call(16).Strings());
            s.Call(15);
        }

        [Fact]
        public void L5_ComputerData()
        {
            LibAPISession s = _host.Open();
            // The first computer is read straight from the data file, which gives its name, group,
            // kernel id and application list.
            Dictionary<string, object> c = Computer(s, Uuid1, Mac1);
            Assert.Equal(0, c["error"]);
            Assert.Equal("pc-office-01", c["computer name"]);
            Assert.Equal("Office", c["group path"]);
            Assert.Equal("K1", c["kernel id"]);
            Assert.Equal(new List<string> { "Office 2019", "7-Zip" }, c["applications"]);
            // A UUID and MAC that are absent from the data file give a record with a nonzero error
            // instead of a thrown exception.
            Assert.NotEqual(0, Computer(s, "4C4C4544-0000-0000-0000-000000000000", "00:00:00:00:00:00")["error"]);
        }

        [Fact]
        public void L6_CreateMoveRekeyAndDeleteAComputer()
        {
            // A UUID and two MACs unused by other tests; mac2 replaces mac in the re-key step.
            const string uuid = "4C4C4544-0031-3010-8051-B7C04F4D3060", mac = "00:16:3E:00:00:60", mac2 = "00:16:3E:00:00:61";
            LibAPISession s = _host.Open();
            // Command 8 reads its fields by position: the group, the names, the IP, many zero or
            // empty fields, the OS name and version, the UUID, the MAC and flags. Adding or
            // dropping a field therefore shifts every field after it.
            LibAPIRequest create = Req().Utf("Lab").Utf("pc-lab-60").Utf("pc-lab-60").Utf("").Utf("").Utf("192.168.1.60");
            create.Int(0).Int(0).Int(0).Utf("").Int(0).Utf("").Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0)
                .Utf("Windows 10 Pro").Utf("10.0").Utf("").Utf("").Int(0).Utf(uuid).Utf(mac).Utf("").Strings().Strings()
                .Int(0).Bool(false).Int(0).Utf("").Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Bool(false).Utf("").Bool(false).Bool(false)
                .Utf("").Utf("").Bool(false)
                .Bool(false).Bool(false).Bool(false).Bool(false).Bool(false).Bool(false).Bool(false).Utf("").Utf("").Bool(false)
                .Bool(false)
                .Int(0).Utf("");
            s.Call(8, create);
            // The new computer reads back in the group it was created in.
            Assert.Equal("Lab", Computer(s, uuid, mac)["group path"]);

            // Command 32 moves the computer to Office, and the next lookup confirms the move.
            s.Call(32, Req().Utf(uuid).Utf(mac).Utf("Office").Bool(false));
            Assert.Equal("Office", Computer(s, uuid, mac)["group path"]);

            // Command 48 re-keys the computer from mac to mac2; afterwards the lookup succeeds
            // under mac2.
            s.Call(48, Req().Utf(mac).Utf(mac2).Int(1).Int(4));
            Assert.Equal(0, Computer(s, uuid, mac2)["error"]);

            // Commands 29 and 9 are sent in that order; after them, looking up uuid with mac2
            // reports an error.
            s.Call(29, Req().Utf(uuid).Utf(mac2));
            s.Call(9, Req().Utf(uuid).Utf(mac2).Bool(false));
            Assert.NotEqual(0, Computer(s, uuid, mac2)["error"]);
        }

        [Fact]
        public void L7_HardwareInfo()
        {
            // Command 43 answers a positive integer first and then the text BIOS for the first
            // computer.
            LibAPIReply r = _host.Open().Call(43, Req().Utf(Uuid1).Utf(Mac1));
            Assert.True(r.Int() > 0);
            Assert.Equal("BIOS", r.Utf());
        }

        [Fact]
        public void L8_PowerOnShutdownForceOffReboot()
        {
            LibAPISession s = _host.Open();
            // After command 23 the power entry reads 0, and after command 22 it reads 1; commands
            // 24 and 25 are checked only for not throwing.
            s.Call(23, Req().Utf(Uuid1).Utf(Mac1));
            Assert.Equal(0, Computer(s, Uuid1, Mac1)["power"]);
            s.Call(22, Req().Utf(Uuid1).Utf(Mac1));
            Assert.Equal(1, Computer(s, Uuid1, Mac1)["power"]);
            s.Call(24, Req().Utf(Uuid1).Utf(Mac1));
            s.Call(25, Req().Utf(Uuid1).Utf(Mac1));
        }

        [Fact]
        public void L9_RenameAndMoveAGroup()
        {
            LibAPISession s = _host.Open();
            // The third computer sits in Office\Sales, so its group path shows the rename. The
            // move that follows puts the renamed group under Lab and keeps its name.
            s.Call(31, Req().Utf("Office\\Sales").Utf("Sales2"));
            Assert.Equal("Office\\Sales2", Computer(s, Uuid3, Mac3)["group path"]);
            s.Call(30, Req().Utf("Office\\Sales2").Utf("Lab"));
            Assert.Equal("Lab\\Sales2", Computer(s, Uuid3, Mac3)["group path"]);
        }

        [Fact]
        public void L10_ScenarioData()
        {
            // Command 4 reads a scenario by name. The reply starts with the name and then the
            // value given as the first field of command 33 when a scenario is created: Deploy
            // here, Backup in L14.
            LibAPIReply r = _host.Open().Call(4, Req().Utf("Deploy-Win10"));
            Assert.Equal("Deploy-Win10", r.Utf());
            Assert.Equal("Deploy", r.Utf());
        }

        [Fact]
        public void L11_AssignAndReleaseAScenario()
        {
            LibAPISession s = _host.Open();
            // Command 17 assigns Restore-Office, which appears as the computer's scenario entry;
            // command 18 clears that entry back to an empty string.
            s.Call(17, Req().Utf(Uuid3).Utf(Mac3).Utf("Restore-Office"));
            Assert.Equal("Restore-Office", Computer(s, Uuid3, Mac3)["scenario"]);
            s.Call(18, Req().Utf(Uuid3).Utf(Mac3));
            Assert.Equal("", Computer(s, Uuid3, Mac3)["scenario"]);
        }

        [Fact]
        public void L12_ExecuteInterruptAndResetAScenario()
        {
            LibAPISession s = _host.Open();
            // Starts a scenario on the second computer with one parameter name and one value,
            // written as a Strings list and a BigStrings list.
            s.Call(19, Req().Utf(Uuid2).Utf(Mac2).Int(1).Strings("param").BigStrings("value").Utf(""));
            // The second start is refused by the server while the first runs.
            Assert.NotEqual(0, Error(s, 19, Req().Utf(Uuid2).Utf(Mac2).Int(1).Strings().BigStrings().Utf("")));
            // Per the test's name, command 20 interrupts the running scenario and command 21,
            // given the text 3, resets it, which lets later starts on this computer proceed.
            s.Call(20, Req().Utf(Uuid2).Utf(Mac2));
            s.Call(21, Req().Utf(Uuid2).Utf(Mac2).Utf("3"));
            // A parameter value longer than 131072 bytes is refused before the server (7931).
            Assert.Equal(7931, Error(s, 19, Req().Utf(Uuid2).Utf(Mac2).Int(1).Strings("p").BigStrings(new string('x', 131073)).Utf("")));
        }

        [Fact]
        public void L13_ScenarioStatus()
        {
            // Command 26 takes a count of 1, one computer, the number 7 and false. The reply
            // echoes the count, UUID and MAC, then an integer 0, a string, and the scenario name
            // from the data file.
            LibAPIReply r = _host.Open().Call(26, Req().Int(1).Utf(Uuid1).Utf(Mac1).Int(7).Bool(false));
            Assert.Equal(1, r.Int());
            Assert.Equal(Uuid1, r.Utf());
            Assert.Equal(Mac1, r.Utf());
            Assert.Equal(0, r.Int());
            // Read only to move past it to the scenario name.
            r.Utf();
            Assert.Equal("Backup-Office", r.Utf());
        }

        [Fact]
        public void L14_CreateCopyAndDeleteAScenario()
        {
            LibAPISession s = _host.Open();
            // Command 33 creates PBackup-LibAPI, and command 4 then reads it back by name.
            s.Call(33, Req().Utf("Backup").Utf("PBackup-LibAPI").Bool(false).Bool(true).Int(64));
            LibAPIReply created = s.Call(4, Req().Utf("PBackup-LibAPI"));
            Assert.Equal("PBackup-LibAPI", created.Utf());
            Assert.Equal("Backup", created.Utf());
            // A backup into a Windows image folder keeps the folder as given and is stored as a backup (1).
            LibAPIRequest backup = Req().Utf("Backup").Utf("Backup-LibAPI").Bool(false).Bool(false).Int(8).Utf("C:\\Deploy\\Image\\libapi").Bool(true).Bool(false).Bool(false)
                .Utf("").Strings("1[1-f]").Bool(false).Bool(true).Int(0).Int(1).Bool(false);
            // The store is read after the call because the server writes it back after each
            // change.
            s.Call(33, backup);
            // Single fails the test if the scenario is missing or is stored more than once.
            XElement stored = _host.Store().Descendants("Scenario").Single(e => (string)e.Attribute("Name") == "Backup-LibAPI");
            // The folder is kept as given, and _|COMPNAME|.lbr is appended to it to form the image
            // file name.
            Assert.Equal("C:\\Deploy\\Image\\libapi_|COMPNAME|.lbr", (string)stored.Attribute("ImageFileName"));
            Assert.Equal("1", (string)stored.Attribute("SelectBackup"));
            // A disk entry without its partitions is refused, with its message.
            LibAPIRequest badDisk = Req().Utf("Backup").Utf("Backup-LibAPI2").Bool(false).Bool(false).Int(8).Utf("C:\\Deploy\\Image\\libapi2").Bool(false).Bool(false).Bool(false)
                .Utf("").Strings("1").Bool(false).Bool(true).Int(0).Int(1).Bool(false);
            // The exception message joins the code and its text as "code: text".
            Assert.Equal("7937: A disk entry is not in the form disk[partitions].", Assert.Throws<LibAPIException>(() => s.Call(33, badDisk)).Message);
            // Command 35 copies Deploy-Win10 to Deploy-Copy, and command 34 deletes the copy;
            // after that, reading the copy with command 4 is refused.
            s.Call(35, Req().Utf("Deploy-Win10").Utf("Deploy-Copy").Utf("Deploy"));
            LibAPIReply copy = s.Call(4, Req().Utf("Deploy-Copy"));
            Assert.Equal("Deploy-Copy", copy.Utf());
            Assert.Equal("Deploy", copy.Utf());
            s.Call(34, Req().Utf("Deploy-Copy").Utf("Deploy"));
            Assert.NotEqual(0, Error(s, 4, Req().Utf("Deploy-Copy")));
        }

        [Fact]
        public void L15_PreparationAndParameterFiles()
        {
            LibAPISession s = _host.Open();
            // Command 5 posts a Windows preparation for the second computer with one network entry
            // whose addresses are string lists. A Strings call without arguments writes a list
            // with no items.
            LibAPIRequest windows = Req().Utf("Deploy-Win10").Bool(true).Bool(false).Utf("DPMSERVER").Utf(Uuid2).Utf(Mac2).Int(0)
                .Utf("user").Utf("pc-office-02").Utf("").Utf("admin-pw").Int(1)
                .Utf(Mac2).Strings("192.168.0.12").Strings().Strings("255.255.255.0").Strings("192.168.0.1").Strings("192.168.0.2").Strings()
                .Int(0).Strings().Strings().Strings().Bool(false)
                .Utf("WORKGROUP").Utf("").Utf("").Utf("").Strings("ipconfig");
            s.Call(5, windows);
            // Command 6 is posted for the third computer, with a root password, one network entry,
            // a time zone and a command list.
            LibAPIRequest linux = Req().Utf("Deploy-Win10").Bool(true).Bool(false).Utf("DPMSERVER").Utf(Uuid3).Utf(Mac3).Utf("").Utf("root-pw").Int(1)
                .Utf(Mac3).Strings("192.168.10.21").Strings().Strings("255.255.255.0").Strings("192.168.10.1").Utf("").Int(0).Strings().Strings().Strings()
                .Utf("").Utf("192.168.10.2").Utf("").Utf("").Utf("Asia/Tokyo").Strings("hostname");
            s.Call(6, linux);
            // Command 7 carries eleven strings for a host named esx01, ending with the second
            // computer's MAC.
            s.Call(7, Req().Utf("Deploy-Win10").Utf("esx01").Utf("Asia/Tokyo").Utf("pw").Utf("192.168.0.60").Utf("192.168.0.2")
                .Utf("255.255.255.0").Utf("192.168.0.1").Utf("192.168.0.3").Utf("/boot").Utf(Mac2));
            // Command 39 sends a three-byte body written by Bytes; the test checks only that the
            // call is accepted.
            s.Call(39, Req().Utf(Mac2).Int(0).Utf(Uuid2).Utf("admin-pw").Bytes(new byte[] { 1, 2, 3 }));
        }

        [Fact]
        public void L16_LicencesAreRefusedInTheTrialEdition()
        {
            LibAPISession s = _host.Open();
            // All three licence commands answer 7923, both with a key and without one.
            Assert.Equal(7923, Error(s, 37, Req().Utf("ABC-12345678-12345678")));
            Assert.Equal(7923, Error(s, 38, Req().Utf("ABC-12345678-12345678")));
            Assert.Equal(7923, Error(s, 40));
        }

        [Fact]
        public void L17_RemoteFolderAndFileOperation()
        {
            LibAPISession s = _host.Open();
            // Command 41 lists C:\ on the first computer; the reply starts with a positive integer
            // and a non-empty string.
            LibAPIReply folder = s.Call(41, Req().Utf(Uuid1).Utf(Mac1).Utf("C:\\").Int(0));
            Assert.True(folder.Int() > 0);
            Assert.NotEmpty(folder.Utf());
            // With the delete flag the handler stores the bytes under the site's upload/ first and
            // sends the stored copy's path on.
            LibAPIRequest copy = Req().Utf(Uuid1).Utf(Mac1).Utf("C:\\work\\setup2.cmd").Utf("C:\\temp").Int(0)
                .Bool(false).Bool(true).Bool(false).Bool(true).Bool(true).Int(1).Bool(false).Utf("").Bool(false).Utf("").Utf("").Int(0).Int(0)
                .Bytes(new byte[] { 0x65, 0x63, 0x68, 0x6f });
            // The integer returned is the callback number, which the server also writes as the
            // CallBack attribute of its Log entry.
            int callBack = s.Call(42, copy).Int();
            Assert.True(callBack > 0);
            XElement log = _host.Store().Descendants("Log").Single(e => (string)e.Attribute("CallBack") == callBack.ToString());
            // The command line ends with the uploaded copy's path, which keeps the source's file
            // name setup2.cmd, followed by the destination folder.
            Assert.EndsWith("/upload/setup2.cmd C:\\temp", (string)log.Attribute("CmdLine"));
        }

        [Fact]
        public void L18_ImageNamesAndImageCreation()
        {
            LibAPISession s = _host.Open();
            // Command 45 registers the package PKG-LIBAPI, command 46 the OS image rhel9, and
            // command 47 the parameters rhel9-param.
            s.Call(45, Req().Utf("PKG-LIBAPI").Int(3).Int(1).Utf("").Utf("1").Utf("0").Utf("package").Utf("2024/01/01").Strings("C:\\pkg")
                .Utf("setup.exe").Utf("/S").Bool(false).Bool(false).Int(1).Utf("C:\\pkg\\a.dll").Utf("1.0").Int(2).Int(0));
            s.Call(46, Req().Utf("rhel9").Int(2).Utf("/images/initrd").Utf("/iso/rhel9.iso"));
            LibAPIRequest parameters = Req().Utf("rhel9-param").Utf("127.0.0.1").Int(2).Bool(false).Utf("us").Utf("Asia/Tokyo").Utf("sda").Utf("127.0.0.1")
                .Utf("/boot").Bool(true).Utf("").Int(0).Utf("").Bool(true).Int(0).Bool(true).Bool(true).Int(0)
                .Utf("host").Int(0).Utf("").Utf("").Utf("").Utf("")
                .Bool(true).Bool(true).Utf("").Utf("").Utf("").Utf("").Utf("").Utf("").Utf("").Utf("").Utf("")
                .Bool(false).Utf("").Utf("").Bool(false).Int(0).Bool(false).Strings("@base").Bool(false).Utf("/bin/sh").Strings();
            s.Call(47, parameters);
            // Sends command 44 with a kind and 1, then reads the count. For each entry it keeps
            // the first string and skips the second string and the integer.
            System.Func<int, List<string>> names = kind =>
            {
                LibAPIReply r = s.Call(44, Req().Int(kind).Int(1));
                return Enumerable.Range(0, r.Int()).Select(i => { string n = r.Utf(); r.Utf(); r.Int(); return n; }).ToList();
            };
            // Each image once: OS images, and packages of every OS.
            Assert.Equal(new List<string> { "rhel7", "rhel9" }, names(4));
            Assert.Equal(new List<string> { "7-Zip", "KB5005565", "PKG-LIBAPI" }, names(1));
        }

        [Theory]
        [InlineData(10, 1)]
        [InlineData(27, 7901)]
        public void ACommandWithoutAStartedSession(int command, int code)
        {
            // A known command in a new session is a session timeout (1); an unknown number (27,
            // image data, has no command class) is refused before the session check (7901).
            Assert.Equal(code, Error(new LibAPISession(_host.Url), command));
        }

        [Theory]
        [InlineData(new byte[] { 0, 0 })]
        [InlineData(new byte[] { 0, 0, 0, 13, 0, 9, 0x61 })]
        public void AShortRequestAnswers7902(byte[] body)
        {
            // A command number cut short, and command 13 whose password string is cut short.
            LibAPIReply r = _host.Open().Post(body);
            // Post sends the raw body as it stands; a malformed request still gets a reply whose
            // first integer is the error code, rather than a thrown exception.
            Assert.Equal(7902, r.Int());
        }
    }
}
