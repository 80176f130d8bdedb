namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Common_TableAction_TableMultiPageAction
    /// </summary>
    public partial class Common_TableAction_TableMultiPageAction
    {
    }
}
