/*
 * Column and sort-key numbers of the console's server-side sorted tables. A sort key is the
 * 1-based position of the field in the manager's reply record; DPMUtility.GetCurrentColumnSortKey
 * negates it for a descending sort. A column type is the column's position in the table.
 */
namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Columns of the scenario execution result (manager log) table, in display order.
    /// </summary>
    public enum AdmServerLogType
    {
        Kind = 0,
        DateTime = 1,
        ScenarioName = 2,
        ComputerName = 3,
        IP = 4,
        MacAddress = 5
    }

    /// <summary>
    /// Sort keys of the manager log request (GetAdmServerLog): the fields of a log record in
    /// reply order Kind, DateTime, MAC, ScenarioName, ComputerName, IP.
    /// </summary>
    public enum AdmServerLogSortKey
    {
        Kind = 1,
        DateTime = 2,
        MacAddress = 3,
        ScenarioName = 4,
        ComputerName = 5,
        IP = 6
    }

    /// <summary>
    /// Sort keys of the computer list of the scenario execution confirmation; TableNull marks a
    /// column that is not sorted.
    /// </summary>
    public enum ComputerListSortKeyKind
    {
        TableNull = 0,
        Explain = 1,
        Status = 2,
        Result = 3,
        ProgressRate = 4
    }

    /// <summary>
    /// Options of the new-computer list request.
    /// </summary>
    public static class AdaptOption
    {
        /// <summary>
        /// Sort key of the new-computer list used for the resource tree, the same key the
        /// manager's all-information request uses (3: by IP address list).
        /// </summary>
        public const int Dpa = 3;
    }
}
