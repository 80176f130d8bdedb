<%-- Test page (tests/WebConsole.Tests only; copied into the fixture's temporary copy of the site,
     never shipped). The trial check stays in force: log-on through LoginAction answers 7908. This
     page runs just the steps the log-in action runs once Auth.LogOn has passed, so the jobs behind
     log-on can be tested from behind the check. Post: username, password. --%>
<%@ Page Language="C#" EnableSessionState="true" %>
<%@ Import Namespace="Caltetix.Dpm" %>
<%@ Import Namespace="Caltetix.Dpm.Model" %>
<%@ Import Namespace="WebConsole.Dpm.Business" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        string user = Request["username"];
        IDpmAPI api = DpmAPIManager.GetAPI(Session.SessionID);
        IAccountInfo account = api.Auth.GetAccount(user);
        if (!Request["password"].Equals(account.Password))
        {
            throw new InternalOperationException(7878);
        }
        api.Auth.LogOnAgain(account, Request.UserHostAddress);
        LogOnManager.AccountType = account.Authority;
        LogOnManager.UserCredential = new System.Net.NetworkCredential(user, Request["password"]);
        FormsAuthentication.SetAuthCookie(user, false);
        Response.Write(account.Authority);
    }
</script>
