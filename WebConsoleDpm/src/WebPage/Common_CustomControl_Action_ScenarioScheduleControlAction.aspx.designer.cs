namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_CustomControl_Action_ScenarioScheduleControlAction
    /// </summary>
    public partial class Common_CustomControl_Action_ScenarioScheduleControlAction
    {
    }
}
