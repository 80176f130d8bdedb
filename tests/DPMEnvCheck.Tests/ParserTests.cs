/*
 * Feeds DPMEnvCheck.Program's parse methods netsh-style text, DHCP probe lines and ini files, then
 * reads back the static collections and fields they fill. Small reflection helpers reach members
 * of any visibility by name, so a renamed member shows up as a null reference when the test runs.
 * Xunit runs the tests of one class one after another. Each test sets or clears exactly the fields
 * its method writes before calling it, so no row sees the previous row's results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DPMEnvCheck.Tests
{
    // The parsers' rules, through the program's own (private) methods, called by reflection.
    // They keep their results in static fields, which each test resets first.
    public class ParserTests
    {
        /// <summary>
        /// The true argument makes a missing type or assembly throw when the class loads, instead
        /// of returning null.
        /// </summary>
        static readonly Type Program = Type.GetType("DPMEnvCheck.Program, DPMEnvCheck", true);
        /// <summary>
        /// Public and private static members together, since the tests reach both.
        /// </summary>
        const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static object Call(string method, params object[] args) { return Program.GetMethod(method, Static).Invoke(null, args); }
        static object Get(string field) { return Program.GetField(field, Static).GetValue(null); }
        static void Set(string field, object value) { Program.GetField(field, Static).SetValue(null, value); }
        /// <summary>
        /// Uses a public field of that name if the type declares one, otherwise a public property,
        /// because the result types mix the two.
        /// </summary>
        static object Member(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(name).GetValue(o);
        }

        /// <summary>
        /// Created once and passed to the parse methods as their log folder.
        /// </summary>
        static readonly string LogDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dpmenvcheck-tests-log")).FullName;

        /// <summary>
        /// CRLF between lines and after the last one, like netsh output.
        /// </summary>
        static string Netsh(params string[] lines) { return string.Join("\r\n", lines) + "\r\n"; }
        /// <summary>
        /// Pads each label to 38 characters so every value starts in the same column.
        /// </summary>
        static string Field(string label, string value) { return label.PadRight(38) + value; }

        [Fact]
        public void CurrentProfileTakesTypeStateAndPolicyOncePerProfile()
        {
            ((IList)Get("currentProfileList")).Clear();
            // The second Domain block repeats a profile already read. The expected result shows
            // only the first block of each profile type counts.
            string output = Netsh("Active code page: 65001", "",
                "Domain Profile Settings: ", "----", Field("State", "ON"), Field("Firewall Policy", "BlockInbound,AllowOutbound"),
                "Private Profile Settings: ", "----", Field("State", "OFF"), Field("Firewall Policy", "BlockInbound,AllowOutbound"),
                "Public Profile Settings: ", "----", Field("State", "ON"), Field("Firewall Policy", "BlockInboundAlways,AllowOutbound"),
                "Domain Profile Settings: ", "----", Field("State", "OFF"), Field("Firewall Policy", "AllowInbound,AllowOutbound"),
                "", "Ok.");

            Call("CheckCurrentprofile", output);

            // Each profile becomes type|state|off flag|block-always flag. Per the expected rows,
            // the off flag is set only for state OFF and the block-always flag only for policy
            // BlockInboundAlways.
            string[] got = ((IList)Get("currentProfileList")).Cast<object>().Select(p => string.Join("|",
                Member(p, "currentProfileType"), Member(p, "currentProfileState"), Member(p, "IsCurrentProfileStateOFF"),
                Member(p, "IsfirewallPolicySetBlockAlways"))).ToArray();
            Assert.Equal(new[] { "Domain|ON|False|False", "Private|OFF|True|False", "Public|ON|False|True" }, got);
        }

        // rules: blocks "Enabled/Protocol/Profiles" separated by ';' for the service checked under
        // the Domain profile, plus one block of another service that must not count.
        [Theory]
        [InlineData("Yes/TCP/Domain,Private,Public;Yes/UDP/Domain,Private,Public", true, true, true)]
        [InlineData("Yes/TCP/Domain;No/UDP/Domain", true, true, false)]
        [InlineData("Yes/TCP/Domain", false, true, false)]
        [InlineData("Yes/TCP/Private;Yes/UDP/Private,Public", false, false, false)]
        [InlineData("Yes/TCP/Domain;Yes/TCP/Domain;Yes/UDP/Domain", false, true, true)]
        public void ServiceRuleIsSetWithExactlyTwoTcpOrUdpRulesOfTheProfile(string rules, bool set, bool tcpOK, bool udpOK)
        {
            Type stateType = Program.Assembly.GetType("DPMEnvCheck.FireWallRuleState");
            // Seeded with an empty per-service dictionary for Domain, because the method stores
            // pxesvc.exe's state under the profile it is given.
            IDictionary perProfile = (IDictionary)Get("m_CurrentProfilesServiceRulesState");
            perProfile.Clear();
            perProfile.Add("Domain", Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(string), stateType)));
            // A Domain profile in state ON with both flags false.
            object profile = Activator.CreateInstance(Program.Assembly.GetType("DPMEnvCheck.CurrentProfile"),
                "Domain", "ON", false, false, "BlockInbound,AllowOutbound");

            List<string> lines = new List<string> { "Active code page: 65001" };
            // The first two blocks are disabled other.exe rules; the rest come from the row, for
            // pxesvc.exe. Row two, for example, gives other.exe/No/TCP/Domain,
            // other.exe/No/UDP/Domain, pxesvc.exe/Yes/TCP/Domain and pxesvc.exe/No/UDP/Domain.
            foreach (string rule in ("No/TCP/Domain;No/UDP/Domain;" + rules).Split(';').Select((r, i) => (i < 2 ? "other.exe/" : "pxesvc.exe/") + r))
            {
                // Fields in order: service, enabled, protocol, profiles.
                string[] f = rule.Split('/');
                lines.AddRange(new[] { "", Field("Rule Name:", "DeploymentManager(" + f[0] + ")"), "----",
                    Field("Enabled:", f[1]), Field("Direction:", "In"), Field("Profiles:", f[3]), Field("Grouping:", ""),
                    Field("LocalIP:", "Any"), Field("RemoteIP:", "Any"), Field("Protocol:", f[2]), Field("LocalPort:", "Any"),
                    Field("RemotePort:", "Any"), Field("Edge traversal:", "No"), Field("Action:", "Allow") });
            }
            lines.Add("Ok.");

            Call("CheckServiceFirewallRule", Netsh(lines.ToArray()), "pxesvc.exe", profile);

            object state = ((IDictionary)perProfile["Domain"])["pxesvc.exe"];
            // Per the rows, IsSetRule needs exactly two Domain blocks for the service, one TCP and
            // one UDP, enabled or not; a third block clears it. A protocol is OK with an enabled
            // block whose profiles include Domain, so Private-only rules leave all three false.
            Assert.Equal(new[] { set, tcpOK, udpOK },
                new[] { (bool)Member(state, "IsSetRule"), (bool)Member(state, "IsTcpRuleOK"), (bool)Member(state, "IsUdpRuleOK") });
        }

        [Fact]
        public void DhcpProbeLinesGiveTheServersAnsweringEachInterface()
        {
            // Maps interface name to its address and the servers that answered on it.
            IDictionary infos = (IDictionary)Get("m_DHCPInfos");
            infos.Clear();
            string output = Netsh(
                "RecvDHCPDataThread().Client(NIC0,127.0.0.1,68) <-- Serv(127.0.0.7,67)",   // no send line before it
                "SendDHCPData().Client(NIC1,127.0.0.1,68) --> Serv(255.255.255.255,67)",
                "RecvDHCPDataThread().Client(NIC1,127.0.0.1,68) <-- Serv(127.0.0.5,67)",
                "RecvDHCPDataThread().Client(NIC1,127.0.0.1,68) <-- Serv(127.0.0.5,67)",   // the same server again
                "RecvDHCPDataThread().Client(NIC1,127.0.0.1,68) <-- Serv(127.0.0.6,67)",
                "SendDHCPData().Client(NIC2,127.0.0.2,68) --> Serv(255.255.255.255,67)",
                "SendDHCPData().Client(NIC3,127.0.0.3) --> Serv(255.255.255.255,67)");      // two fields only

            Call("CheckMutilDHCP", output);

            // A receive line with no earlier send line for its interface adds nothing, so NIC0 is
            // absent. A send line with only two client fields is skipped, so NIC3 is absent.
            Assert.Equal(new[] { "NIC1", "NIC2" }, infos.Keys.Cast<string>().OrderBy(k => k));
            Assert.Equal("127.0.0.1", Member(infos["NIC1"], "strIpAddress"));
            // A server answering twice is listed once, in order of arrival.
            Assert.Equal(new[] { "127.0.0.5", "127.0.0.6" }, (List<string>)Member(infos["NIC1"], "lstDhcpServerList"));
            // An interface that sent but heard nothing keeps a null list, not an empty one.
            Assert.Null(Member(infos["NIC2"], "lstDhcpServerList"));
        }

        [Theory]
        [InlineData("[Setting]\nNetworkCommunicationCheck=Maybe\nRetryCount=-1\nRetryInterval=0\nSendTimeout=0\nConnectTimeout=x\nRetryCount=1=2\n",
            "all|2|0|3|3", "|", "")]
        [InlineData("[SETTING]\nnetworkcommunicationcheck = YES\nSendTimeout=7\n[TargetClientsByMAC]\n00-1A-2B-3C-4D-5E\n00:1a:2b:3c:4d:5f\n00/1a/2b/3c/4d/60\n" +
            "[TargetClientsByName]\nPC-A\nPC-A\npc-a\n[TargetClientsByIP]\n127.0.0.9\n127.0.0.256\n127.0.0\n",
            "yes|2|1|7|3", "00-1a-2b-3c-4d-5e,00/1a/2b/3c/4d/60|PC-A,pc-a", "127.0.0.9")]
        public void SettingIniValuesAndTargets(string ini, string settings, string macsAndNames, string ips)
        {
            // Known defaults show which ini values take. Row one: RetryInterval accepts 0, but
            // NetworkCommunicationCheck keeps its default for Maybe. RetryCount, SendTimeout and
            // ConnectTimeout keep theirs for -1, 0, x and a line with two equals signs. Row two:
            // section and key names match in any case, spaces around '=' are dropped and the check
            // value is lowercased.
            Set("m_CheckSetting", "all"); Set("m_RetryCount", 2); Set("m_RetryInterval", 1); Set("m_SendTimeout", 3); Set("m_ConnectTimeout", 3);
            // All five target lists are cleared, though only two are checked.
            foreach (string list in new[] { "m_TargetMACList", "m_TargetNameList", "m_TargetGroupNameList", "m_TargetIPList", "m_UnmanagedIPList" })
                ((IList)Get(list)).Clear();
            string path = AppDomain.CurrentDomain.BaseDirectory + "EnvCheckSetting.ini";   // as the program joins it
            // Written with CRLF line ends, then removed in finally so a throwing parse leaves no
            // file behind.
            File.WriteAllText(path, ini.Replace("\n", "\r\n"));
            try
            {
                Call("GetSettingInfoFromConfigINI", LogDir);
            }
            finally
            {
                File.Delete(path);
            }

            Assert.Equal(settings, string.Join("|", Get("m_CheckSetting"), Get("m_RetryCount"), Get("m_RetryInterval"), Get("m_SendTimeout"), Get("m_ConnectTimeout")));
            // Dash and slash MACs are kept and lowercased, while the colon form is dropped. Names
            // drop exact duplicates only, so PC-A appears once and pc-a stays.
            Assert.Equal(macsAndNames, string.Join(",", (List<string>)Get("m_TargetMACList")) + "|" + string.Join(",", (List<string>)Get("m_TargetNameList")));
            // Only well-formed IPv4 lines are kept: an octet over 255 or only three octets drops
            // the line.
            Assert.Equal(ips, string.Join(",", (List<string>)Get("m_UnmanagedIPList")));
        }

        [Fact]
        public void PortIniTakesOnlyPositiveNumbersOfTheExactKeys()
        {
            Set("m_RemoteSQLPort", 1433); Set("m_PostgrePort", 5432); Set("m_ShutdownRebootPort", 56020);
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dpmenvcheck-tests-portini")).FullName;
            // Only RemoteDBServer=1500 takes effect. The commented line is skipped, and spaces
            // around key and value are trimmed. The value 0 is refused, and the lowercase key does
            // not match. The non-numeric and blank values are ignored.
            File.WriteAllText(Path.Combine(dir, "port.ini"),
                "# PostgreSQL=1\r\nRemoteDBServer = 1500 \r\nPostgreSQL=0\r\nshutdownreboot=777\r\nShutdownReboot=abc\r\nShutdownReboot= \r\n");
            // Points the parser at the folder holding this port.ini.
            Set("m_PortiniDir", dir);

            Call("GetPortInfoFromPortINI", LogDir);

            Assert.Equal(new[] { 1500, 5432, 56020 }, new[] { (int)Get("m_RemoteSQLPort"), (int)Get("m_PostgrePort"), (int)Get("m_ShutdownRebootPort") });
        }
    }
}
