// Jobs of the web console on a computer's pages and their actions, through HTTP, from behind
// the trial check, against the management-server stand-in; each asserts on the JSON the action
// builds and on the stand-in's store afterwards. Tests share one store, so each one uses computers
// of its own (added through the console) or seeded records no other test here changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

public class ComputerJobsTests : IClassFixture<WebConsoleFixture>
{
    private const string Detail = "Resource/Computer/Action/ComputerDetailAction.aspx";
    private const string Setting = "Resource/Computer/Action/ComputerSettingAction.aspx";
    private const string FileCopy = "Resource/Computer/Action/ComputerFileCopyAction.aspx";
    private const string Import = "Resource/View/Action/ComputerInfoImportAction.aspx";

    // Seeded computer pc-lab-01 (group Lab) with its disks, packages, hot-fixes and files.
    private const string Lab01 = "4C4C4544-0031-3010-8051-B7C04F4D3035:00-16-3E-00-00-05";

    private static readonly string LabNode = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("00000001_3_CG"));

    private readonly WebConsoleFixture web;

    public ComputerJobsTests(WebConsoleFixture web)
    {
        this.web = web;
    }

    // The detail of a computer, its menus and table; refresh gives the same data again.
    [Fact]
    public void ComputerDetailShowAndRefresh()
    {
        Browser b = web.NewBrowserBehindCheck();
        Reply show = Post(b, Detail, "action=show&extensionData=" + Lab01);
        Assert.Equal("pc-lab-01", show["computerName"]);
        Assert.Equal("Lab", show["groupName"]);
        Assert.Contains("Resource-DeleteComputer", show.Body);
        Assert.Contains(new[] { "", "00-16-3E-00-10-05" }, Rows(show["baseinformationtable"]), new RowComparer());
        Reply refresh = Post(b, Detail, "action=refresh&extensionData=" + Lab01);
        Assert.Equal(5, refresh["computerId"]);
        Assert.Equal("7890", Post(b, Detail, "action=refresh").ErrorCode);
    }

    // A computer added in a group is stored there and listed by the group's page; the same
    // UUID and MAC again, or a read-only user, are refused.
    [Fact]
    public void AddComputerIsListedInItsGroup()
    {
        Browser b = web.NewBrowserBehindCheck();
        Assert.Equal("Lab", Post(b, Setting, "action=add&GId=" + LabNode)["GroupName"]);
        Reply added = Post(b, Setting, AddForm("add-25", 25));
        Assert.Empty((object[])added["result"]);
        XElement c = Computer("add-25");
        Assert.Equal("3", (string)c.Attribute("Group"));
        Assert.Equal("4C4C4544-0031-3010-8051-B7C04F4D3125", (string)c.Attribute("Uuid"));
        Assert.Equal("00-16-3E-00-01-25", (string)c.Attribute("Macs"));
        Assert.Contains("add-25", Post(b, "Resource/Computer/Action/ComputerGroupAction.aspx", "action=show&id=" + LabNode).Body);
        Assert.Contains("already registered", Message(Post(b, Setting, AddForm("again-25", 25))));

        Assert.Equal("7907", Post(web.NewBrowserBehindCheck("reader"), Setting, AddForm("ro-26", 26)).ErrorCode);
        Assert.Null(Computer("ro-26"));
    }

    // Several new computers at once, named from their IP and MAC; an entry without its IP, or
    // a batch without its group, refuses the whole batch.
    [Fact]
    public void AddSeveralNewComputers()
    {
        Browser b = web.NewBrowserBehindCheck();
        string list = Ident(71) + ":192.168.1.71," + Ident(72) + ":192.168.1.72";
        Reply init = Post(b, Setting, "action=addMultiNewComputer&extensionData=" + list);
        Assert.Equal(list, init["IdentifyList"]);
        Assert.Contains("PC-192_168_1_72(00-16-3E-00-01-72)", init.Body);

        Assert.Equal("7896", Post(b, Setting, "action=submit_addMultiNewComputer&GroupId=" + LabNode + "&id=" + LabNode
            + "&autoUpdateCombBox=RelyOn&UUID-MAC=" + Ident(73) + ":192.168.1.73," + Ident(74)).ErrorCode);
        Assert.Null(Computer("PC-192_168_1_73(00-16-3E-00-01-73)", "Host"));

        Assert.Equal("7896", Post(b, Setting, "action=submit_addMultiNewComputer&GroupId=&id=" + LabNode
            + "&autoUpdateCombBox=RelyOn&UUID-MAC=" + Ident(75) + ":192.168.1.75," + Ident(76) + ":192.168.1.76").ErrorCode);
        Assert.Null(Computer("PC-192_168_1_75(00-16-3E-00-01-75)", "Host"));

        Reply added = Post(b, Setting, "action=submit_addMultiNewComputer&GroupId=" + LabNode + "&id=" + LabNode
            + "&autoUpdateCombBox=RelyOn&UUID-MAC=" + list);
        Assert.Equal(LabNode, added["id"]);
        Assert.Equal("3", (string)Computer("PC-192_168_1_71(00-16-3E-00-01-71)", "Host").Attribute("Group"));
        Assert.Equal("3", (string)Computer("PC-192_168_1_72(00-16-3E-00-01-72)", "Host").Attribute("Group"));
    }

    // The edit form starts from the stored computer (pc-lab-01's kernel K1 is listed, not
    // reported deleted); the edit changes names, address, keys and network; editing is refused
    // while the computer executes a scenario.
    [Fact]
    public void EditComputer()
    {
        Browser b = AdminWith("edit", 27);
        Reply form = Post(b, Setting, "action=edit&extensionData=" + Ident(27));
        Assert.Equal("edit-27", form["DistinctName"]);
        Assert.Equal("00-16-3E-00-01-27", form["MAC"]);
        Assert.Equal(200, Post(b, Detail, "action=EditComputer&extensionData=" + Ident(27)).Status);
        Assert.False(((IDictionary<string, object>)Post(b, Setting, "action=edit&extensionData=" + Lab01).Json()).ContainsKey("deletedKernelID"));

        Reply edited = Post(b, Setting, "action=submit_edit&extensionData=" + Ident(27) + "&DistinctName=edit-28&MachineName=host-28"
            + "&IpAddress=192.168.1.28&uuid=4C4C4544-0031-3010-8051-B7C04F4D3128&mac=00-16-3E-00-01-28&MACType=2"
            + "&autoUpdateCombBox=RelyOn&selectnetwork=1&defaultgateway=192.168.1.1&subnetmask=255.255.255.0");
        Assert.Equal(Ident(28), edited["extensionData"]);
        XElement c = Computer("edit-28");
        Assert.Equal("host-28", (string)c.Attribute("Host"));
        Assert.Equal("00-16-3E-00-01-28", (string)c.Attribute("Macs"));
        Assert.Equal("192.168.1.1", (string)c.Attribute("Gateway"));

        Post(b, "Resource/Computer/Action/AssignScenarioAction.aspx", "action=submit_assign&ScenarioName=Deploy-Win10&extensionData=" + Ident(28));
        Post(b, "Resource/Computer/Action/AssignScenarioAction.aspx", "action=executesnr&extensionData=" + Ident(28));
        Reply refused = Post(b, Detail, "action=EditComputer&extensionData=" + Ident(28));
        Assert.Equal(500, refused.Status);
        Assert.Equal("Error: edit machine.", Message(refused));
    }

    // A deleted computer leaves the store, and its detail can no longer be read.
    [Fact]
    public void DeleteComputer()
    {
        Browser b = AdminWith("del", 29);
        Assert.Equal(200, Post(b, Detail, "action=delete&extensionData=" + Ident(29)).Status);
        Assert.Null(Computer("del-29"));
        Assert.Equal("1", Post(b, Detail, "action=refresh&extensionData=" + Ident(29)).ErrorCode);
        Assert.Equal("7890", Post(b, Detail, "action=delete").ErrorCode);
    }

    // A scenario assigned to two computers and run on both; one computer gets its detail,
    // several get defaults; a scenario that does not exist is refused.
    [Fact]
    public void AssignScenarioToComputersAndRunIt()
    {
        Browser b = AdminWith("snr", 31, 32);
        const string page = "Resource/Computer/Action/AssignScenarioAction.aspx";
        string both = Ident(31) + "," + Ident(32);
        Assert.Equal("snr-31", Post(b, page, "action=assign&extensionData=" + Ident(31))["ComputerName"]);
        Assert.Equal("0", Post(b, page, "action=assign&extensionData=" + both)["ScenarioSchedule"]);

        Assert.Contains("not found", Message(Post(b, page, "action=submit_assign&ScenarioName=NoSuch&extensionData=" + Ident(31))));
        Assert.Equal("true", Post(b, page, "action=submit_assign&ScenarioName=Deploy-Win10&executeSnr=true&extensionData=" + both)["executeSnr"]);
        Assert.Equal(200, Post(b, page, "action=executesnr&extensionData=" + both).Status);
        foreach (string name in new[] { "snr-31", "snr-32" })
        {
            Assert.Equal("Deploy-Win10", (string)Computer(name).Attribute("Scenario"));
            Assert.Equal("1", (string)Computer(name).Attribute("State"));
        }
    }

    // From the scenario side the dialog lists a group's computers and assigns the scenario to
    // the chosen ones; a submit without a computer is refused.
    [Fact]
    public void AssignScenarioFromScenario()
    {
        Browser b = AdminWith("from", 33, 34);
        const string page = "Resource/Scenario/Action/AssignScenarioFromScenarioAction.aspx";
        Assert.Contains("javascript:selectGroup();", Post(b, page, "action=assign&from=ScenarioGroup").Body);
        List<string[]> machines = Rows(Post(b, page, "action=getmachines&group=" + LabNode)["machinetable"]);
        Assert.Contains(machines, r => r[0] == "from-33");
        Assert.Contains(machines, r => r[0] == "from-34");

        foreach (int n in new[] { 33, 34 })
        {
            Assert.Equal(200, Post(b, page, "action=submit_assign&scenario=Backup-Office&machines=" + Ident(n)).Status);
            Assert.Equal("Backup-Office", (string)Computer("from-" + n).Attribute("Scenario"));
        }
        Assert.Equal("7890", Post(b, page, "action=submit_assign&scenario=Backup-Office").ErrorCode);
    }

    // One weekly power schedule set on two computers, then shown for one of them.
    [Fact]
    public void PowerSchedule()
    {
        Browser b = AdminWith("pow", 35, 36);
        const string page = "Resource/Computer/Action/ComputerPowerScheduleAction.aspx";
        Assert.Equal(200, Post(b, page, "action=submit_powerschedule&extensionData=" + Ident(35) + "," + Ident(36)
            + "&setScheduleAllowed=1&ScheduleControl_scheduletyperadio=week&ScheduleControl_moncheckbox=1&ScheduleControl_fricheckbox=1"
            + "&ScheduleControl_datesetpoweronHour=8&ScheduleControl_datesetpoweronMinute=30&ScheduleControl_datesetshutdownHour=18"
            + "&ScheduleControl_datesetshutdownMinute=0&ScheduleControl_forcedtoshutdowncheckbox2=1").Status);
        foreach (string name in new[] { "pow-35", "pow-36" })
        {
            XElement c = Computer(name);
            Assert.Equal("true", (string)c.Attribute("ComputerSchedule"));
            Assert.Equal("true", (string)c.Attribute("Fri"));
            Assert.Equal("0830", (string)c.Attribute("PoweronTime"));
        }
        Reply show = Post(b, page, "action=show&extensionData=" + Ident(36));
        Assert.Equal("True", show["Weekday_Monday"]);
        Assert.Equal("1800", show["Weekday_ShutDownTime"]);
        Assert.Equal(true, show["Weekday_ForceShutDown"]);
        Assert.Equal("7890", Post(b, page, "action=submit_powerschedule").ErrorCode);
    }

    // The disks, hot-fixes and applications the store holds for a computer, in the table
    // each page builds; the hot-fix page refuses a request naming no computer.
    [Theory]
    [InlineData("DiskViewerAction", "action=show&showHide=false", "diskListTable", "Disk1|Disk2")]
    [InlineData("HotFixServicePackAction", "action=show", "hotfixtable", "KB5005565|KB5006670")]
    [InlineData("HotFixServicePackAction", "action=refresh", "apptable", "7-Zip|Office 2019")]
    public void TablesOfComputer(string action, string form, string table, string firstColumn)
    {
        Browser b = web.NewBrowserBehindCheck();
        string page = "Resource/Computer/Action/" + action + ".aspx";
        Assert.Equal(firstColumn.Split('|'), Rows(Post(b, page, form + "&extensionData=" + Lab01)[table]).Select(r => r[0]));
        if (action.StartsWith("HotFix"))
        {
            Assert.Equal("7890", Post(b, page, "action=refresh").ErrorCode);
        }
    }

    // The type of the disks and their partitions; a hidden one shows only when asked for.
    [Fact]
    public void PartitionsHiddenUnlessAsked()
    {
        Browser b = web.NewBrowserBehindCheck();
        Reply visible = Post(b, "Resource/Computer/Action/DiskViewerAction.aspx", "action=show&showHide=false&extensionData=" + Lab01);
        Assert.Equal(new[] { "Basic disk", "Basic disk" }, Rows(visible["diskListTable"]).Select(r => r[1]));
        Assert.Equal(new[] { "155.00GB", "100.00GB", "1.00TB" }, Rows(visible["partitionListTable"]).Select(r => r[2]));
        Reply all = Post(b, "Resource/Computer/Action/DiskViewerAction.aspx", "action=showorhide&showHide=true&extensionData=" + Lab01);
        Assert.Equal(4, Rows(all["partitionListTable"]).Count);
    }

    // Packages applied to a computer and the ones not yet applied.
    [Fact]
    public void PackagesOfComputer()
    {
        Reply show = Post(web.NewBrowserBehindCheck(), "Resource/Computer/Action/ExecutePkgListAction.aspx", "action=show&extensionData=" + Lab01);
        List<string[]> rows = Rows(show["packagelisttable"]);
        Assert.Contains(new[] { "7-Zip", "7-Zip 19.00", "2024/01/08", "Apply" }, rows, new RowComparer());
        Assert.Contains(rows, r => r[0] == "KB5005565" && r[3] == "Not apply");
        Assert.Equal("7890", Post(web.NewBrowserBehindCheck(), "Resource/Computer/Action/ExecutePkgListAction.aspx", "action=refresh").ErrorCode);
    }

    // Browse the drives and a folder of a computer, delete a file; deleting a file that is
    // not there is recorded as a failed file operation.
    [Fact]
    public void BrowseAndDeleteFiles()
    {
        Browser b = web.NewBrowserBehindCheck();
        const string page = "Resource/Computer/Action/ComputerFileSystemAction.aspx";
        Reply init = Post(b, page, "action=init&path=&extensionData=" + Lab01);
        Assert.Equal(new[] { "C:", "D:" }, Rows(init["filesystemtable"]).Select(r => r[0]));
        List<string[]> temp = Rows(Post(b, page, "action=show&path=C:\\temp&extensionData=" + Lab01)["filesystemtable"]);
        Assert.Contains(temp, r => r[0] == "setup.log");
        Assert.Contains(temp, r => r[0] == "old.log");

        Post(b, page, "action=deletefile&path=C:/temp&selected=C:/temp/old.log&extensionData=" + Lab01);
        Assert.DoesNotContain(Files(), f => f.EndsWith("old.log"));
        List<string[]> after = Rows(Post(b, page, "action=refreshafterdelete&path=C:/temp&extensionData=" + Lab01)["filesystemtable"]);
        Assert.DoesNotContain(after, r => r[0] == "old.log");
        Assert.Contains(after, r => r[0] == "setup.log");

        Post(b, page, "action=deletefile&path=C:/temp&selected=C:/temp/none.log&extensionData=" + Lab01);
        Assert.Contains(web.Store().Descendants("FileLogs").Elements(), l => ((string)l.Attribute("CmdLine")).Contains("none.log") && (string)l.Attribute("ErrorCode") == "1");
    }

    // Copy a file of the manager's share to a computer, and copy and run one; a run file
    // named above its folder is refused.
    [Fact]
    public void CopyAndRunFiles()
    {
        Browser b = web.NewBrowserBehindCheck();
        Assert.Equal("pc-lab-01", Post(b, FileCopy, "extensionData=" + Lab01)["computerName"]);
        Post(b, FileCopy, "submit=1&SrcPath=C:\\Deploy\\Files\\readme.txt&DestPath=C:\\temp&extensionData=" + Lab01);
        Assert.Contains("C:\\temp\\readme.txt", Files());

        Assert.Equal("7947", Post(b, FileCopy, "submit=1&SrcPath=C:\\Deploy\\Files\\setup.exe&DestPath=C:\\temp&Execheckbox=1&ExecuteFileName=../setup.exe&extensionData=" + Lab01).ErrorCode);
        Post(b, FileCopy, "submit=1&SrcPath=C:\\Deploy\\Files\\setup.exe&DestPath=C:\\temp&Execheckbox=1&ExecuteFileName=setup.exe&Parameter=/S&extensionData=" + Lab01);
        Assert.Contains("C:\\temp\\setup.exe", Files());
        Assert.Contains(web.Store().Descendants("FileLogs").Elements(), l => ((string)l.Attribute("Result")).EndsWith("executed C:\\temp\\setup.exe /S"));
    }

    // A file uploaded to the web console, then copied from there to the computer; the same
    // name again is refused unless replacing is asked for.
    [Fact]
    public void UploadFileToComputer()
    {
        Browser b = web.NewBrowserBehindCheck();
        const string view = "Resource/Computer/ComputerFileUpLoad.aspx";
        Assert.Equal("No file is uploaded, or its name is not valid.", Message(Post(b, "Resource/Computer/Action/ComputerFileUpLoadAction.aspx", "action=fileupload&extensionData=" + Lab01)));
        Assert.Equal("OK", UploadAsForm(b, view, "action=fileupload&extensionData=" + Lab01, "tool36.bat", "echo 36").Body);
        Assert.Equal("7934", UploadAsForm(b, view, "action=fileupload&extensionData=" + Lab01, "tool36.bat", "echo 36").ErrorCode);
        Assert.Equal("OK", UploadAsForm(b, view, "action=fileupload&samenamefilecheckbox=1&extensionData=" + Lab01, "tool36.bat", "echo 36 again").Body);
        Assert.Equal("echo 36 again", File.ReadAllText(Path.Combine(web.SiteDir, "upload", "tool36.bat")));

        string path = (string)Post(b, FileCopy, "path=tool36.bat&extensionData=" + Lab01)["path"];
        Post(b, FileCopy, "submit=1&DestPath=C:\\temp&SrcPath=" + Uri.EscapeDataString(path) + "&extensionData=" + Lab01);
        Assert.Contains(web.Store().Descendants("File"), f => (string)f.Attribute("Path") == "C:\\temp\\tool36.bat" && (string)f.Attribute("Size") == "13");
    }

    // A file uploaded for the computers is kept for them only: the site does not serve it.
    [Fact]
    public void UploadedFileIsNotServed()
    {
        Browser b = web.NewBrowserBehindCheck();
        Assert.Equal("OK", UploadAsForm(b, "Resource/Computer/ComputerFileUpLoad.aspx", "action=fileupload&extensionData=" + Lab01, "notes36.txt", "notes 36").Body);
        Reply served = b.Get("upload/notes36.txt");
        Assert.NotEqual(200, served.Status);
        Assert.DoesNotContain("notes 36", served.Body);
    }

    // The detail of each new (unregistered) computer, then both deleted; when none is left
    // the answer points at the computer group list. An identifier without its IP is refused.
    [Fact]
    public void NewComputers()
    {
        Browser b = web.NewBrowserBehindCheck();
        const string page = "Resource/Computer/Action/NewComputerDetailAction.aspx";
        string node = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("00000001_00000011_NG"));
        string groupList = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("00000001_00000001_CGS"));
        string[] news = { "4C4C4544-0031-3010-8051-B7C04F4D3099:00-16-3E-00-00-99:192.168.0.99", "4C4C4544-0031-3010-8051-B7C04F4D3098:00-16-3E-00-00-98:192.168.0.98" };
        Assert.Equal(200, b.Get("Resource/Computer/NewComputerList.aspx").Status);
        foreach (string n in news)
        {
            Assert.Contains(new[] { "MAC address", n.Split(':')[1] }, Rows(Post(b, page, "action=show&extensionData=" + n)["baseinformationtable"]), new RowComparer());
        }
        Assert.Equal("7890", Post(b, page, "action=show&extensionData=" + Ident(99)).ErrorCode);

        Assert.Equal(node, Post(b, page, "action=delete&id=" + node + "&extensionData=" + news[0])["parentid"]);
        Assert.Equal(groupList, Post(b, page, "action=delete&id=" + node + "&extensionData=" + news[1])["parentid"]);
        Assert.DoesNotContain(web.Store().Descendants("Computer"), c => (string)c.Attribute("Group") == "-1");
    }

    // A CSV file of two computers passes the file checks and meets the licence check, which
    // stays in force: with no licence registered it answers that the licence count is exceeded,
    // and nothing is imported. A line with a column missing, and a bad MAC address, are refused.
    [Fact]
    public void ImportComputersFromCsv()
    {
        Browser b = web.NewBrowserBehindCheck();
        const string view = "Resource/View/ComputerInfoImport.aspx";
        const string head = "Version: 1.0\nComputer name,Name,Group path,MAC address,IP address,Kernel ID,Kernel name,UUID\n";
        Assert.True(((IDictionary<string, object>)Post(b, Import, "action=show").Json()).ContainsKey("nodepath"));
        Assert.Equal("7834", UploadAsForm(b, view, "action=checkimportcondition", "one.csv", head + "imp-40,imp-40,Lab,00-16-3e-00-01-40,192.168.1.40,--,--\n").ErrorCode);
        Reply badMac = UploadAsForm(b, view, "action=checkimportcondition", "one.csv", head + "imp-41,imp-41,Lab,00:16:3e:00:01:41,192.168.1.41,--,--,--\n");
        Assert.Contains("\"Exception\"", badMac.Body);
        Assert.Contains("Invalid MAC.", b.Post("Common/ErrorPage/500.aspx", "action=exportErrorDetail").Body);

        Reply check = UploadAsForm(b, view, "action=checkimportcondition&fileEncoding=Utf8", "two.csv", head
            + "imp-42,inv-42,Lab,00-16-3e-00-01-42,192.168.1.42,--,--,4c4c4544-0031-3010-8051-b7c04f4d3142\n"
            + "imp-43,inv-43,Office/Sales,00-16-3e-00-01-43,192.168.1.43,--,--,--\n");
        Assert.Equal(true, check["inexcessoflicense"]);
        Assert.Null(Computer("inv-42"));
        Assert.Null(Computer("inv-43"));
    }

    /// <summary>An admin's browser, with computers prefix-n added to group Lab for each n.</summary>
    private Browser AdminWith(string prefix, params int[] numbers)
    {
        Browser b = web.NewBrowserBehindCheck();
        foreach (int n in numbers)
        {
            Assert.Empty((object[])Post(b, Setting, AddForm(prefix + "-" + n, n))["result"]);
        }
        return b;
    }

    /// <summary>
    /// A file sent as the form of <paramref name="view"/> (in the served site) sends it: to the form's
    /// action, under its file input's name, once the form's encoding is the multipart one Upload sends.
    /// </summary>
    private Reply UploadAsForm(Browser b, string view, string form, string fileName, string content)
    {
        string markup = File.ReadAllText(Path.Combine(web.SiteDir, view));
        Func<string, string> read = pattern => Regex.Match(markup, pattern).Groups[1].Value;
        Assert.Equal("multipart/form-data", read("<form [^>]*enctype=\"([^\"]+)\""));
        return b.Upload(read("<form [^>]*ResolveUrl\\(\"~/([^\"]+)\"\\)"), form, fileName, content, read("<input type=\"file\" name=\"([^\"]+)\""));
    }

    private static Reply Post(Browser b, string page, string form)
    {
        return b.Post(page, form, "Default.aspx");
    }

    private static string Message(Reply r)
    {
        return (string)((IDictionary<string, object>)((object[])r.Json())[0])["Message"];
    }

    private static string Ident(int n)
    {
        return "4C4C4544-0031-3010-8051-B7C04F4D31" + n.ToString("00") + ":00-16-3E-00-01-" + n.ToString("00");
    }

    private static string AddForm(string name, int n)
    {
        return "action=submit_add&id=3&DistinctName=" + name + "&MachineName=" + name + "&mac=00-16-3E-00-01-" + n
            + "&uuid=4C4C4544003130108051B7C04F4D31" + n + "&IpAddress=192.168.1." + n + "&autoUpdateCombBox=RelyOn";
    }

    private XElement Computer(string name, string field = "Name")
    {
        return web.Store().Descendants("Computer").FirstOrDefault(c => (string)c.Attribute(field) == name);
    }

    private IEnumerable<string> Files()
    {
        return web.Store().Descendants("File").Where(f => (string)f.Attribute("Computer") == "5").Select(f => (string)f.Attribute("Path"));
    }

    /// <summary>The cell texts of each row of a table view in the JSON.</summary>
    private static List<string[]> Rows(object tableView)
    {
        var model = (IDictionary<string, object>)((IDictionary<string, object>)tableView)["tableModel"];
        return ((object[])model["rows"]).Select(r => ((object[])((IDictionary<string, object>)r)["cells"])
            .Select(c => { object t; return ((IDictionary<string, object>)c).TryGetValue("text", out t) && t != null ? (string)t : ""; }).ToArray()).ToList();
    }

    private sealed class RowComparer : IEqualityComparer<string[]>
    {
        public bool Equals(string[] x, string[] y) { return x.SequenceEqual(y); }
        public int GetHashCode(string[] r) { return 0; }
    }
}
