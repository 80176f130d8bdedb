using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using Caltetix.Dpm;

namespace CaltetixDpm.Tests
{
    /// <summary>
    /// Starts the management-server stand-in (stubs/DpmServer) on a free loopback port and configures
    /// DpmAPIManager the way the web console's Global does, with files in a temporary folder: the
    /// log4net configuration, the manager settings pointing at the stand-in, a user DB holding the
    /// builtin account, and the product manifest.
    /// </summary>
    public sealed class DpmServerFixture : IDisposable
    {
        /// <summary>The product manifest as it ships: the trial edition.</summary>
        private const string TrialManifest = "Implementation-Title: Web Console\nVersion-Name: Trial\nProduct-Type: ENTERPRISE_TRIAL\n";

        private readonly Process _server;

        public string Dir { get; private set; }

        public DpmServerFixture()
        {
            Dir = Path.Combine(Path.GetTempPath(), "dpm002-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            int port = FreePort();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string bin = Path.Combine(root, "stubs", "DpmServer", "bin", "Debug", "net48");
            _server = Process.Start(new ProcessStartInfo("mono",
                string.Format("\"{0}\" --port {1} --data \"{2}\"", Path.Combine(bin, "DpmServer.exe"), port, Path.Combine(bin, "dpmserver.xml")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            _server.OutputDataReceived += (s, e) => { };
            _server.BeginOutputReadLine();
            WaitForPort(port);

            File.WriteAllText(Path.Combine(Dir, "log4net.config"),
                "<log4net><root><level value=\"OFF\" /></root></log4net>");
            File.WriteAllText(Path.Combine(Dir, "manager.xml"),
                "<Configuration><ManagerInfo><ID>00000001</ID><DpmType>WinLinux</DpmType><DpmOSType>Windows</DpmOSType>"
                + "<Name>DeploymentManager(Windows/Linux)</Name><IP>127.0.0.1</IP><Port>" + port + "</Port>"
                + "<Password></Password><TimeOut>20</TimeOut></ManagerInfo>"
                + "<EnvironmentInfo><Update>true</Update><UpdateInterval>900</UpdateInterval></EnvironmentInfo></Configuration>");
            string userDb = Path.Combine(Dir, "users.xml");
            File.WriteAllText(userDb,
                "<UserDb>"
                + "<Account><ID>1</ID><UserName>admin</UserName><Password>admin</Password><Authority>Administrator</Authority>"
                + "<Description>builtin</Description><IsBuiltinUser>true</IsBuiltinUser><IsLdap>false</IsLdap></Account>"
                + "</UserDb>");
            File.WriteAllText(Path.Combine(Dir, "manifest.mf"), TrialManifest);

            DpmAPIManager.Configure(new DpmRepository
            {
                LogFilePath = Path.Combine(Dir, "log4net.config"),
                ManagerDbFilePath = Path.Combine(Dir, "manager.xml"),
                UserDbFilePath = userDb,
                ManifestFilePath = Path.Combine(Dir, "manifest.mf")
            });
        }

        /// <summary>
        /// The API of one browser session. DpmWebService maps its polling log through
        /// HttpContext.Current when it is created, so a request context is set as in a page.
        /// </summary>
        public IDpmAPI Api(string sessionId)
        {
            // The application the request belongs to (else System.Web's configuration, which
            // XmlSerializer reads while a request context is set, finds no application).
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Dir);
            HttpContext.Current = new HttpContext(
                new HttpRequest("Default.aspx", "http://127.0.0.1/Default.aspx", ""), new HttpResponse(TextWriter.Null));
            return DpmAPIManager.GetAPI(sessionId);
        }

        public void Dispose()
        {
            DpmAPIManager.CloseAllAPI();
            if (!_server.HasExited)
            {
                _server.Kill();
            }
            Directory.Delete(Dir, true);
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("DpmServer stand-in did not start");
        }
    }
}
