// Jobs of the web console (scenario groups, scenarios, executions, monitoring) through
// HTTP behind the trial check, against the management-server stand-in: each test loads the main
// page, opens its perspective and the job's view page, posts the fields that page's form sends to
// its action, and checks the JSON or file the action builds and what the stand-in's store holds
// afterwards. The trial check stays in force, so the resource and monitor trees show their roots
// only. Tests share one store: each makes what it changes, leaves no scenario running and puts
// back the seed's assignments it changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

public class ScenarioJobsTests : IClassFixture<WebConsoleFixture>
{
    private const string GroupList = "Resource/Scenario/Action/ScenarioGroupListAction.aspx";
    private const string GroupSetting = "Resource/Scenario/Action/ScenarioGroupSettingAction.aspx";
    private const string GroupDetail = "Resource/Scenario/Action/ScenarioGroupDetailAction.aspx";
    private const string Setting = "Resource/Scenario/Action/ScenarioSettingAction.aspx";
    private const string Detail = "Resource/Scenario/Action/ScenarioDetailAction.aspx";
    private const string ExecuteList = "Resource/View/Action/ScenarioExecuteListAction.aspx";
    private const string ResultList = "Resource/View/Action/ScenarioExecuteResultListAction.aspx";
    private const string ErrorDetail = "Monitor/Action/ScenarioExecuteErrorDetailAction.aspx";
    private const string Summary = "Monitor/Action/MonitorSummaryAction.aspx";
    private const string BackupRestore = "Resource/View/Action/BackupRestoreExeListAction.aspx";
    private const string ClearStatus = "Resource/View/Action/ClearScenarioStatusAction.aspx";
    private const string ExecuteConfirm = "Resource/Computer/Action/ScenarioExecuteConfirmAction.aspx";
    private const string AssignFromScenario = "Resource/Scenario/Action/AssignScenarioFromScenarioAction.aspx";

    // Seed data of the stand-in (stubs/DpmServer/dpmserver.xml).
    private const string Office01 = "4C4C4544-0031-3010-8051-B7C04F4D3031", Office02 = "4C4C4544-0031-3010-8051-B7C04F4D3032";
    private const string Office02Mac = "00-16-3E-00-00-02";
    private const string Sales01 = "4C4C4544-0031-3010-8051-B7C04F4D3033", Sales01Mac = "00-16-3E-00-00-03";

    private readonly WebConsoleFixture web;

    public ScenarioJobsTests(WebConsoleFixture web)
    {
        this.web = web;
    }

    // The scenario groups below the root are listed; two chosen ones are deleted together.
    // Deleting with nothing chosen deletes nothing.
    [Fact]
    public void ListAndDeleteScenarioGroups()
    {
        Browser b = Console("Resource", GroupList);
        string a = AddGroup(b, "0", "W39-a"), c = AddGroup(b, "0", "W39-b");

        Reply list = Ok(b.Post(GroupList, "action=show&id=" + Node("00000002", "SGS"), "Default.aspx"));
        Assert.Subset(new HashSet<string>(RowIds(list, "scenariogrouplisttable")), new HashSet<string> { "1", "2", a, c });

        Reply none = b.Post(GroupList, "action=deleteScenarioGroup&id=" + Node("00000002", "SGS"), "Default.aspx");
        Assert.Equal(500, none.Status);
        Assert.Equal("W39-a", GroupName(a));

        Reply deleted = Ok(b.Post(GroupList, "action=deleteScenarioGroup&id=" + Node("00000002", "SGS") + "&selected=" + a + "," + c, "Default.aspx"));
        Assert.Empty(RowIds(deleted, "scenariogrouplisttable").Intersect(new[] { a, c }));
        Assert.Null(GroupName(a));
        Assert.Null(GroupName(c));
    }

    // A group is added at the top and one below it; one is renamed. A name its parent
    // already holds is refused by the server and the store keeps one group of that name.
    [Fact]
    public void AddAndEditScenarioGroups()
    {
        Browser b = Console("Resource", GroupSetting);
        Reply dialog = Ok(b.Post(GroupSetting, "action=addScenarioGroup&id=" + Node("00000002", "SGS") + "&parentName=Root", "Default.aspx"));
        Assert.Equal("Root", dialog["parentGroupName"]);
        string top = AddGroup(b, "0", "W40-top"), sub = AddGroup(b, top, "W40-sub");
        Assert.Equal(top, (string)Groups().Single(g => (string)g.Attribute("Id") == sub).Attribute("Parent"));

        Reply edit = Ok(b.Post(GroupSetting, "action=editScenarioGroup&from=detail&id=" + Node(sub, "SG") + "&groupName=W40-sub", "Default.aspx"));
        Assert.Equal("W40-sub", edit["groupName"]);
        Ok(b.Post(GroupSetting, "action=submit_editScenarioGroup&submit=1&id=" + Node(sub, "SG") + "&groupName=W40-renamed", "Default.aspx"));
        Assert.Equal("W40-renamed", GroupName(sub));

        Reply twice = b.Post(GroupSetting, "action=submit_addScenarioGroup&submit=1&parentGroup=" + Node("00000002", "SGS") + "&groupName=W40-top", "Default.aspx");
        Assert.Equal(500, twice.Status);
        Assert.Contains("W40-top already exists", twice.Body);
        Assert.Single(Groups(), g => (string)g.Attribute("Name") == "W40-top");
    }

    // A group's detail lists its two sub-groups and two scenarios; the scenarios move to a
    // sub-group (moving them to the group they are in is refused), are deleted there, and the
    // sub-groups and the group itself are deleted.
    [Fact]
    public void ScenarioGroupDetailMovesAndDeletes()
    {
        Browser b = Console("Resource", GroupDetail);
        string g = AddGroup(b, "0", "W41"), s1 = AddGroup(b, g, "W41-s1"), s2 = AddGroup(b, g, "W41-s2");
        AddScenario(b, g, "W41-a", "");
        AddScenario(b, g, "W41-b", "");

        Reply show = Ok(b.Post(GroupDetail, "action=show&id=" + Node(g, "SG"), "Default.aspx"));
        Assert.Equal("W41", show["groupName"]);
        Assert.Equal(new[] { s1, s2 }, RowIds(show, "scenariogrouplisttable"));
        Assert.Equal(new[] { "W41-a", "W41-b" }, RowIds(show, "scenariolisttable"));

        Reply same = b.Post(GroupDetail, "action=submit_moveScenario&id=" + Node(g, "SG") + "&parentID=" + Node(g, "SG") + "&scenarios=W41-a,W41-b", "Default.aspx");
        Assert.Equal(500, same.Status);
        Assert.Contains("invalidate select for move", same.Body);
        Reply moved = Ok(b.Post(GroupDetail, "action=submit_moveScenario&id=" + Node(g, "SG") + "&parentID=" + Node(s1, "SG") + "&scenarios=W41-a,W41-b", "Default.aspx"));
        Assert.Empty(RowIds(moved, "scenariolisttable"));
        Assert.All(new[] { "W41-a", "W41-b" }, n => Assert.Equal(s1, (string)Scenario(n).Attribute("Group")));

        Reply deleted = Ok(b.Post(GroupDetail, "action=deleteScenario&id=" + Node(s1, "SG") + "&selected=W41-a,W41-b", "Default.aspx"));
        Assert.Empty(RowIds(deleted, "scenariolisttable"));
        Assert.Null(Scenario("W41-a"));
        Assert.Null(Scenario("W41-b"));

        Reply subs = Ok(b.Post(GroupDetail, "action=deleteSubScenarioGroup&id=" + Node(g, "SG") + "&selected=" + s1 + "," + s2, "Default.aspx"));
        Assert.Empty(RowIds(subs, "scenariogrouplisttable"));
        Ok(b.Post(GroupDetail, "action=deleteScenarioGroup&id=" + Node(g, "SG"), "Default.aspx"));
        Assert.Empty(Groups().Where(x => ((string)x.Attribute("Name")).StartsWith("W41")));
    }

    // The move dialog of a scenario group's detail: the source group it names is the group the
    // scenarios leave, and the move posted with it takes them to the chosen group.
    [Fact]
    public void MoveDialogNamesTheSourceGroup()
    {
        Browser b = Console("Resource", GroupDetail);
        string g = AddGroup(b, "0", "MoveDialog"), s1 = AddGroup(b, g, "MoveDialog-s1");
        AddScenario(b, g, "MoveDialog-a", "");

        Reply dialog = Ok(b.Post(GroupDetail, "action=moveScenario&id=" + Node(g, "SG") + "&scenarios=MoveDialog-a", "Default.aspx"));
        string source = (string)dialog["sourceParentId"];
        Assert.Equal(g, Encoding.UTF8.GetString(Convert.FromBase64String(source)).Split('_')[1]);
        Ok(b.Post(GroupDetail, "action=submit_moveScenario&id=" + Uri.EscapeDataString(source) + "&parentID=" + Node(s1, "SG") + "&scenarios=MoveDialog-a", "Default.aspx"));
        Assert.Equal(s1, (string)Scenario("MoveDialog-a").Attribute("Group"));
    }

    // A scenario (OS, an update and an application package, options) is created, then edited
    // and copied to another group; each goes to the server in the scenario layout and comes back
    // the same through the edit dialog and the detail. A name already used and an empty name are
    // refused.
    [Fact]
    public void CreateCopyEditScenario()
    {
        Browser b = Console("Resource", Setting);
        Reply dialog = Ok(b.Post(Setting, "action=addscenario&id=" + Node("1", "SG") + "&scenarioGroupName=Deploy", "Default.aspx"));
        Assert.Equal("Deploy", dialog["scenarioGroupName"]);
        AddScenario(b, "1", "W42", "&hotfixSelected=KB5005565&appSelected=7-Zip&specifyupdateexetiming=0&forecerebootbeforeexecheckbox=1");
        XElement stored = Scenario("W42");
        Assert.Equal("Windows 10", (string)stored.Attribute("OsSelect"));
        Assert.Equal("KB5005565^", (string)stored.Attribute("HotfixSelect"));
        Assert.Equal("7-Zip^^3", (string)stored.Attribute("ApplicationSelect"));

        Reply loaded = Ok(b.Post(Setting, "action=editscenario&id=" + B64Form("W42") + "&parentID=" + Node("1", "SG"), "Default.aspx"));
        Assert.Equal("W42", loaded["ScenarioName"]);
        Assert.Equal("Windows 10", loaded["OSSelect"]);
        Assert.Equal(new object[] { "KB5005565" }, loaded["HotfixSelect"]);
        Assert.Equal(new object[] { "7-Zip" }, loaded["ApplicationSelect"]);
        Assert.Equal(true, loaded["hotfixUpdateAtOnce"]);
        Assert.Equal(true, loaded["optionReboot"]);
        Assert.Equal(false, loaded["optionShutdown"]);

        Ok(b.Post(Setting, "action=submit_editscenario&submit=1&id=" + B64Form("W42") + "&ostype=windows&osNameCombBox=Windows 10&parameterfile=0"
            + "&appSelected=7-Zip&turnoffafterexecheckbox=1", "Default.aspx"));
        Reply copied = Ok(b.Post(Setting, "action=submit_copyscenario&submit=1&id=" + B64Form("W42") + "&parentID=" + Node("1", "SG") + "&newParentID=" + Node("2", "SG")
            + "&scenarioname=W42-copy&ostype=windows&osNameCombBox=Windows 10&parameterfile=0&appSelected=7-Zip&turnoffafterexecheckbox=1", "Default.aspx"));
        Assert.Equal(B64("W42-copy"), copied["scenarioID"]);
        string[] own = { "Name", "Group", "GroupId", "GroupName", "GroupPath", "UpdateTime" };
        Func<string, string[]> content = n => Scenario(n).Attributes().Where(x => !own.Contains(x.Name.LocalName)).Select(x => x.ToString()).ToArray();
        Assert.Equal(content("W42"), content("W42-copy"));
        foreach (string name in new[] { "W42", "W42-copy" })
        {
            Assert.Equal("", (string)Scenario(name).Attribute("HotfixSelect"));
            Reply detail = Ok(b.Post(Detail, "action=show&id=" + B64Form(name) + "&parentID=" + Node(name == "W42" ? "1" : "2", "SG"), "Default.aspx"));
            Assert.Equal(name == "W42" ? "Deploy" : "Backup", detail["groupName"]);
            Assert.Equal(new[] { "Turn off after exe", "Yes" }, Texts(Rows(detail, "optionTable").Last()));
        }

        foreach (string name in new[] { "W42", "" })
        {
            Reply refused = b.Post(Setting, "action=submit_addscenario&submit=1&id=" + Node("1", "SG") + "&scenarioname=" + name + "&ostype=windows", "Default.aspx");
            Assert.Equal(500, refused.Status);
            Assert.Contains(name == "" ? "the scenario name is empty" : "scenario W42 already exists", refused.Body);
        }
        Assert.Single(web.Store().Root.Element("Scenarios").Elements(), x => (string)x.Attribute("Name") == "W42");
    }

    // A backup scenario: the image file (a path of the management server, with the computer name
    // added) and two disks go to the server and come back through the edit dialog; the seed's
    // backup scenario, whose disk is given by its number alone, opens in the dialog too.
    [Fact]
    public void BackupScenarioComesBackThroughTheEditDialog()
    {
        Browser b = Console("Resource", Setting);
        AddScenario(b, "2", "W42-bk", "&SetSelectBackupRestoreAllowed=1&selectbackuprestore=0&backupimagefile=" + Uri.EscapeDataString(@"C:\Deploy\Image\w42.lbr")
            + "&computername=1&diskNum=" + Uri.EscapeDataString("1&2#3,2&1") + "&selectcopyimage=1&numberofbackupgenerations=2&createverifydatacheckbox=1&comment=two");
        XElement stored = Scenario("W42-bk");
        Assert.Equal(@"C:\Deploy\Image\w42_|COMPNAME|.lbr", (string)stored.Attribute("ImageFileName"));
        Assert.Equal("1[2,3]|2[1]", (string)stored.Attribute("BackupDisk"));

        Reply loaded = Ok(b.Post(Setting, "action=editscenario&id=" + B64Form("W42-bk") + "&parentID=" + Node("2", "SG"), "Default.aspx"));
        Assert.Equal(@"C:\Deploy\Image\w42.lbr", loaded["ImageFileName"]);
        Assert.Equal("true", loaded["computerFlag"]);
        Assert.Equal(2, loaded["storesBackupFileNumber"]);
        Assert.Equal(new[] { new[] { "1", "2,3" }, new[] { "2", "1" } }, Rows(loaded, "DiskTable").Select(r => Texts(r).Take(2).ToArray()));

        Reply seed = Ok(b.Post(Setting, "action=editscenario&id=" + B64Form("Backup-Office") + "&parentID=" + Node("2", "SG"), "Default.aspx"));
        Assert.Equal("1", Texts(Rows(seed, "DiskTable").Single())[0]);
    }

    // A scenario's detail lists the two computers it is assigned to; it moves to another group
    // (moving it to its own group is refused) and is deleted there, which unassigns the computers.
    [Fact]
    public void ScenarioDetailMoveAndDelete()
    {
        Browser b = Console("Resource", Detail);
        AddScenario(b, "2", "W43", "");
        try
        {
            Assign(b, Office02, "W43");
            Assign(b, Sales01, "W43");
            Reply show = Ok(b.Post(Detail, "action=show&id=" + B64Form("W43") + "&parentID=" + Node("2", "SG"), "Default.aspx"));
            Assert.Equal("W43", show["scenarioName"]);
            AssertSameSet(new[] { "pc-office-02", "pc-sales-01" }, Rows(show, "machineTable").Select(r => Texts(r)[0]));

            Reply same = b.Post(Detail, "action=movescenario&id=" + B64Form("W43") + "&parentID=" + Node("2", "SG") + "&selGroupID=" + Node("2", "SG"), "Default.aspx");
            Assert.Equal(500, same.Status);
            Assert.Contains("invalidate select for move", same.Body);
            Ok(b.Post(Detail, "action=movescenario&id=" + B64Form("W43") + "&parentID=" + Node("2", "SG") + "&selGroupID=" + Node("1", "SG"), "Default.aspx"));
            Assert.Equal("1", (string)Scenario("W43").Attribute("Group"));

            Reply deleted = Ok(b.Post(Detail, "action=deletescenario&id=" + B64Form("W43") + "&parentID=" + Node("1", "SG"), "Default.aspx"));
            Assert.Equal(Uri.UnescapeDataString(Node("1", "SG")), deleted["parentID"]);
            Assert.Null(Scenario("W43"));
            Assert.Equal("", (string)Computer(Sales01).Attribute("Scenario"));
        }
        finally
        {
            PutBack(b);
        }
    }

    // The scenarios assigned to a group's two computers are executed (through the execute
    // confirmation of the group, which refuses a request naming no group); both show in the
    // execution list, the error filter shows neither, and the results list shows their starts.
    [Fact]
    public void ExecutedScenariosShowInTheExecutionList()
    {
        Browser b = Console("Monitor", ExecuteList);
        Reply noGroup = b.Post(ExecuteConfirm, "action=submit&parentID=" + Node("1", "CG") + "&networkReflect=DirectCMPReflect", "Default.aspx");
        Assert.Equal("7890", noGroup.ErrorCode);
        Ok(b.Post(ExecuteConfirm, "action=submit&groupName=Office&parentID=" + Node("1", "CG") + "&networkReflect=DirectCMPReflect", "Default.aspx"));
        try
        {
            Assert.Equal("1", (string)Computer(Office01).Attribute("State"));
            Assert.Equal("1", (string)Computer(Office02).Attribute("State"));

            Reply list = Ok(b.Post(ExecuteList, "action=show&id=40000001", "Default.aspx"));
            var rows = Rows(list, "scenarioexecutelisttable").Select(Texts).ToList();
            Assert.Contains(rows, r => r[0] == "pc-office-01" && r[4] == "Backup-Office");
            Assert.Contains(rows, r => r[0] == "pc-office-02" && r[4] == "Deploy-Win10");
            Reply errors = Ok(b.Post(ExecuteList, "action=gettablebystatus&id=40000001&status=2", "Default.aspx"));
            Assert.DoesNotContain(Rows(errors, "scenarioexecutelisttable").Select(Texts), r => r[0].StartsWith("pc-office"));

            Reply results = Ok(b.Post(ResultList, "action=show&id=40000002", "Default.aspx"));
            var logs = Rows(results, "loglisttable").Select(Texts).ToList();
            Assert.Contains(logs, r => r[0] == "Start" && r[2] == "Backup-Office" && r[3] == "pc-office-01");
            Assert.Contains(logs, r => r[0] == "Start" && r[2] == "Deploy-Win10" && r[3] == "pc-office-02");
        }
        finally
        {
            PutBack(b);
        }
    }

    // The results list shows the logs, exports them as CSV once the export is ready, opens a
    // logged computer's group node, and deletes the logs all.
    [Fact]
    public void ExecutionResultsListExportDelete()
    {
        Browser b = Console("Monitor", ResultList);
        Reply list = Ok(b.Post(ResultList, "action=show&id=40000002", "Default.aspx"));
        int count = web.Store().Root.Element("Logs").Elements().Count();
        Assert.True(count >= 2);
        Assert.Equal(count, Rows(list, "loglisttable").Count());

        Reply notYet = Ok(b.Post(ResultList, "action=QueryIsExportReady&id=40000002", "Default.aspx"));
        Assert.Equal(false, notYet["dataisready"]);
        Ok(b.Post(ResultList, "action=PrepareExportData&id=40000002", "Default.aspx"));
        for (int i = 0; i < 50 && !(bool)Ok(b.Post(ResultList, "action=QueryIsExportReady&id=40000002", "Default.aspx"))["dataisready"]; i++)
        {
            Thread.Sleep(200);
        }
        string[] csv = Ok(b.Post(ResultList, "action=export&id=40000002", "Default.aspx")).Body.Trim().Split('\n');
        Assert.Equal("\"Kind\",\"Date/time\",\"Scenario name\",\"Computer name\",\"IP address\",\"MAC address\"", csv[0].TrimEnd('\r'));
        Assert.Equal(count + 1, csv.Length);
        Assert.Contains(csv, l => l.StartsWith("\"Start\",\"2024/01/09 20:00:00\",\"Backup-Office\",\"pc-office-01\""));

        Reply computer = Ok(b.Post(ResultList, "action=GetComputerDetail&macaddress=" + Uri.EscapeDataString(Office02Mac), "Default.aspx"));
        Assert.Equal("pc-office-02", computer["computername"]);
        Assert.Equal(Uri.UnescapeDataString(Node("1", "CG")), computer["treenodeid"]);

        Reply deleted = Ok(b.Post(ResultList, "action=deleteLog&id=40000002", "Default.aspx"));
        Assert.Empty(Rows(deleted, "loglisttable"));
        Assert.Empty(web.Store().Root.Element("Logs").Elements());
    }

    // A restore whose image is missing fails at once; the error detail of that computer
    // shows the server's error code, message and detail. A computer without an error shows none.
    [Fact]
    public void ScenarioExecutionErrorDetail()
    {
        Browser b = Console("Monitor", ErrorDetail);
        try
        {
            FailRestore(b);
            Reply detail = Ok(b.Post(ErrorDetail, "action=show&id=40000001&uuid=" + Office02 + "&macaddress=" + Uri.EscapeDataString(Office02Mac), "Default.aspx"));
            Assert.Equal(new[] { "E001", "The image office01.img does not exist.", "Restore of pc-office-02 from office01.img failed." },
                Rows(detail, "baseinformationtable").Select(r => Texts(r)[1]));

            Reply none = Ok(b.Post(ErrorDetail, "action=refresh&uuid=" + Sales01 + "&macaddress=" + Uri.EscapeDataString(Sales01Mac), "Default.aspx"));
            Assert.All(Rows(none, "baseinformationtable"), r => Assert.Null(Texts(r)[1]));
        }
        finally
        {
            PutBack(b);
        }
    }

    // The monitor summary lists the five monitoring functions; the monitor tree shows its
    // root only, as the expired trial lets it. An unknown action writes nothing.
    [Fact]
    public void MonitorSummary()
    {
        Browser b = Console("Monitor", Summary);
        Reply tree = Ok(b.Post("Common/MainPage/BodyAction.aspx", "action=RefreshTree", "Default.aspx"));
        var root = (IDictionary<string, object>)((IDictionary<string, object>)tree["tree"])["rootnode"];
        Assert.Equal("Monitor", root["text"]);
        Assert.Empty((object[])root["children"]);

        Reply summary = Ok(b.Post(Summary, "action=show&id=40000000", "Default.aspx"));
        Assert.Equal(new[] { "Scenario execute list", "Scenario execute result list", "Auto update result list", "File execute result list", "Package execute result list" },
            Rows(summary, "functionlisttable").Select(r => Texts(r)[0]));
        Assert.Equal("", Ok(b.Post(Summary, "action=other&id=40000000", "Default.aspx")).Body);
    }

    // The backup scenario assigned to two computers is started from the backup/restore list
    // on both, watched (its start time shows while it runs) and stopped on both. Starting a
    // scenario no computer is assigned is refused.
    [Fact]
    public void StartWatchStopBackupRestore()
    {
        Browser b = Console("Monitor", BackupRestore);
        Assign(b, Office02, "Backup-Office");
        try
        {
            Reply show = Ok(b.Post(BackupRestore, "action=show&id=40000001&scenarioName=Backup-Office", "Default.aspx"));
            Assert.Equal(new[] { "Scenario name", "Backup-Office" }, Texts(Rows(show, "brsettingtable").First()));
            Ok(b.Post(BackupRestore, "action=StartScenario&scenarioName=Backup-Office", "Default.aspx"));
            Assert.Equal("1", (string)Computer(Office01).Attribute("State"));
            Assert.Equal("1", (string)Computer(Office02).Attribute("State"));
            Reply watched = Ok(b.Post(BackupRestore, "action=refresh&scenarioName=Backup-Office", "Default.aspx"));
            Assert.Equal(new[] { "Kind", "Backup" }, Texts(Rows(watched, "brsettingtable").ElementAt(1)));
            Assert.Equal(Computer(Office01).Attribute("StartTime").Value, StartTime(watched));

            Reply stopped = Ok(b.Post(BackupRestore, "action=StopScenario&scenarioName=Backup-Office", "Default.aspx"));
            Assert.Null(StartTime(stopped));
            Assert.Equal("2", (string)Computer(Office01).Attribute("State"));
            Assert.Equal("2", (string)Computer(Office02).Attribute("State"));

            Reply unassigned = b.Post(BackupRestore, "action=StartScenario&scenarioName=Restore-Office", "Default.aspx");
            Assert.Equal(500, unassigned.Status);
            Assert.Contains("no computer is assigned scenario Restore-Office", unassigned.Body);
        }
        finally
        {
            PutBack(b);
        }
    }

    // The scenario status of stopped and failed computers is cleared by the kinds ticked; a
    // submit with nothing ticked clears nothing.
    [Fact]
    public void ClearScenarioStatus()
    {
        Browser b = Console("Monitor", ClearStatus);
        try
        {
            FailRestore(b);
            Ok(b.Post(BackupRestore, "action=StartScenario&scenarioName=Backup-Office", "Default.aspx"));
            Ok(b.Post(BackupRestore, "action=StopScenario&scenarioName=Backup-Office", "Default.aspx"));
            Assert.Equal("2", (string)Computer(Office01).Attribute("State"));
            Assert.Equal("9", (string)Computer(Office02).Attribute("State"));

            Ok(b.Post(ClearStatus, "action=show&id=40000001", "Default.aspx"));
            Ok(b.Post(ClearStatus, "action=submit", "Default.aspx"));
            Assert.Equal("2", (string)Computer(Office01).Attribute("State"));
            Assert.Equal("9", (string)Computer(Office02).Attribute("State"));

            Ok(b.Post(ClearStatus, "action=submit&cancelcheck=true&executeerrorcheck=true", "Default.aspx"));
            Assert.Equal("0", (string)Computer(Office01).Attribute("State"));
            Assert.Equal("0", (string)Computer(Office02).Attribute("State"));
            Assert.Equal("", (string)Computer(Office02).Attribute("ErrorCode"));
        }
        finally
        {
            PutBack(b);
        }
    }

    // ---- helpers ----

    /// <summary>A browser behind the trial check with the main page loaded, the given perspective
    /// open, and the view page of <paramref name="action"/> showing its form, which posts there.</summary>
    private Browser Console(string perspective, string action)
    {
        Browser b = web.NewBrowserBehindCheck();
        Ok(b.Post("Common/MainPage/Action/TopAction.aspx", "PerspectiveName=" + perspective, "Default.aspx"));
        string view = action.Replace("/Action/", "/").Replace("Action.aspx", ".aspx");
        Assert.Contains("<form method=\"post\" action=\"/" + action + "\">", Ok(b.Get(view)).Body);
        return b;
    }

    private static Reply Ok(Reply r)
    {
        Assert.True(r.Status == 200, r.Body);
        return r;
    }

    /// <summary>A tree node id of the manager (resource id and sign), as a form value.</summary>
    private static string Node(string resource, string sign)
    {
        return B64Form("00000001_" + resource + "_" + sign);
    }

    private static string B64(string s)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
    }

    /// <summary>Adds a scenario group below the group with the given id and answers its id.</summary>
    private string AddGroup(Browser b, string parent, string name)
    {
        string parentNode = parent == "0" ? Node("00000002", "SGS") : Node(parent, "SG");
        Ok(b.Post(GroupSetting, "action=submit_addScenarioGroup&submit=1&parentGroup=" + parentNode + "&groupName=" + name, "Default.aspx"));
        return (string)Groups().Single(g => (string)g.Attribute("Name") == name).Attribute("Id");
    }

    /// <summary>A name in Base64, as a form value.</summary>
    private static string B64Form(string s)
    {
        return Uri.EscapeDataString(B64(s));
    }

    /// <summary>Creates a Windows scenario in the group with the given id through the setting
    /// dialog, with the form fields given in <paramref name="more"/>.</summary>
    private void AddScenario(Browser b, string group, string name, string more)
    {
        Ok(b.Post(Setting, "action=submit_addscenario&submit=1&id=" + Node(group, "SG") + "&scenarioname=" + name
            + "&ostype=windows&osNameCombBox=Windows 10&parameterfile=0&selectcompressdata=0" + more, "Default.aspx"));
    }

    /// <summary>Assigns a scenario to a computer from the scenario side (AssignScenarioFromScenario);
    /// the computer is named by its UUID alone ("uuid:").</summary>
    private void Assign(Browser b, string uuid, string scenario)
    {
        Ok(b.Post(AssignFromScenario, "action=submit_assign&machines=" + uuid + ":&scenario=" + scenario, "Default.aspx"));
        Assert.Equal(scenario, (string)Computer(uuid).Attribute("Scenario"));
    }

    /// <summary>Assigns the restore of an image the server lacks to pc-office-02 and starts it
    /// from the backup/restore list, which fails at once.</summary>
    private void FailRestore(Browser b)
    {
        Assign(b, Office02, "Restore-Office");
        Ok(b.Post(BackupRestore, "action=StartScenario&scenarioName=Restore-Office", "Default.aspx"));
        Assert.Equal("9", (string)Computer(Office02).Attribute("State"));
    }

    /// <summary>Stops what runs, clears errors and gives pc-office-02 its seed scenario back.</summary>
    private void PutBack(Browser b)
    {
        Ok(b.Post(BackupRestore, "action=StopScenario&scenarioName=Backup-Office", "Default.aspx"));
        Ok(b.Post(BackupRestore, "action=StopScenario&scenarioName=Deploy-Win10", "Default.aspx"));
        Ok(b.Post(ClearStatus, "action=submit&executeerrorcheck=true", "Default.aspx"));
        Assign(b, Office02, "Deploy-Win10");
    }

    /// <summary>The start time the backup/restore progress shows.</summary>
    private static string StartTime(Reply r)
    {
        return Rows(r, "brsettingtable").Select(Texts).Single(t => t[0] == "Scenario starting time")[1];
    }

    private XElement Scenario(string name)
    {
        return web.Store().Root.Element("Scenarios").Elements().SingleOrDefault(s => (string)s.Attribute("Name") == name);
    }

    private XElement Computer(string uuid)
    {
        return web.Store().Root.Element("Computers").Elements().Single(c => (string)c.Attribute("Uuid") == uuid);
    }

    private IEnumerable<XElement> Groups()
    {
        return web.Store().Root.Element("ScenarioGroups").Elements();
    }

    private string GroupName(string id)
    {
        return Groups().Where(g => (string)g.Attribute("Id") == id).Select(g => (string)g.Attribute("Name")).SingleOrDefault();
    }

    private static IEnumerable<IDictionary<string, object>> Rows(Reply r, string table)
    {
        var t = (IDictionary<string, object>)r[table];
        return ((object[])((IDictionary<string, object>)t["tableModel"])["rows"]).Cast<IDictionary<string, object>>();
    }

    private static string[] RowIds(Reply r, string table)
    {
        return Rows(r, table).Select(row => (string)row["rowId"]).ToArray();
    }

    /// <summary>The same strings, in any order.</summary>
    private static void AssertSameSet(IEnumerable<string> expected, IEnumerable<string> actual)
    {
        Assert.Equal(expected.OrderBy(x => x), actual.OrderBy(x => x));
    }

    /// <summary>The texts of a row's cells.</summary>
    private static string[] Texts(IDictionary<string, object> row)
    {
        return ((object[])row["cells"]).Cast<IDictionary<string, object>>().Select(c => c.ContainsKey("text") ? (string)c["text"] : null).ToArray();
    }
}
