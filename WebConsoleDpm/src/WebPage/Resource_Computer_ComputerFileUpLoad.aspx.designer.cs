namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_ComputerFileUpLoad
    /// </summary>
    public partial class Resource_Computer_ComputerFileUpLoad
    {
    }
}
