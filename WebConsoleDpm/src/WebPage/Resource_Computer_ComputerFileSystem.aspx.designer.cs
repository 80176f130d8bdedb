namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_ComputerFileSystem
    /// </summary>
    public partial class Resource_Computer_ComputerFileSystem
    {
    }
}
