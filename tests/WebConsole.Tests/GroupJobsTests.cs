// Jobs of the web console through HTTP behind the trial check (which stays in force): the
// manager summary and its CSV export, the group list, the group setting form, a group's view with
// its computers and sub-groups, and the operations on them, against the management-server
// stand-in. GroupJobsTests changes only groups it adds itself and the new computer;
// GroupComputerJobsTests, on a store of its own, acts on the computers: each test leaves the two
// in Office in their group with their scenarios and no run state; one test deletes the other two.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace GroupJobs
{
    internal static class Pages
    {
        public const string Summary = "Resource/Computer/Action/ManagerSummaryAction.aspx";
        public const string GroupList = "Resource/Group/Action/GroupListAction.aspx";
        public const string GroupSetting = "Resource/Group/Action/GroupSettingAction.aspx";
        public const string GroupView = "Resource/Computer/Action/ComputerGroupAction.aspx";
        public const string Detail = "Resource/Computer/Action/ComputerDetailAction.aspx";
        public const string Batch = "Resource/Group/Action/BatchSetExecutionItemsAction.aspx";
        public const string Confirm = "Resource/Computer/Action/ScenarioExecuteConfirmAction.aspx";
        public const string Assign = "Resource/Computer/Action/AssignScenarioAction.aspx";

        // uuid:mac of the stand-in's computers: two in Office (1), one in Sales (2, below Office), one new
        public const string C1 = "4C4C4544-0031-3010-8051-B7C04F4D3031:00-16-3E-00-00-01";
        public const string C2 = "4C4C4544-0031-3010-8051-B7C04F4D3032:00-16-3E-00-00-02";
        public const string C3 = "4C4C4544-0031-3010-8051-B7C04F4D3033:00-16-3E-00-00-03";
        public const string C4 = "4C4C4544-0031-3010-8051-B7C04F4D3099:00-16-3E-00-00-99";

        /// <summary>A tree node id of the manager's resource (e.g. "1", "CG": the group Office).</summary>
        public static string Node(string resource, string sign)
        {
            return Convert.ToBase64String(Encoding.ASCII.GetBytes("00000001_" + resource + "_" + sign));
        }

        /// <summary>The manager's tree node id.</summary>
        public static readonly string Manager = Convert.ToBase64String(Encoding.ASCII.GetBytes("00000001"));

        /// <summary>An Ajax post from the main page; fields are name, value, name, value…</summary>
        public static Reply Send(this Browser browser, string page, params string[] fields)
        {
            StringBuilder form = new StringBuilder();
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Append(i == 0 ? "" : "&").Append(fields[i]).Append('=').Append(Uri.EscapeDataString(fields[i + 1]));
            }
            return browser.Post(page, form.ToString(), "Default.aspx");
        }

        public static Reply Ok(this Reply reply)
        {
            Assert.True(reply.Status == 200, reply.Body);
            return reply;
        }

        /// <summary>The message of the console's error reply.</summary>
        public static string Error(this Reply reply)
        {
            Assert.Equal(500, reply.Status);
            return (string)((IDictionary<string, object>)((object[])reply.Json()).First())["Message"];
        }

        public static IDictionary<string, object> Map(this Reply reply, string key)
        {
            return (IDictionary<string, object>)reply[key];
        }

        /// <summary>The row ids of a table view in the reply.</summary>
        public static string[] Rows(this Reply reply, string table)
        {
            object[] rows = (object[])((IDictionary<string, object>)reply.Map(table)["tableModel"])["rows"];
            return rows.Select(r => (string)((IDictionary<string, object>)r)["rowId"]).ToArray();
        }

        public static XElement Group(this WebConsoleFixture web, string name)
        {
            return web.Store().Root.Element("Groups").Elements("Group").FirstOrDefault(g => (string)g.Attribute("Name") == name);
        }

        public static XElement Computer(this WebConsoleFixture web, string uuidMac)
        {
            string uuid = uuidMac.Substring(0, uuidMac.IndexOf(':'));
            return web.Store().Root.Element("Computers").Elements("Computer").FirstOrDefault(c => (string)c.Attribute("Uuid") == uuid);
        }

        public static string Field(this XElement record, string name)
        {
            return (string)record.Attribute(name) ?? "";
        }

        /// <summary>Adds a group through the group setting form (directly below the root when no parent).</summary>
        public static string AddGroup(this Browser browser, WebConsoleFixture web, string name, string parentId = null, string parentName = "")
        {
            browser.Send(GroupSetting, "action", parentId == null ? "submit_adddirectgroup" : "submit_addgroup", "submit", "true",
                "id", parentId == null ? Node("00000001", "CGS") : Node(parentId, "CG"), "parentgroupname", parentName,
                "wl_generalgroupname", name, "selectnetwork", "0", "autoUpdateCombBox", "Manual").Ok();
            return web.Group(name).Field("Id");
        }

    }

    public class GroupJobsTests : IClassFixture<WebConsoleFixture>
    {
        private readonly WebConsoleFixture web;

        public GroupJobsTests(WebConsoleFixture web)
        {
            this.web = web;
        }

        // The summary answers its table and menu; behind the trial check (the stand-in answers
        // -2, no licence) the code fetches no counts and the table stays empty. Refresh sends only the
        // table; a request without an action answers nothing.
        [Fact]
        public void ManagerSummaryShowAndRefresh()
        {
            Browser browser = web.NewBrowserBehindCheck();
            Reply show = browser.Send(Pages.Summary, "action", "show", "id", Pages.Manager).Ok();
            IDictionary<string, object> table = (IDictionary<string, object>)show.Map("summarytable")["tableModel"];
            Assert.Empty((object[])table["rows"]);
            Assert.Contains("\"text\":\"Resource type\"", show.Body);
            Assert.Contains("Configuration-ComputerInfoExport", show.Body);

            Reply refresh = browser.Send(Pages.Summary, "action", "refresh").Ok();
            Assert.Equal(new[] { "summarytable" }, ((IDictionary<string, object>)refresh.Json()).Keys.ToArray());
            Assert.Equal("", browser.Send(Pages.Summary, "id", "x").Ok().Body);
        }

        // From the summary (its menu offers the export), the CSV of all computers lists every
        // registered computer with its group path (the new one has none and is left out); a download
        // without a prepared export answers nothing.
        [Fact]
        public void ExportAllComputersToCsv()
        {
            Browser browser = web.NewBrowserBehindCheck();
            browser.Send(Pages.Summary, "action", "show", "id", Pages.Manager).Ok();
            string csv = browser.Export(Pages.Summary, "", "ComputerInfoExport");
            string[] lines = csv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Version:1.0", lines[0]);
            Assert.StartsWith("Machine name,Identifying name,Group path,MAC address", lines[1]);
            Assert.Contains("\"pc-office-01\",\"pc-office-01\",\"Office\",\"00-16-3E-00-00-01\",\"192.168.0.11\"", csv);
            Assert.Contains("\"pc-office-02\",\"pc-office-02\",\"Office\",\"00-16-3E-00-00-02|00-16-3E-00-10-02\"", csv);
            Assert.Contains("\"pc-sales-01\",\"pc-sales-01\",\"Office\\Sales\"", csv);
            Assert.DoesNotContain("00-16-3E-00-00-99", csv);
            Assert.Equal(6, lines.Length);

            Assert.Equal("", browser.Send(Pages.Summary, "action", "ComputerInfoExport").Ok().Body);
        }

        // The list holds the groups below the root and the new-computer entry;
        // deleting a selection deletes the groups and, for the entry 00000011, the new computers.
        // Nothing selected is refused (7890).
        [Fact]
        public void GroupListAndDelete()
        {
            Browser browser = web.NewBrowserBehindCheck();
            string a = browser.AddGroup(web, "List A"), b = browser.AddGroup(web, "List B");
            string list = Pages.Node("00000001", "CGS");
            Reply show = browser.Send(Pages.GroupList, "action", "show", "id", list).Ok();
            Assert.Contains(a, show.Rows("grouplisttable"));
            Assert.Contains(b, show.Rows("grouplisttable"));
            Assert.Contains("00000011", show.Rows("grouplisttable"));
            Assert.Contains("Resource-DeleteGroup", show.Body);

            Assert.Equal("7890", browser.Send(Pages.GroupList, "action", "deletegroup", "id", list, "selected", "").ErrorCode);

            Reply deleted = browser.Send(Pages.GroupList, "action", "deletegroup", "id", list, "selected", a + "," + b + ",00000011").Ok();
            Assert.Contains("1", deleted.Rows("grouplisttable"));
            Assert.Empty(deleted.Rows("grouplisttable").Intersect(new[] { a, b, "00000011" }));
            Assert.Null(web.Group("List A"));
            Assert.Null(web.Group("List B"));
            Assert.Null(web.Computer(Pages.C4));
            Assert.Equal(deleted.Rows("grouplisttable"), browser.Send(Pages.GroupList, "action", "getdelerrorgroups", "id", list).Ok().Rows("grouplisttable"));
        }

        // A group is added below the root with network and an auto-update time
        // window, a sub-group below it is offered the parent's settings, and an edit renames the
        // sub-group and keeps its window; the new groups show in the list and the group tree. An edit
        // with an empty name is refused (7896).
        [Fact]
        public void AddGroupSubGroupAndEdit()
        {
            Browser browser = web.NewBrowserBehindCheck();
            Assert.Contains("\"aumode\"", browser.Send(Pages.GroupSetting, "action", "adddirectgroup", "id", Pages.Node("00000001", "CGS")).Ok().Body);
            browser.Send(Pages.GroupSetting, "action", "submit_adddirectgroup", "submit", "true", "id", Pages.Node("00000001", "CGS"),
                "parentgroupname", "", "wl_generalgroupname", "Floor", "selectnetwork", "1", "defaultgateway", "10.1.0.1", "subnetmask", "255.255.0.0",
                "autoUpdateCombBox", "ONAtStartup", "autoUpdateTimeCombBox", "Monday", "auHoursCombBox", "3:00", "auApplayTimingCombBox", "Immediately",
                "auRetryCountCombBox", "2", "auRetryIntervalCombBox", "10", "AUlogOnNoExecute", "1", "AULogOffWait", "0",
                "ExecuteTimeCheckbox", "1", "auHoursCombBoxFrom", "9:00", "auHoursCombBoxTo", "18:00").Ok();
            XElement floor = web.Group("Floor");
            Assert.Equal(new[] { "0", "10.1.0.1", "255.255.0.0", "true", "3", "true", "9", "18" },
                new[] { "Parent", "Gateway", "Mask", "AuMon", "AuTime", "AuLogOnNoExecute", "AuStartTime", "AuEndTime" }.Select(floor.Field));
            string floorId = floor.Field("Id");

            Reply offered = browser.Send(Pages.GroupSetting, "action", "addgroup", "id", Pages.Node(floorId, "CG"), "GroupName", "Floor", "GroupId", floorId).Ok();
            Assert.Equal("Floor", offered["parentGroupName"]);
            Assert.Equal("10.1.0.1", offered["defaultgateway"]);
            string roomId = browser.AddGroup(web, "Room", floorId, "Floor");
            Assert.Equal(floorId, web.Group("Room").Field("Parent"));

            string room = Pages.Node(roomId, "CG");
            Assert.Equal("Room", browser.Send(Pages.GroupSetting, "action", "editgroup", "id", room, "GroupName", "Room", "GroupId", roomId).Ok()["wl_groupname"]);
            string[] edit = { "action", "submit_editgroup", "submit", "true", "id", room, "GroupDetailEdit", "true", "oldGroup", roomId,
                "parentgroupname", "Floor", "selectnetwork", "0", "autoUpdateCombBox", "ONAtStartup", "autoUpdateTimeCombBox", "Everyday",
                "auHoursCombBox", "4:00", "auApplayTimingCombBox", "AtNextStartup", "auRetryCountCombBox", "1", "auRetryIntervalCombBox", "5",
                "ExecuteTimeCheckbox", "1", "auHoursCombBoxFrom", "8:00", "auHoursCombBoxTo", "20:00", "wl_generalgroupname" };
            Assert.Equal(room, browser.Send(Pages.GroupSetting, edit.Concat(new[] { "Room 2" }).ToArray()).Ok()["newGroupTreeNode"]);
            Reply edited = browser.Send(Pages.GroupSetting, "action", "editgroup", "id", room, "GroupName", "Room 2", "GroupId", roomId).Ok();
            Assert.Equal(new object[] { "Room 2", true, 8, 20 }, new[] { "wl_groupname", "ExecuteTimeFlag", "startTime", "endTime" }.Select(k => edited[k]));

            Assert.Equal("7896", browser.Send(Pages.GroupSetting, edit.Concat(new[] { "" }).ToArray()).ErrorCode);
            Assert.NotNull(web.Group("Room 2"));

            Assert.Contains(floorId, browser.Send(Pages.GroupList, "action", "refresh", "id", Pages.Node("00000001", "CGS")).Ok().Rows("grouplisttable"));
            Assert.Contains("\"text\":\"Floor\"", browser.Send(Pages.GroupView, "action", "movecomputer", "id", Pages.Node("1", "CG")).Ok().Body);
            Assert.Contains("\"text\":\"Room 2\"", browser.Send(Pages.GroupView, "action", "delayLoad", "id", Pages.Node(floorId, "CG")).Ok().Body);
        }

        // A group's view holds its data, its sub-groups and its computers; refresh adds the
        // network and auto-update tables; delay-load answers the sub-groups of a tree node. A group
        // that does not exist is answered with the server's error.
        [Fact]
        public void GroupViewShowRefreshDelayLoad()
        {
            Browser browser = web.NewBrowserBehindCheck();
            string office = Pages.Node("1", "CG");
            Reply show = browser.Send(Pages.GroupView, "action", "show", "id", office).Ok();
            Assert.Equal("Office", show["groupName"]);
            Assert.Contains("2", show.Rows("grouplisttable"));
            Assert.Equal(new[] { Pages.C1, Pages.C2 }, show.Rows("machinelisttable"));
            Assert.Contains("\"text\":\"pc-office-01\"", show.Body);

            Reply refresh = browser.Send(Pages.GroupView, "action", "refresh", "id", office).Ok();
            Assert.Contains("\"text\":\"Same subnet\"", refresh.Body);
            Assert.Contains("\"text\":\"ON startup\"", refresh.Body);
            Assert.Equal(new[] { Pages.C1, Pages.C2 }, refresh.Rows("machinelisttable"));

            Assert.Contains("\"text\":\"Sales\"", browser.Send(Pages.GroupView, "action", "delayLoad", "id", office).Ok().Body);
            Assert.Equal("group 999 not found", browser.Send(Pages.GroupView, "action", "show", "id", Pages.Node("999", "CG")).Error());
        }

        // From a group's view its checked sub-groups are deleted, then the group itself, and the
        // answer names the list node to open; the delete-error redraw lists what is left. Nothing
        // checked is refused (7890).
        [Fact]
        public void DeleteGroupsFromGroupView()
        {
            Browser browser = web.NewBrowserBehindCheck();
            string wing = browser.AddGroup(web, "Wing");
            string a = browser.AddGroup(web, "Wing A", wing, "Wing"), b = browser.AddGroup(web, "Wing B", wing, "Wing");
            string node = Pages.Node(wing, "CG");
            Assert.Equal(new[] { a, b }, browser.Send(Pages.GroupView, "action", "show", "id", node).Ok().Rows("grouplisttable"));

            Assert.Equal("7890", browser.Send(Pages.GroupView, "action", "deletedirectgroup", "id", node, "parentGroup", wing, "selected", "").ErrorCode);
            Assert.Empty(browser.Send(Pages.GroupView, "action", "deletedirectgroup", "id", node, "parentGroup", wing, "selected", a + "," + b).Ok().Rows("grouplisttable"));
            Assert.Null(web.Group("Wing A"));
            Assert.Null(web.Group("Wing B"));
            Assert.Empty(browser.Send(Pages.GroupView, "action", "getdelerrorgroups", "id", node).Ok().Rows("grouplisttable"));

            Assert.Equal(Pages.Node("00000001", "CGS"), browser.Send(Pages.GroupView, "action", "delete", "id", node, "parentGroup", "0").Ok()["GroupListID"]);
            Assert.Null(web.Group("Wing"));
        }
    }

    public class GroupComputerJobsTests : IClassFixture<WebConsoleFixture>
    {
        private static readonly string Office = Pages.Node("1", "CG"), Lab = Pages.Node("3", "CG");

        private readonly WebConsoleFixture web;

        public GroupComputerJobsTests(WebConsoleFixture web)
        {
            this.web = web;
        }

        private string[] Field(string name, params string[] computers)
        {
            return computers.Select(c => web.Computer(c).Field(name)).ToArray();
        }

        private static Reply OnOffice(Browser browser, string action, params string[] computers)
        {
            return browser.Send(Pages.GroupView, "action", action, "id", Office, "selected", string.Join(",", computers));
        }

        private static void Assign(Browser browser, string scenario, string computer)
        {
            browser.Send(Pages.Assign, "action", "submit_assign", "extensionData", computer, "ScenarioName", scenario).Ok();
        }

        /// <summary>Stops what runs on the two Office computers, clears the interrupt and assigns their scenarios again.</summary>
        private static void Restore(Browser browser)
        {
            OnOffice(browser, "stopsnr", Pages.C1, Pages.C2).Ok();
            OnOffice(browser, "removeinterrupt", Pages.C1, Pages.C2);
            Assign(browser, "Backup-Office", Pages.C1);
            Assign(browser, "Deploy-Win10", Pages.C2);
        }

        // The checked computers of a group's view are deleted and the table is drawn again, as is
        // the delete-error redraw. Nothing checked is refused (7890).
        [Fact]
        public void DeleteComputersFromGroupView()
        {
            Browser browser = web.NewBrowserBehindCheck();
            string sales = Pages.Node("2", "CG");
            Assert.Equal(new[] { Pages.C3 }, browser.Send(Pages.GroupView, "action", "show", "id", sales).Ok().Rows("machinelisttable"));
            Assert.Equal("7890", browser.Send(Pages.GroupView, "action", "deletecomputer", "id", sales, "selected", "").ErrorCode);
            Assert.Empty(browser.Send(Pages.GroupView, "action", "deletecomputer", "id", sales, "selected", Pages.C3 + "," + Pages.C4).Ok().Rows("machinelisttable"));
            Assert.Null(web.Computer(Pages.C3));
            Assert.Null(web.Computer(Pages.C4));
            Assert.Empty(browser.Send(Pages.GroupView, "action", "getdeleteerrormachines", "id", sales).Ok().Rows("machinelisttable"));
        }

        // The move dialog's group tree; two computers move from the group's view to Lab and back,
        // one from its detail view. A move into the group it is in is refused.
        [Fact]
        public void MoveComputers()
        {
            Browser browser = web.NewBrowserBehindCheck();
            string toLab = Convert.ToBase64String(Encoding.ASCII.GetBytes("ComputerGroupTree_3_CG"));
            string toOffice = Convert.ToBase64String(Encoding.ASCII.GetBytes("ComputerGroupTree_1_CG"));
            Assert.Contains("\"text\":\"Lab\"", browser.Send(Pages.GroupView, "action", "movecomputer", "id", Office).Ok().Body);
            string both = Pages.C1 + "," + Pages.C2;
            Assert.Equal("Error: invalidate select for move.",
                browser.Send(Pages.GroupView, "action", "submit_movecomputer", "id", Office, "selGroupID", toOffice, "computers", both).Error());

            Assert.Empty(browser.Send(Pages.GroupView, "action", "submit_movecomputer", "id", Office, "selGroupID", toLab, "computers", both).Ok().Rows("machinelisttable"));
            Assert.Equal(new[] { "3", "3" }, Field("Group", Pages.C1, Pages.C2));
            // Lab keeps its own computer, pc-lab-01.
            Assert.Single(browser.Send(Pages.GroupView, "action", "submit_movecomputer", "id", Lab, "selGroupID", toOffice, "computers", both).Ok().Rows("machinelisttable"));
            Assert.Equal(new[] { "1", "1" }, Field("Group", Pages.C1, Pages.C2));

            Assert.Contains("\"text\":\"Lab\"", browser.Send(Pages.Detail, "action", "movecomputer", "extensionData", Pages.C1).Ok().Body);
            browser.Send(Pages.Detail, "action", "submit_movecomputer", "id", Office, "selGroupID", toLab, "extensionData", Pages.C1).Ok();
            Assert.Equal("3", web.Computer(Pages.C1).Field("Group"));
            browser.Send(Pages.Detail, "action", "submit_movecomputer", "id", Lab, "selGroupID", toOffice, "extensionData", Pages.C1).Ok();
            Assert.Equal("1", web.Computer(Pages.C1).Field("Group"));
        }

        // The checked computers are powered on and shut down from the group's view, one from its
        // detail view. Nothing checked is refused (7890).
        [Fact]
        public void PowerOnAndShutDown()
        {
            Browser browser = web.NewBrowserBehindCheck();
            OnOffice(browser, "poweron", Pages.C1, Pages.C2).Ok();
            Assert.Equal(new[] { "1", "1" }, Field("Power", Pages.C1, Pages.C2));
            Assert.Contains("\"text\":\"Boot\"", OnOffice(browser, "shutdown", Pages.C2).Ok().Body);
            Assert.Equal(new[] { "1", "0" }, Field("Power", Pages.C1, Pages.C2));
            Assert.Equal("7890", OnOffice(browser, "poweron").ErrorCode);

            Assert.Equal(0, browser.Send(Pages.Detail, "action", "shutdown", "id", "pc-office-01", "parentID", Office, "extensionData", Pages.C1).Ok()["powerStatus"]);
            Assert.Equal("0", web.Computer(Pages.C1).Field("Power"));
        }

        // The assigned scenarios of two computers run and stop (the group's view shows each
        // status) and have the interrupt cleared; a scenario error (a restore whose image is missing) is
        // cleared; the detail view stops a run and clears it; the assignment is dispatched (released).
        // Clearing errors where none is refused.
        [Fact]
        public void ExecuteStopAndClearScenario()
        {
            Browser browser = web.NewBrowserBehindCheck();
            Restore(browser);
            Assert.Contains("\"text\":\"Execute\"", OnOffice(browser, "executesnr", Pages.C1, Pages.C2).Ok().Body);
            Assert.Equal(new[] { "1", "1" }, Field("State", Pages.C1, Pages.C2));
            Assert.Contains("\"text\":\"Stop\"", OnOffice(browser, "stopsnr", Pages.C1, Pages.C2).Ok().Body);
            Assert.Equal(new[] { "2", "2" }, Field("State", Pages.C1, Pages.C2));
            Assert.Equal("Error: remove errors.", OnOffice(browser, "removeerror", Pages.C1, Pages.C2).Error());
            OnOffice(browser, "removeinterrupt", Pages.C1, Pages.C2).Ok();
            Assert.Equal(new[] { "0", "0" }, Field("State", Pages.C1, Pages.C2));

            Assign(browser, "Restore-Office", Pages.C1);
            OnOffice(browser, "executesnr", Pages.C1).Ok();
            Assert.Equal("9", web.Computer(Pages.C1).Field("State"));
            OnOffice(browser, "removeerror", Pages.C1, Pages.C2).Ok();
            Assert.Equal("0", web.Computer(Pages.C1).Field("State"));

            OnOffice(browser, "executesnr", Pages.C2).Ok();
            string[] detail = { "id", "pc-office-02", "parentID", Office, "extensionData", Pages.C2, "snrAuStatus", "Interrupted", "action" };
            browser.Send(Pages.Detail, detail.Concat(new[] { "stopsnr" }).ToArray()).Ok();
            Assert.Equal("2", web.Computer(Pages.C2).Field("State"));
            browser.Send(Pages.Detail, detail.Concat(new[] { "removeinterrupt" }).ToArray()).Ok();
            Assert.Equal("0", web.Computer(Pages.C2).Field("State"));

            OnOffice(browser, "dispatchsnr", Pages.C1, Pages.C2).Ok();
            Assert.Equal(new[] { "", "" }, Field("Scenario", Pages.C1, Pages.C2));
            Restore(browser);
        }

        // The batch dialog's title for an action, then power on, shut down, run, stop and dispatch
        // for the computers of the group. A read-only user is refused.
        [Fact]
        public void BatchOperationsOnGroup()
        {
            Browser browser = web.NewBrowserBehindCheck();
            Restore(browser);
            Reply title = browser.Send(Pages.Batch, "action", "poweron", "id", Office, "groupName", "Office").Ok();
            Assert.Equal(new object[] { "Batch Power On", "Office" }, new[] { "memo", "groupName" }.Select(k => title[k]));
            string[] submit = { "submit", "true", "id", Office, "Reflect", "DirectCMPReflect", "action" };
            Func<string, Reply> batch = action => browser.Send(Pages.Batch, submit.Concat(new[] { action }).ToArray());

            batch("submit_poweron").Ok();
            Assert.Equal(new[] { "1", "1" }, Field("Power", Pages.C1, Pages.C2));
            batch("submit_shutdown").Ok();
            Assert.Equal(new[] { "0", "0" }, Field("Power", Pages.C1, Pages.C2));
            Assert.Equal("7907", web.NewBrowserBehindCheck("reader").Send(Pages.Batch, submit.Concat(new[] { "submit_poweron" }).ToArray()).ErrorCode);
            Assert.Equal(new[] { "0", "0" }, Field("Power", Pages.C1, Pages.C2));
            batch("submit_executesnr").Ok();
            Assert.Equal(new[] { "1", "1" }, Field("State", Pages.C1, Pages.C2));
            batch("submit_stopsnr").Ok();
            Assert.Equal(new[] { "2", "2" }, Field("State", Pages.C1, Pages.C2));
            OnOffice(browser, "removeinterrupt", Pages.C1, Pages.C2).Ok();
            batch("submit_dispatchsnr").Ok();
            Assert.Equal(new[] { "", "" }, Field("Scenario", Pages.C1, Pages.C2));
            Restore(browser);
        }

        // The confirmation of two chosen computers offers both assigned scenarios with the
        // computers of the one selected; submitting runs them. Neither computers nor group is refused
        // (7890).
        [Fact]
        public void ExecuteScenarioWithConfirmation()
        {
            Browser browser = web.NewBrowserBehindCheck();
            Restore(browser);
            string[] chosen = { "action", "show", "from", "ComputerGroup", "parentID", Office, "extensionData", Pages.C1 + "," + Pages.C2, "selectScenario" };
            Reply first = browser.Send(Pages.Confirm, chosen.Concat(new[] { "" }).ToArray()).Ok();
            Assert.Equal(new object[] { "Backup-Office", "Deploy-Win10" }, (object[])first["scenarioName"]);
            Assert.Equal("Backup-Office", first["selectScenario"]);
            Assert.Contains("\"text\":\"pc-office-01\"", first.Body);
            Reply second = browser.Send(Pages.Confirm, chosen.Concat(new[] { "Deploy-Win10" }).ToArray()).Ok();
            Assert.Contains("\"text\":\"pc-office-02\"", second.Body);
            Assert.DoesNotContain("\"text\":\"pc-office-01\"", second.Body);

            Assert.Equal("7890", browser.Send(Pages.Confirm, "action", "submit", "parentID", Office).ErrorCode);
            browser.Send(Pages.Confirm, "action", "submit", "parentID", Office, "extensionData", Pages.C1 + "," + Pages.C2).Ok();
            Assert.Equal(new[] { "1", "1" }, Field("State", Pages.C1, Pages.C2));
            Restore(browser);
        }

        // The auto-update notice goes to the checked computers and, from the batch dialog, to the
        // group's computers (one result each); applying a scenario answers the checked computers.
        // Nothing checked is refused (7890).
        [Fact]
        public void AutoUpdateNotifyAndApply()
        {
            Browser browser = web.NewBrowserBehindCheck();
            Func<string[]> results = () => web.Store().Root.Element("AuLogs").Elements().Select(l => l.Field("Computer")).ToArray();
            int before = results().Length;
            OnOffice(browser, "autoupdatenotify", Pages.C1, Pages.C2).Ok();
            Assert.Equal(new[] { "pc-office-01", "pc-office-02" }, results().Skip(before));
            Assert.Equal("7890", OnOffice(browser, "autoupdatenotify").ErrorCode);

            Assert.Equal("Batch Auto Update Notification", browser.Send(Pages.Batch, "action", "autoupdatenotify", "id", Office).Ok()["memo"]);
            browser.Send(Pages.Batch, "action", "submit_autoupdatenotify", "submit", "true", "id", Office, "Reflect", "DirectCMPReflect").Ok();
            Assert.Equal(new[] { "pc-office-01", "pc-office-02" }, results().Skip(before + 2));

            Assert.Equal(Pages.C1 + "," + Pages.C2, OnOffice(browser, "applysnr", Pages.C1, Pages.C2).Ok()["uuidMac"]);
        }

        // The CSV of a group holds its computers; the export of a group that does not exist
        // answers the server's error when it is polled.
        [Fact]
        public void ExportGroupToCsv()
        {
            Browser browser = web.NewBrowserBehindCheck();
            string csv = browser.Export(Pages.GroupView, "id=" + Uri.EscapeDataString(Office));
            string[] lines = csv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.StartsWith("\"Machine name\",\"IP address\",\"MAC address\",\"UUID\"", lines[0]);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("\"pc-office-01\",\"192.168.0.11\",\"00-16-3E-00-00-01\",\"4C4C4544-0031-3010-8051-B7C04F4D3031\",\"Express5800\"", lines[1]);
            Assert.StartsWith("\"pc-office-02\",\"192.168.0.12\",\"00-16-3E-00-00-02\"", lines[2]);

            string missing = Pages.Node("999", "CG");
            browser.Send(Pages.GroupView, "action", "PrepareExportData", "id", missing).Ok();
            Reply poll;
            while ((poll = browser.Send(Pages.GroupView, "action", "QueryIsExportReady", "id", missing)).Status == 200)
            {
                Assert.False((bool)poll["dataisready"]);
                Thread.Sleep(100);
            }
            Assert.Equal("group 999 not found", poll.Error());
        }

        // An export started again while the last one was never fetched gives the new
        // group's computers, not the last file.
        [Fact]
        public void ExportAgainGivesTheNewGroup()
        {
            Browser browser = web.NewBrowserBehindCheck();
            browser.Send(Pages.GroupView, "action", "PrepareExportData", "id", Office).Ok();
            for (int i = 0; !true.Equals(browser.Send(Pages.GroupView, "action", "QueryIsExportReady", "id", Office).Ok()["dataisready"]); i++)
            {
                Assert.True(i < 60);
                Thread.Sleep(100);
            }
            string csv = browser.Export(Pages.GroupView, "id=" + Uri.EscapeDataString(Lab));
            Assert.Contains("\"pc-lab-01\"", csv);
            Assert.DoesNotContain("pc-office", csv);
        }
    }
}
