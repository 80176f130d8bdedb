// Web console start and log-on through HTTP, as a browser runs them. The shipped manifest is the
// trial edition and the management-server stand-in answers the trial check as expired, so log-on
// with the builtin account is refused (7908); the jobs behind log-on are tested behind the check
// (MainFrameTests), and here only as the console answers a caller without log-on.
using System;
using System.Net.Http;
using System.Text;
using Xunit;

public class StartAndLogOnTests : IClassFixture<WebConsoleFixture>
{
    private const string LogInPage = "Login.aspx";
    private const string LoginAction = "Common/MainPage/Action/LoginAction.aspx";

    private readonly WebConsoleFixture web;

    public StartAndLogOnTests(WebConsoleFixture web)
    {
        this.web = web;
    }

    // The application starts (Global), the log-in page opens with the resources its script
    // reads, and the main page sends a browser without log-on to the log-in page.
    [Fact]
    public void LogInPageOpensAndMainPageWantsLogOn()
    {
        Browser browser = web.NewBrowser();
        Reply login = browser.Get(LogInPage);
        Assert.Equal(200, login.Status);
        Assert.Contains("\"Button_Login\":\"Login\"", login.Body);
        Assert.Contains("action=\"/" + LoginAction + "\"", login.Body);

        Reply main = browser.Get("Default.aspx");
        Assert.Equal(302, main.Status);
        Assert.Equal("/Login.aspx?ReturnUrl=%2fDefault.aspx", main.Location);
    }

    // The builtin account reaches the trial check, which refuses it; a wrong password is
    // refused before it. Either way no forms ticket is given and the main page stays closed.
    [Theory]
    [InlineData("admin", "7908")]
    [InlineData("wrong", "7878")]
    public void LogOnIsRefused(string password, string errorCode)
    {
        Browser browser = web.NewBrowser();
        browser.Get(LogInPage);
        Reply reply = browser.Post(LoginAction, "action=login&username=admin&password=" + password, LogInPage);
        Assert.Equal(500, reply.Status);
        Assert.Equal(errorCode, reply.ErrorCode);
        Assert.Null(browser.Cookie(".DPMCONSOLEAUTH"));
        Assert.Equal(302, browser.Get("Default.aspx").Status);
    }

    // Taking over a session follows a log-on that found the user logged on elsewhere; after
    // the refused log-on the session holds no user, so listing the logged-on users is refused.
    [Fact]
    public void TakeOverAfterRefusedLogOnIsRefused()
    {
        Browser browser = web.NewBrowser();
        browser.Get(LogInPage);
        Assert.Equal("7908", browser.Post(LoginAction, "action=login&username=admin&password=admin", LogInPage).ErrorCode);
        Reply reply = browser.Post(LoginAction, "action=loginagain&username=admin&password=admin", LogInPage);
        Assert.Equal(500, reply.Status);
        Assert.Equal("7907", reply.ErrorCode);
    }

    // Log-out (from a browser form) ends the session and answers the log-in page's URL.
    [Fact]
    public void LogOutAnswersTheLogInUrl()
    {
        Browser browser = web.NewBrowser();
        browser.Get(LogInPage);
        Reply reply = browser.Post(LoginAction, "action=logout");
        Assert.Equal(500, reply.Status);
        Assert.Equal("/Login.aspx", reply["loginUrl"]);
    }

    // The log-in page sends the browser's time-zone offset; an offset that is no number is
    // reported as an error of that action.
    [Theory]
    [InlineData("-540", 200, "")]
    [InlineData("x", 500, "Common_Login_Action_inittimezone")]
    public void TimeZoneOffsetFromLogInPage(string offset, int status, string body)
    {
        Browser browser = web.NewBrowser();
        browser.Get(LogInPage);
        Reply reply = browser.Post(LoginAction, "action=inittimezone&offsetvalue=" + offset, LogInPage);
        Assert.Equal(status, reply.Status);
        Assert.Contains(body, reply.Body);
    }

    // The jobs behind log-on (tested behind the check in MainFrameTests) share this error
    // path: an Ajax call from a console page without a forms ticket logs the session out and gets
    // the log-in URL.
    [Fact]
    public void ActionWithoutLogOnAnswersTheLogInUrl()
    {
        Browser browser = web.NewBrowser();
        browser.Get(LogInPage);
        Reply reply = browser.Post("Common/MainPage/Action/TopAction.aspx", "PerspectiveName=Monitor", "Default.aspx");
        Assert.Equal(500, reply.Status);
        Assert.Equal("/Login.aspx", reply["loginUrl"]);
    }

    // A forms ticket the console cannot read (a cookie value that is no ticket) counts as no
    // ticket: the Ajax call logs the session out and gets the log-in URL.
    [Fact]
    public void ActionWithUnreadableTicketAnswersTheLogInUrl()
    {
        using (HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false }))
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, web.BaseUrl + "Common/MainPage/Action/TopAction.aspx");
            request.Content = new StringContent("PerspectiveName=Monitor", Encoding.UTF8, "application/x-www-form-urlencoded");
            request.Headers.Add("X-Prototype-Version", "1.6.0.3");
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            request.Headers.Referrer = new Uri(web.BaseUrl + "Default.aspx");
            request.Headers.Add("Cookie", ".DPMCONSOLEAUTH=stale");
            using (HttpResponseMessage response = client.SendAsync(request).Result)
            {
                Reply reply = new Reply { Status = (int)response.StatusCode, Body = response.Content.ReadAsStringAsync().Result };
                Assert.Equal(500, reply.Status);
                Assert.Equal("/Login.aspx", reply["loginUrl"]);
            }
        }
    }

    // An Ajax call made from the log-in page is let through the ticket check; the page's
    // authorization then sends it to the log-in page instead.
    [Fact]
    public void AjaxFromLogInPageIsSentToLogIn()
    {
        Browser browser = web.NewBrowser();
        browser.Get(LogInPage);
        Reply reply = browser.Post("Common/MainPage/Action/TopAction.aspx", "PerspectiveName=Monitor", LogInPage);
        Assert.Equal(302, reply.Status);
        Assert.StartsWith("/Login.aspx?ReturnUrl=", reply.Location);
    }
}
