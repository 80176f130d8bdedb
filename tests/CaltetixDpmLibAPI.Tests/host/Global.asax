<%@ Application Language="C#" %>
<%@ Import Namespace="Caltetix.Dpm" %>
<script runat="server">
// What the web console's Global does for the handler: configure the API manager at start, keep
// the session's JSOX values, and close the session's API when the session ends.
void Application_Start(object sender, EventArgs e)
{
    DpmRepository repository = new DpmRepository();
    repository.LogFilePath = Server.MapPath(ConfigurationManager.AppSettings["log4net-config-file"]);
    repository.ManagerDbFilePath = Server.MapPath(ConfigurationManager.AppSettings["ManagerDb"]);
    repository.UserDbFilePath = Server.MapPath(ConfigurationManager.AppSettings["UserDb"]);
    repository.ManifestFilePath = Server.MapPath(ConfigurationManager.AppSettings["Manifest"]);
    DpmAPIManager.Configure(repository);
}

void Session_Start(object sender, EventArgs e)
{
    JSOXThreadContext.Add(Session.SessionID, "JSOX_USER", string.Empty);
    JSOXThreadContext.Add(Session.SessionID, "REMOTE_MACHINE", Request.UserHostName);
}

void Session_End(object sender, EventArgs e)
{
    DpmAPIManager.CloseAPI(Session.SessionID);
    JSOXThreadContext.Remove(Session.SessionID);
}
</script>
