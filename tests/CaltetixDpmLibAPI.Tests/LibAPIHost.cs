/*
 * Runs the DpmServer and WebHost processes under mono for the test class and stops them
 * afterwards. The constructor walks up to DPM.sln to find the repository, then copies the output's
 * host folder and its non-test DLLs into a temporary web folder. It rewrites that folder's
 * ManagerDb.xml with the server's port, starts both processes and waits until each accepts
 * connections. Tests use Url or Open to reach the handler and Store to read the server's saved
 * state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using LibAPIClient;

namespace CaltetixDpmLibAPI.Tests
{
    /// <summary>
    /// The handler served as the web console serves it: the management-server stand-in
    /// (stubs/DpmServer) on a free loopback port, and a web application folder (host/: web.config,
    /// Global.asax, App_Data; bin/ with the handler and the core) served by stubs/WebHost, xsp4's
    /// stand-in, on another. Both run until the tests end; the folder is a temporary copy.
    /// </summary>
    public sealed class LibAPIHost : IDisposable
    {
        /// <summary>
        /// Holds every process started by Run, so that Dispose can kill each one.
        /// </summary>
        private readonly List<Process> _processes = new List<Process>();
        /// <summary>
        /// A GUID name keeps concurrent runs apart; the store file sits beside this folder rather
        /// than inside it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "libapi-" + Guid.NewGuid().ToString("N"));

        public string Url { get; private set; }

        /// <summary>The stand-in's store, written back after every change.</summary>
        public string StorePath { get; private set; }

        /// <summary>
        /// Loads the file again on each call, so the result reflects the server's latest save.
        /// </summary>
        public XDocument Store()
        {
            return XDocument.Load(StorePath);
        }

        public LibAPIHost()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            string repo = output;
            while (!File.Exists(Path.Combine(repo, "DPM.sln"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // The output folder is the build folder, so its parent's name is the configuration
            // (for example Debug), which is reused to find the stub builds.
            string config = new DirectoryInfo(output).Parent.Name;

            foreach (string file in Directory.GetFiles(Path.Combine(output, "host"), "*", SearchOption.AllDirectories))
            {
                // Keeps the layout relative to host: host/App_Data/ManagerDb.xml, for example,
                // becomes App_Data/ManagerDb.xml under _dir.
                string copy = _dir + file.Substring(Path.Combine(output, "host").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Directory.CreateDirectory(Path.Combine(_dir, "bin"));
            foreach (string dll in Directory.GetFiles(output, "*.dll"))
            {
                // The xunit assemblies and the test assembly stay out of bin; every other DLL goes
                // in.
                if (!Path.GetFileName(dll).StartsWith("xunit") && !dll.EndsWith(".Tests.dll")) File.Copy(dll, Path.Combine(_dir, "bin", Path.GetFileName(dll)));
            }

            int serverPort = FreePort();
            string managerDb = Path.Combine(_dir, "App_Data", "ManagerDb.xml");
            // Swaps the exact text <Port>26500</Port> for the chosen port, so the copied
            // configuration names this run's DpmServer; if that text is absent, the file is left
            // unchanged.
            File.WriteAllText(managerDb, File.ReadAllText(managerDb).Replace("<Port>26500</Port>", "<Port>" + serverPort + "</Port>"));
            string server = Path.Combine(repo, "stubs", "DpmServer", "bin", config, "net48");
            StorePath = _dir + ".store.xml";
            Run(Path.Combine(server, "DpmServer.exe"), "--port " + serverPort + " --data " + Path.Combine(server, "dpmserver.xml") + " --save " + StorePath, serverPort);

            int webPort = FreePort();
            Run(Path.Combine(repo, "stubs", "WebHost", "bin", config, "net48", "WebHost.exe"), "--root " + _dir + " --port " + webPort, webPort);
            Url = "http://127.0.0.1:" + webPort + "/LibAPI.ashx";
        }

        /// <summary>A session opened with an empty request, as a client starts.</summary>
        public LibAPISession Open()
        {
            LibAPISession session = new LibAPISession(Url);
            session.Start();
            return session;
        }

        private void Run(string exe, string args, int port)
        {
            // The path is quoted because it may contain spaces. Standard output is redirected and
            // drained by an empty handler, so the child never stalls on a full pipe.
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            _processes.Add(p);
            p.OutputDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            // Tries to connect every 100 ms; the 301st failed attempt, after about 30 seconds of
            // sleeping, throws.
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    if (i == 300) throw new TimeoutException(exe + " did not start");
                    Thread.Sleep(100);
                }
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped so that the child
            // process can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            foreach (Process p in _processes)
            {
                // Processes that have already exited are skipped, since Kill on them would throw.
                if (!p.HasExited) p.Kill();
            }
            Directory.Delete(_dir, true);
            // The store file lies outside _dir, so it is deleted on its own.
            File.Delete(StorePath);
        }
    }
}
