// Rules of the web console (WebConsoleDpm) that its jobs rest on and that run without a web server:
// the computer-list CSV import line parser, schedule texts, page-size lists, disk sizes and the
// guarded-operation list handed to page script.
using System.Globalization;
using System.Threading;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Util;
using Xunit;

public class ConsoleRulesTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test runs under the invariant culture;
    /// the disk-size texts rely on its dot decimal mark.
    /// </summary>
    public ConsoleRulesTests()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
    }

    [Theory]
    // host, ident, group path, MAC, IP, kernel id, kernel name, UUID (the import layout)
    [InlineData("pc01,ident1,\"/Root/Sales, 2F\",00-11-22-33-44-55,10.0.0.5,k1,\"Win \"\"x64\"\"\",UUID-1", 8, 2, "/Root/Sales, 2F")]
    [InlineData("pc01,ident1,\"/Root/Sales, 2F\",00-11-22-33-44-55,10.0.0.5,k1,\"Win \"\"x64\"\"\",UUID-1", 8, 6, "Win \"x64\"")]
    [InlineData("pc02, ident2 ,/Root", 3, 1, "ident2 ")]
    [InlineData("pc03,,/Root,", 4, 3, "")]
    [InlineData("pc04,id", 2, 7, "")]
    [InlineData("", 0, 0, "")]
    public void CsvLineSplitsIntoImportColumns(string line, int size, int index, string field)
    {
        // Quoted fields keep their commas, and a doubled quote becomes one. In " ident2 " the
        // leading space is dropped but the trailing one is kept. A trailing comma adds an empty
        // last field. An index past the end, or an empty line, gives an empty string.
        CSVParser parser = new CSVParser(line);
        Assert.Equal(size, parser.GetSize());
        Assert.Equal(field, parser.GetField(index));
    }

    [Theory]
    [InlineData(ScheduleUtility.Schedule_Daily, "0930032024011500000000", "09:30 Interval:3 Start:2024/01/15")]
    [InlineData(ScheduleUtility.Schedule_Weekly, "0930101000020240115" + "20241231", "09:30 Mon,Wed Start:2024/01/15 End:2024/12/31")]
    [InlineData(ScheduleUtility.Schedule_Monthly_Day, "093015000000000000202401000000", "09:30 Every month: 15th Start:2024/01")]
    [InlineData(ScheduleUtility.Schedule_Monthly_Day, "093021000000000000202401000000", "09:30 Every month: 21st Start:2024/01")]
    [InlineData(ScheduleUtility.Schedule_Monthly_Day, "093099000000000000202401202412", "09:30 Every month: last day Start:2024/01 End:2024/12")]
    [InlineData(ScheduleUtility.Schedule_Monthly_DayOfWeek, "093095000000000000202401000000", "09:30 Last week Friday Start:2024/01")]
    [InlineData(ScheduleUtility.Schedule_Monthly_DayOfWeek, "093021000000000000202401000000", "09:30 Week 2nd Monday Start:2024/01")]
    [InlineData(ScheduleUtility.Schedule_Monthly_DayOfWeek, "093043000000000000202401000000", "09:30 Week 4th Wednesday Start:2024/01")]
    public void ScheduleTimeBecomesScheduleText(int kind, string scheduleTime, string text)
    {
        ComputerInfo computer = new ComputerInfo();
        computer.ScenarioSchedule = kind;
        computer.ScheduleTime = scheduleTime;
        // The stored string is parsed according to the schedule kind, then formatted back together
        // with the same computer record.
        ScheduleObject schedule = ScheduleUtility.ParseScheduleContent(computer);
        Assert.Equal(text, ScheduleUtility.GetScheduleContent(schedule, computer));
    }

    [Fact]
    public void ShortScheduleTimeIsRejected()
    {
        // A weekly string that is too short raises InternalOperationException rather than yielding
        // a partial schedule.
        Assert.Throws<InternalOperationException>(() => ScheduleUtility.ParseWeekSchedule("0930101"));
    }

    [Theory]
    [InlineData(512UL, "512 B")]
    [InlineData(1536UL, "1.50KB(1536 B)")]
    [InlineData(1073741824UL, "1.00GB(1073741824 B)")]
    [InlineData(1649267441664UL, "1.50TB(1649267441664 B)")]
    public void DiskSizeIsShownInLargestUnit(ulong size, string text)
    {
        // Below 1024 the size is shown in bytes alone. Above that it is two decimals in the
        // largest unit, followed by the exact bytes: 1536 / 1024 = 1.50KB, and 1649267441664 /
        // 1024^4 = 1.50TB.
        Assert.Equal(text, DPMUtility.ConvertDiskSize(size));
        // The short form is the text before the bracket; for 512 B that is the whole text.
        Assert.Equal(text.Split('(')[0], DPMUtility.ConvertDiskSizeWithoutDetail(size));
    }

    [Fact]
    public void PageSizeListDropsRepeatsAndKeepsOrder()
    {
        // Items are trimmed and parsed, so 020 becomes 20; the second 50 is dropped and the first
        // keeps its place.
        Assert.Equal(new[] { 50, 20, 100 }, DPMUtility.ConvertDisplayCountsStrToIntArray(" 50, 020,100 ,50"));
    }

    [Fact]
    public void GuardedOperationsBecomeScriptArray()
    {
        string js = GuardParameterArry.ConvertToJSArray();
        Assert.StartsWith("new Array(\"AddComputer\",\"DeleteComputer\",\"AddGroup\",", js);
        Assert.EndsWith("\"AuOptionSetting\",\"AuTimeSetting\");", js);
        // Splitting on commas gives one piece per parameter name, so no name contains a comma.
        Assert.Equal(GuardParameterArry.ParameterNames.Length, js.Split(',').Length);
    }

    [Fact]
    public void LinkScriptKeepsNamesWithApostrophes()
    {
        string js = DPMUtility.GetActinSelectedUrl("O'Neill", "p1", "O'Neill", "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
        // The apostrophe is backslash-escaped in both the id and the extensionData values.
        Assert.Contains("id:'O\\'Neill'", js);
        Assert.Contains("extensionData:'O\\'Neill'", js);
    }
}
