/*
 * String constants for a table's check-box header and its show-all count.
 */
namespace WebConsole.Dpm.Util
{
    public class TableConstString
    {
        public const string CheckBoxHeader = "CheckBoxHeader";
        public const string DisplayCount_All = "All";
    }
}
