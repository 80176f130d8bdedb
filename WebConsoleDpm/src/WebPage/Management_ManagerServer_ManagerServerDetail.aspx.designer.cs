namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Management_ManagerServer_ManagerServerDetail
    /// </summary>
    public partial class Management_ManagerServer_ManagerServerDetail
    {
    }
}
