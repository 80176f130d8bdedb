using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace DPMEnvCheck.Tests
{
    // The two jobs as the program runs them: stubs/EnvCheck/run-envcheck.sh prepares the
    // stand-ins (PostgreSQL, ODBC, registry, netsh, DHCP probe, services, managed machine) and
    // runs `mono DPMEnvCheck.exe`. Both share PostgreSQL and the listener port, so they are in
    // one class and run one after the other.
    public class JobTests
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static string StartScript()
        {
            for (DirectoryInfo d = new DirectoryInfo(Bin); d != null; d = d.Parent)
            {
                string script = Path.Combine(d.FullName, "stubs", "EnvCheck", "run-envcheck.sh");
                if (File.Exists(script)) return script;
            }
            throw new FileNotFoundException("stubs/EnvCheck/run-envcheck.sh");
        }

        static ProcessStartInfo Start(string runDir, string file, string args)
        {
            string reports = Path.Combine(runDir, "EnvReport");
            if (Directory.Exists(reports)) Directory.Delete(reports, true);
            ProcessStartInfo psi = new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            psi.EnvironmentVariables["ENVCHECK_BIN"] = Bin;
            psi.EnvironmentVariables["ENVCHECK_RUN_DIR"] = runDir;
            return psi;
        }

        // Runs the child, handing each console line to onLine; kills it after two minutes.
        static string Run(ProcessStartInfo psi, Action<Process, string> onLine)
        {
            StringBuilder console = new StringBuilder();
            // A plain watchdog thread, not a System.Threading.Timer: under Mono, the timer's
            // scheduler thread can be aborted mid-sort when xunit unloads the test domain, and the
            // unload then never ends.
            using (Process p = Process.Start(psi))
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Thread watchdog = new Thread(() => { try { if (!done.WaitOne(120000)) p.Kill(); } catch (Exception) { } }) { IsBackground = true };
                watchdog.Start();
                string line;
                while ((line = p.StandardOutput.ReadLine()) != null)
                {
                    console.AppendLine(line);
                    onLine(p, line);
                }
                p.WaitForExit();
                done.Set();
                watchdog.Join();
                Assert.True(p.ExitCode == 0, "exit " + p.ExitCode + "\n" + console);
            }
            return console.ToString();
        }

        static string Report(string runDir, string file)
        {
            string folder = Directory.GetDirectories(Path.Combine(runDir, "EnvReport")).Single();
            return File.ReadAllText(Path.Combine(folder, file));
        }

        [Fact]
        public void FullCheckWritesEverySectionFromTheStandIns()
        {
            string runDir = Path.Combine(Path.GetTempPath(), "dpmenvcheck-tests-e1");
            string console = Run(Start(runDir, "bash", "\"" + StartScript() + "\""), (p, line) => { });
            string report = Report(runDir, "DPMEnvCheck.txt");
            string log = Report(runDir, Path.Combine("Log", "GetNetworkStatusWithClient.log"));

            Assert.Contains("The environment check has finished.", console);
            // DHCP duplication: two servers on Ethernet0, one on Ethernet1, none on Ethernet2.
            Assert.Contains("Ethernet0: 2 DHCP servers answered.", report);
            Assert.Contains("Ethernet1\t \t127.0.0.2\t   \t\t127.0.0.1", report);
            Assert.Contains("Ethernet2\t \t127.0.0.3\t   \t \t-", report);
            Assert.Contains("Several DHCP servers answered on one network.", report);
            // Scope.
            Assert.Contains("A scope with an IP address range is set.", report);
            Assert.Contains("Option 60 (PXEClient) is set.", report);
            // Firewall per profile and rule.
            Assert.Contains("    bkressvc.exe (Domain, UDP): disabled", report);
            Assert.Contains("apiserv.exe: rule not found.", report);
            Assert.Contains("Profile type: Private" + Environment.NewLine + "Profile state: OFF", report);
            Assert.Contains("This profile blocks all incoming connections (BlockInboundAlways).", report);
            // Services, database, clients.
            Assert.Contains("DeploymentManager Remote Update Service     : Stopped", report);
            Assert.Contains("Database access: OK", report);
            Assert.Matches(@"Computer name +: PC-001(\r?\n.*){5}\r?\nNetwork state +: OK", report);
            Assert.Matches(@"Computer name +: PC-002(\r?\n.*){5}\r?\nNetwork state +: NG", report);
            // PC-002 has no listener: its refused connect is logged as a failure, not a success.
            Assert.Contains("Connect to 127.0.0.2 retry: 0\nFailed to connect.", log);
            Assert.DoesNotContain("PC-004", report);
            Assert.Matches(@"IP address +: 127\.0\.0\.9\r?\nPing +: OK", report);
            Assert.EndsWith("--- End of report ---" + Environment.NewLine, report);
            // Mistakes in EnvCheckSetting.ini: an unknown key is logged, a colon MAC and a bad IP
            // are left out of the targets.
            Assert.Matches(@"Invalid setting in the EnvCheckSetting\.ini\nchecktimeout += 10\n", log);
            Assert.Contains("[TargetClientsByMAC]\n00-1a-2b-3c-4d-02\n[TargetClientsByName]", log);
            Assert.Contains("[TargetClientsByIP]\n127.0.0.9\nExcute SQL", log);
        }

        [Fact]
        public void CtrlCWritesTheFinishedSectionsAndTheCancelMessage()
        {
            // Ctrl+C is typed into a terminal: Mono raises Console.CancelKeyPress only when the
            // console is a terminal, so the start script runs under script(1)'s pseudo-terminal.
            // `exec` replaces script's $SHELL (dash where SHELL is unset), which would die of the
            // Ctrl+C itself.
            string runDir = Path.Combine(Path.GetTempPath(), "dpmenvcheck-tests-e2");
            bool sent = false;
            string console = Run(Start(runDir, "script", "-qfec \"exec bash '" + StartScript() + "'\" /dev/null"), (p, line) =>
            {
                if (!sent && line.Contains("Checking network communication"))
                {
                    p.StandardInput.Write('\x03');
                    p.StandardInput.Flush();
                    sent = true;
                }
            });
            string report = Report(runDir, "DPMEnvCheck.txt");

            Assert.Contains("The check was cancelled by Ctrl+C.", console);
            Assert.Contains("[DHCP servers on the network]", report);
            Assert.Contains("[DHCP server settings (scope)]", report);
            Assert.Contains("Profile type: Domain", report);
            Assert.Contains("DeploymentManager Remote Update Service     : Stopped", report);
            Assert.DoesNotContain("[Network communication with the managed machines]", report);
            Assert.DoesNotContain("End of report", report);
            Assert.EndsWith(Environment.NewLine + "The check was cancelled by Ctrl+C." + Environment.NewLine, report);
        }
    }
}
