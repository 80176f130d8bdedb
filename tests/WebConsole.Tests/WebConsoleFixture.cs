using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

// Each test class starts its own site and stand-in under Mono; run one class at a time so that
// start-up and page compilation do not run out of time on a busy machine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The web console as a browser reaches it: a copy of WebConsoleDpm/web (built bin/ included)
/// in a temporary folder, its manager settings pointing at the management-server stand-in
/// (stubs/DpmServer) on a free loopback port, served by the ASP.NET host (stubs/WebHost, xsp4's
/// options) on another free loopback port. Shared by the tests of StartAndLogOnTests; each test
/// opens its own <see cref="Browser"/> (its own session).
/// </summary>
public sealed class WebConsoleFixture : IDisposable
{
    private readonly List<Process> processes = new List<Process>();

    /// <summary>Root of the served copy of the site.</summary>
    public string SiteDir { get; private set; }

    public string BaseUrl { get; private set; }

    /// <summary>The stand-in's store, written back after every change.</summary>
    public string StorePath { get; private set; }

    /// <summary>The stand-in's store as it stands now.</summary>
    public System.Xml.Linq.XDocument Store()
    {
        return System.Xml.Linq.XDocument.Load(StorePath);
    }

    public WebConsoleFixture()
    {
        try
        {
            StartUp();
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    private void StartUp()
    {
        string repo = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "DPM.sln")))
        {
            repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
        }
        string temp = Path.Combine(Path.GetTempPath(), "webconsole-" + Guid.NewGuid().ToString("N"));
        SiteDir = Path.Combine(temp, "web");
        Copy(Path.Combine(repo, "WebConsoleDpm", "web"), SiteDir);
        BehindTrialCheck(repo);

        int serverPort = FreePort();
        string managerDb = Path.Combine(SiteDir, "App_Data", "ManagerDb.xml");
        File.WriteAllText(managerDb, File.ReadAllText(managerDb).Replace("<Port>26500</Port>", "<Port>" + serverPort + "</Port>"));
        string server = Path.Combine(repo, "stubs", "DpmServer", "bin", "Debug", "net48");
        StorePath = Path.Combine(temp, "store.xml");
        File.Copy(Path.Combine(server, "dpmserver.xml"), StorePath);
        Start(Path.Combine(server, "DpmServer.exe"), "--port " + serverPort + " --data \"" + StorePath + "\" --save \"" + StorePath + "\"", null);

        // ASP.NET compiles the pages under $TMPDIR; it goes with the copy.
        string aspnetTemp = Path.Combine(temp, "aspnet");
        Directory.CreateDirectory(aspnetTemp);
        int port = FreePort();
        Start(Path.Combine(repo, "stubs", "WebHost", "bin", "Debug", "net48", "WebHost.exe"),
            "--address 127.0.0.1 --port " + port + " --root \"" + SiteDir + "\" --nonstop", aspnetTemp);
        BaseUrl = "http://127.0.0.1:" + port + "/";

        // The first request starts the application and compiles the log-in page.
        Assert.Equal(200, NewBrowser().Get("Login.aspx").Status);
    }

    public Browser NewBrowser()
    {
        return new Browser(BaseUrl);
    }

    /// <summary>
    /// A browser behind the trial check (which stays in force: log-on through LoginAction answers
    /// 7908): the test page runs the steps the log-in action runs once Auth.LogOn has passed, as
    /// <paramref name="user"/> (admin, or the fixture's "power" and "reader", password "pw"). Then
    /// the browser opens the main page, as after a log-on, which puts its views in the session.
    /// </summary>
    public Browser NewBrowserBehindCheck(string user = "admin")
    {
        Browser browser = NewBrowser();
        browser.Get(LogInPage);
        Reply reply = browser.Post(CheckPage, "username=" + user + "&password=" + (user == "admin" ? "admin" : "pw"));
        Assert.True(reply.Status == 200, reply.Body);
        Assert.Equal(200, browser.Get(Browser.MainPage).Status);
        return browser;
    }

    private const string LogInPage = "Login.aspx";

    private const string CheckPage = "BehindTrialCheck.aspx";

    /// <summary>
    /// Puts the test page into the copy, lets it be reached before log-on in the copy's web.config,
    /// and adds a power user and a read-only user to the copy's user store.
    /// </summary>
    private void BehindTrialCheck(string repo)
    {
        File.Copy(Path.Combine(repo, "tests", "WebConsole.Tests", "site", CheckPage), Path.Combine(SiteDir, CheckPage));
        string config = Path.Combine(SiteDir, "web.config");
        File.WriteAllText(config, File.ReadAllText(config).Replace("</configuration>",
            "<location path=\"" + CheckPage + "\"><system.web><authorization><allow users=\"*\" /></authorization></system.web></location></configuration>"));
        string userDb = Path.Combine(SiteDir, "App_Data", "UserDb.xml");
        string users = "";
        string[][] added = { new[] { "00000002", "power", "PowerUser" }, new[] { "00000003", "reader", "ReadOnly" } };
        foreach (string[] u in added)
        {
            users += "<Account><ID>" + u[0] + "</ID><UserName>" + u[1] + "</UserName><Password>pw</Password><Authority>" + u[2]
                + "</Authority><Description /><IsBuiltinUser>false</IsBuiltinUser><IsLdap>false</IsLdap></Account>";
        }
        File.WriteAllText(userDb, File.ReadAllText(userDb).Replace("</UserDb>", users + "</UserDb>"));
    }

    public void Dispose()
    {
        foreach (Process p in processes)
        {
            try
            {
                if (!p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
        if (SiteDir != null && Directory.Exists(Path.GetDirectoryName(SiteDir)))
        {
            Directory.Delete(Path.GetDirectoryName(SiteDir), true);
        }
    }

    /// <summary>Runs a program under Mono and waits until it prints that it listens.</summary>
    private void Start(string exe, string args, string tmpDir)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        if (tmpDir != null)
        {
            info.EnvironmentVariables["TMPDIR"] = tmpDir;
        }
        ManualResetEventSlim listening = new ManualResetEventSlim();
        Process p = Process.Start(info);
        processes.Add(p);
        p.OutputDataReceived += (s, e) =>
        {
            if (e.Data != null && e.Data.Contains(" listening on "))
            {
                listening.Set();
            }
        };
        p.ErrorDataReceived += (s, e) => { };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        if (!listening.Wait(TimeSpan.FromSeconds(60)))
        {
            throw new TimeoutException(Path.GetFileName(exe) + " did not start");
        }
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            if (Path.GetFileName(dir) != "Logs")
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }
    }

    private static int FreePort()
    {
        using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
        {
            socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            return ((IPEndPoint)socket.LocalEndPoint).Port;
        }
    }
}

/// <summary>
/// One browser: keeps its cookies (session, forms ticket), follows no redirect, and sends Ajax
/// requests as the console's script does (X-Prototype-Version header, the page as referrer).
/// </summary>
public sealed class Browser
{
    public const string MainPage = "Default.aspx";

    private readonly HttpClient client;
    private readonly string baseUrl;

    private readonly CookieContainer cookies;

    public Browser(string baseUrl)
    {
        this.baseUrl = baseUrl;
        cookies = new CookieContainer();
        client = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false });
        client.Timeout = TimeSpan.FromSeconds(180);
    }

    public Reply Get(string path)
    {
        return Send(new HttpRequestMessage(HttpMethod.Get, baseUrl + path));
    }

    /// <summary>A form post; <paramref name="fromPage"/> set makes it an Ajax call from that page.</summary>
    public Reply Post(string path, string form, string fromPage = null)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, baseUrl + path);
        request.Content = new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded");
        if (fromPage != null)
        {
            request.Headers.Add("X-Prototype-Version", "1.6.0.3");
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            request.Headers.Referrer = new Uri(baseUrl + fromPage);
        }
        return Send(request);
    }

    /// <summary>A multipart form post with one file (sent as <paramref name="fileField"/>), as the upload dialogs send it.</summary>
    public Reply Upload(string path, string form, string fileName, string content, string fileField = "file")
    {
        MultipartFormDataContent data = new MultipartFormDataContent();
        foreach (string[] field in form.Split('&').Select(f => f.Split('=')))
        {
            data.Add(new StringContent(field[1]), field[0]);
        }
        data.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(content)), fileField, fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, baseUrl + path) { Content = data });
    }

    /// <summary>
    /// The file a page's export gives: PrepareExportData, QueryIsExportReady polled (as the page's
    /// script polls while the data is prepared in the background), then the download action.
    /// </summary>
    public string Export(string page, string form, string download = "export")
    {
        Reply prepared = Post(page, "action=PrepareExportData&" + form, MainPage);
        Assert.True(prepared.Status == 200, prepared.Body);
        for (int i = 0; !true.Equals(Post(page, "action=QueryIsExportReady&" + form, MainPage)["dataisready"]); i++)
        {
            Assert.True(i < 60, page + " did not get its export ready");
            Thread.Sleep(500);
        }
        Reply file = Post(page, "action=" + download + "&" + form, MainPage);
        Assert.True(file.Status == 200, file.Body);
        return file.Body;
    }

    /// <summary>The cookie the browser holds under <paramref name="name"/>, or null.</summary>
    public string Cookie(string name)
    {
        Cookie c = cookies.GetCookies(new Uri(baseUrl))[name];
        return c == null || c.Value.Length == 0 ? null : c.Value;
    }

    private Reply Send(HttpRequestMessage request)
    {
        using (HttpResponseMessage response = client.SendAsync(request).Result)
        {
            return new Reply
            {
                Status = (int)response.StatusCode,
                Location = response.Headers.Location == null ? null : response.Headers.Location.OriginalString,
                Body = response.Content.ReadAsStringAsync().Result
            };
        }
    }
}

public sealed class Reply
{
    public int Status;
    public string Location;
    public string Body;

    /// <summary>The body read as JSON (objects become dictionaries, arrays object[]).</summary>
    public object Json()
    {
        return new JavaScriptSerializer().DeserializeObject(Body);
    }

    /// <summary>Value of <paramref name="key"/> in a JSON object body.</summary>
    public object this[string key]
    {
        get { return ((IDictionary<string, object>)Json())[key]; }
    }

    /// <summary>The error code of the console's error reply (a JSON array of error entries).</summary>
    public string ErrorCode
    {
        get { return (string)((IDictionary<string, object>)((object[])Json()).First())["ErrorCode"]; }
    }
}
