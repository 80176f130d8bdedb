namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_CustomControl_Action_ScheduleControlAction
    /// </summary>
    public partial class Common_CustomControl_Action_ScheduleControlAction
    {
    }
}
