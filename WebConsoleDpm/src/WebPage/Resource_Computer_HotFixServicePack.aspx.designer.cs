namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_HotFixServicePack
    /// </summary>
    public partial class Resource_Computer_HotFixServicePack
    {
    }
}
