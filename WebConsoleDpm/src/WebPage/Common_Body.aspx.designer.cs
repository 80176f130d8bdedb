namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_Body
    /// </summary>
    public partial class Common_Body
    {
    }
}
