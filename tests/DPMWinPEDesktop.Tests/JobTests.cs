/*
 * Runs the desktop program end to end through its start script, once per job row. It then checks
 * the result file, the peers' and tools' logs, the files the job leaves in the run folder and the
 * zipped logs it uploads. A second test runs DPMUtils.RunExe against a shell script that floods
 * standard error, to show the status text is still read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DPMWinPEDesktop.Utils;
using Xunit;

namespace DPMWinPEDesktop.Tests
{
    // The program under Xvfb (run-winpe.sh) against its stand-ins, one run per job.
    public class JobTests
    {
        /// <summary>
        /// Each row gives the job, its expected end, the suffix of the uploaded zip's name, and
        /// bar-separated texts expected in peers.log and tools.log. It also lists the files
        /// expected in the run folder, where {MAC} stands for the MAC the program reports.
        /// </summary>
        [Theory]
        [InlineData("probe", "reboot", "_P", "SENT BOOTNIC_ACK type=1", "cmd wpeutil reboot", "server/upload/diskprobe/{MAC}.probe")]
        [InlineData("backup", "reboot", "_B", "model=Stand-in PC 100 serial=SN-0001|BKRDYENQ last=4|PROGRESS 100|DTDONE op=16 last=33 count=2",
            "cmd net use * /del /y|cmd wpeutil reboot", "server/dpmshare/pc01_disk1.wim|server/dpmshare/pc01_disk2.wim")]
        [InlineData("restore", "reboot", "_R", "RESTORERDYENQ last=4|DTDONE op=34 last=33 count=2",
            "DismWrapper start restore|cmd wpeutil reboot", "disks/disk1/etc/restored.txt|disks/disk2/etc/restored.txt")]
        [InlineData("error", "dialog", "_B_Error", "SENT ERROR", "Winftc U", "")]
        [InlineData("cancel", "reboot", "_B", "SENT ABORT", "DismWrapper stop|cmd wpeutil reboot", "")]
        public void JobRunsToItsEnd(string job, string end, string zipSuffix, string peersGot, string toolsGot, string files)
        {
            // Walks up from the test binaries to the folder that contains
            // DPMWinPEDesktop/run-winpe.sh, which the script path is relative to.
            string bin = AppDomain.CurrentDomain.BaseDirectory, root = bin;
            while (!File.Exists(Path.Combine(root, "DPMWinPEDesktop/run-winpe.sh"))) root = Path.GetDirectoryName(root);
            // A unique run folder per row keeps rows from reading each other's output. It is
            // deleted only after every assertion has passed.
            string run = Path.Combine(Path.GetTempPath(), "winpe-test-" + job + "-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("bash", "DPMWinPEDesktop/run-winpe.sh " + job + " " + run)
                { WorkingDirectory = root, UseShellExecute = false };
            // The build configuration is the name of the folder above the test binaries.
            start.EnvironmentVariables["CONFIGURATION"] = new DirectoryInfo(bin).Parent.Name;
            start.EnvironmentVariables["WINPE_BOOTNIC_PORT"] = "36502";
            start.EnvironmentVariables["WINPE_BKRES_PORT"] = "36501";
            // Waits up to five minutes for the script to end.
            using (var script = Process.Start(start)) Assert.True(script.WaitForExit(300000));

            Func<string, string> read = f => File.ReadAllText(Path.Combine(run, f));
            string peers = read("peers.log"), tools = read("tools.log");
            // The MAC from the BOOTNIC op=3 message, used to name the probe file and the zip.
            string mac = Regex.Match(peers, "BOOTNIC op=3 mac=(\\S+)").Groups[1].Value;
            Assert.Equal(end, read("result").Trim());
            foreach (var s in peersGot.Split('|')) Assert.Contains(s, peers);
            foreach (var s in toolsGot.Split('|')) Assert.Contains(s, tools);
            // RemoveEmptyEntries lets rows with no expected files pass an empty string.
            foreach (var f in files.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                Assert.True(File.Exists(Path.Combine(run, f.Replace("{MAC}", mac))), f);
            // The logs the upload list names, zipped and uploaded to the server.
            string zip = Path.Combine(run, "server/upload/winpedpmupload", mac.Replace("-", "") + zipSuffix + ".zip");
            // The zip is named with the MAC without dashes plus the job's suffix, and must hold
            // exactly these three logs.
            using (var archive = ZipFile.OpenRead(zip))
                Assert.Equal(new[] { "DPMWinPEDesktop.log", "network.log", "setupact.log" }, archive.Entries.Select(e => e.Name).OrderBy(n => n));
            // For the error job, the program's own log must also contain this text.
            if (job == "error") Assert.Contains("容量不足", read("app/DPMWinPEDesktop.log"));
            Directory.Delete(run, true);
        }

        // The backup's status step: a DismWrapper that writes more error text than a pipe holds.
        [Fact]
        public void StatusOfAToolWritingMuchErrorTextIsRead()
        {
            string dir = Path.Combine(Path.GetTempPath(), "winpe-test-tool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tool = Path.Combine(dir, "DismWrapper.exe"), pid = Path.Combine(dir, "pid");
            // The script records its pid, writes 5000 lines to standard error and then prints the
            // status lines on standard output.
            File.WriteAllText(tool, "#!/bin/sh\necho $$ > " + pid + "\ni=0\nwhile [ $i -lt 5000 ]; do echo \"DISM log line $i of the capture\" >&2; i=$((i + 1)); done\n"
                + "printf 'process: 40.0%%\\nerror: \\ncode: 0\\n'\n");
            Process.Start("chmod", "+x " + tool).WaitForExit();
            string status = null;
            // RunExe runs on its own thread so the test can stop waiting. A child whose standard
            // error is not drained blocks on write and never exits.
            var statusRun = new Thread(() => DPMUtils.RunExe(tool, "status", ref status)) { IsBackground = true };
            statusRun.Start();
            bool ended = statusRun.Join(30000);
            // On timeout, the script is killed by its recorded pid so the second Join returns and
            // the folder can be removed.
            if (!ended) Process.GetProcessById(int.Parse(File.ReadAllText(pid).Trim())).Kill();
            statusRun.Join();
            Directory.Delete(dir, true);
            Assert.True(ended);
            // The status line comes from standard output, after all the error text.
            Assert.Contains("process: 40.0%", status);
        }
    }
}
