namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_MainPage_Top
    /// </summary>
    public partial class Common_MainPage_Top
    {
    }
}
