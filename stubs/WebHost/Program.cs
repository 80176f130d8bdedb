/*
 * Stands in for xsp4, the Mono web server, whose start-up program does not start on Mono 6.8
 * (its XSPWebSource needs TLS types that Mono.Security no longer has). It serves one ASP.NET
 * application folder the way xsp4 does: the folder becomes an ASP.NET application in its own
 * AppDomain (web.config, Global.asax, bin/, sessions, handlers, pages, static files all through
 * System.Web's own pipeline), and each HTTP request from an HttpListener on 127.0.0.1 is handed
 * to HttpRuntime as a worker request. Requests and replies are buffered whole.
 * Usage: mono WebHost.exe --root DIR [--port 8080] [--address 127.0.0.1]
 * The program copies itself into DIR/bin, where the application's AppDomain loads it from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>An HTTP request as it crosses into the application's AppDomain.</summary>
    [Serializable]
    public class Request
    {
        public string Verb, Path, Query, Protocol, RemoteAddress, LocalAddress;
        public int RemotePort, LocalPort;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>The reply that comes back from it.</summary>
    [Serializable]
    public class Response
    {
        public int Status = 200;
        public string StatusText = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    public static class Program
    {
        static int Main(string[] args)
        {
            string root = null, address = "127.0.0.1";
            int port = 8080;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--root": root = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--address": address = args[++i]; break;
                    // --nonstop is accepted and ignored, since this host never waits for a key
                    // press; xsp4 without --nonstop stops when Enter is pressed.
                    case "--nonstop": break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            // --root is required here, whereas xsp4 serves the current directory when it is not
            // given.
            if (root == null)
            {
                Console.Error.WriteLine("usage: WebHost.exe --root DIR [--port N] [--address 127.0.0.1]");
                return 2;
            }
            root = Path.GetFullPath(root);

            // The application's AppDomain resolves this assembly from its bin folder.
            string self = typeof(Program).Assembly.Location;
            string copy = Path.Combine(root, "bin", Path.GetFileName(self));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) != File.GetLastWriteTimeUtc(self))
            {
                File.Copy(self, copy, true);
                File.SetLastWriteTimeUtc(copy, File.GetLastWriteTimeUtc(self));
            }

            Root = root;
            host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            Console.WriteLine("WebHost listening on {0}:{1}, root {2}", address, port, root);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static string Root;
        static AppHost host;
        static readonly object hostLock = new object();

        /// <summary>
        /// Runs a request in the application. ASP.NET unloads the application's AppDomain when
        /// web.config or bin/ changes, or on idle; a new one is then made, as xsp4 does.
        /// </summary>
        static Response Process(Request req)
        {
            AppHost current = host;
            try
            {
                return current.Process(req);
            }
            catch (AppDomainUnloadedException)
            {
                lock (hostLock)
                {
                    if (host == current)
                    {
                        host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", Root);
                    }
                }
                return host.Process(req);
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            try
            {
                HttpListenerRequest hr = ctx.Request;
                Request req = new Request
                {
                    Verb = hr.HttpMethod,
                    Path = hr.Url.AbsolutePath,
                    Query = hr.Url.Query.TrimStart('?'),
                    Protocol = "HTTP/" + hr.ProtocolVersion,
                    RemoteAddress = hr.RemoteEndPoint.Address.ToString(),
                    RemotePort = hr.RemoteEndPoint.Port,
                    LocalAddress = hr.LocalEndPoint.Address.ToString(),
                    LocalPort = hr.LocalEndPoint.Port,
                };
                foreach (string name in hr.Headers.AllKeys)
                {
                    req.Headers.Add(new[] { name, hr.Headers[name] });
                }
                using (MemoryStream body = new MemoryStream())
                {
                    hr.InputStream.CopyTo(body);
                    req.Body = body.ToArray();
                }

                Response res = Process(req);
                HttpListenerResponse r = ctx.Response;
                r.StatusCode = res.Status;
                r.StatusDescription = res.StatusText;
                foreach (string[] h in res.Headers)
                {
                    switch (h[0].ToLowerInvariant())
                    {
                        case "content-length": case "transfer-encoding": case "connection": case "keep-alive": case "server": case "date":
                            break;
                        case "content-type":
                            r.ContentType = h[1];
                            break;
                        default:
                            r.Headers.Add(h[0], h[1]); // Add, not AddHeader: several Set-Cookie lines must all reach the client
                            break;
                    }
                }
                r.ContentLength64 = res.Body.Length;
                r.OutputStream.Write(res.Body, 0, res.Body.Length);
                r.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { }
            }
        }
    }

    /// <summary>Lives in the application's AppDomain and runs each request through HttpRuntime.</summary>
    public class AppHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Response Process(Request req)
        {
            WorkerRequest wr = new WorkerRequest(req);
            HttpRuntime.ProcessRequest(wr);
            wr.Done.WaitOne();
            return wr.Result;
        }
    }

    /// <summary>One request for HttpRuntime: the buffered request in, the reply collected.</summary>
    class WorkerRequest : SimpleWorkerRequest
    {
        readonly Request req;
        readonly MemoryStream body = new MemoryStream();
        internal readonly Response Result = new Response();
        internal readonly ManualResetEvent Done = new ManualResetEvent(false);

        internal WorkerRequest(Request req) : base(req.Path.TrimStart('/'), req.Query, TextWriter.Null)
        {
            this.req = req;
        }

        string Header(string name)
        {
            foreach (string[] h in req.Headers)
            {
                if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase)) return h[1];
            }
            return name == "Content-Length" ? req.Body.Length.ToString() : null;
        }

        public override string GetUriPath() { return req.Path; }
        public override string GetFilePath() { return req.Path; }
        public override string GetFilePathTranslated() { return MapPath(req.Path); }
        public override string GetPathInfo() { return string.Empty; }
        public override string GetQueryString() { return req.Query; }
        public override byte[] GetQueryStringRawBytes() { return Encoding.UTF8.GetBytes(req.Query); }
        public override string GetRawUrl() { return req.Query.Length == 0 ? req.Path : req.Path + "?" + req.Query; }
        public override string GetHttpVerbName() { return req.Verb; }
        public override string GetHttpVersion() { return req.Protocol; }
        public override string GetRemoteAddress() { return req.RemoteAddress; }
        public override int GetRemotePort() { return req.RemotePort; }
        public override string GetLocalAddress() { return req.LocalAddress; }
        public override int GetLocalPort() { return req.LocalPort; }
        public override string GetServerName() { return req.LocalAddress; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }

        public override string MapPath(string virtualPath)
        {
            string app = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            // "~/x" reaches here as "//x" for the root application.
            string rel = virtualPath.StartsWith(app + "/", StringComparison.OrdinalIgnoreCase) ? virtualPath.Substring(app.Length + 1) : virtualPath;
            return Path.Combine(HttpRuntime.AppDomainAppPath, rel.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> unknown = new List<string[]>();
            foreach (string[] h in req.Headers)
            {
                if (GetKnownRequestHeaderIndex(h[0]) < 0) unknown.Add(h);
            }
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return req.Body; }
        public override int GetPreloadedEntityBodyLength() { return req.Body.Length; }
        public override int GetTotalEntityBodyLength() { return req.Body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Result.Status = statusCode;
            Result.StatusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Result.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Result.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }

        public override void SendResponseFromMemory(IntPtr data, int length)
        {
            byte[] buffer = new byte[length];
            Marshal.Copy(data, buffer, 0, length);
            body.Write(buffer, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream f = File.OpenRead(filename)) Copy(f, offset, length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (FileStream f = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read)) Copy(f, offset, length);
        }

        void Copy(Stream f, long offset, long length)
        {
            f.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[65536];
            int n;
            while (length > 0 && (n = f.Read(buffer, 0, (int)Math.Min(buffer.Length, length))) > 0)
            {
                body.Write(buffer, 0, n);
                length -= n;
            }
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            Finish();
        }

        /// <summary>An error page (e.g. the application did not start) ends here, not in EndOfRequest.</summary>
        public override void CloseConnection()
        {
            Finish();
        }

        void Finish()
        {
            lock (body)
            {
                if (Result.Body == null) Result.Body = body.ToArray();
            }
            Done.Set();
        }
    }
}
