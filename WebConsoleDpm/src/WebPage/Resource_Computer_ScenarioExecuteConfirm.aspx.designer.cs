namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Resource_Computer_ScenarioExecuteConfirm
    /// </summary>
    public partial class Resource_Computer_ScenarioExecuteConfirm
    {
    }
}
