namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_ComputerGroup
    /// </summary>
    public partial class Resource_Computer_ComputerGroup
    {
    }
}
