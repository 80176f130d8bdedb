// Jobs of the web console behind the trial check (WebConsoleFixture.NewBrowserBehindCheck),
// as the main page's frames and script run them: main frame and perspectives, tree, detail pane,
// table paging and sorting, the share's folder tree and the admin-password confirmation. The
// trial check stays in force and answers expired, so the console opens the Management perspective
// and its trees hold only what an expired trial shows (the resource tree is the server's root).
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MainFrameTests : IClassFixture<WebConsoleFixture>
{
    private const string TopAction = "Common/MainPage/Action/TopAction.aspx";
    private const string BodyAction = "Common/MainPage/BodyAction.aspx";
    private const string DetailAction = "Common/MainPage/Action/DetailAction.aspx";
    private const string MainPage = "Default.aspx";

    private readonly WebConsoleFixture web;

    public MainFrameTests(WebConsoleFixture web)
    {
        this.web = web;
    }

    private static IDictionary<string, object> Dict(object o)
    {
        return (IDictionary<string, object>)o;
    }

    private static IDictionary<string, object> Root(Reply tree)
    {
        return Dict(Dict(tree["tree"])["rootnode"]);
    }

    private static string[] RowIds(Reply table)
    {
        return ((object[])Dict(table["tableModel"])["rows"]).Select(r => (string)Dict(r)["rowId"]).ToArray();
    }

    // The main page carries its texts (global resources) and the top frame the product's
    // version and the body frame; an expired trial opens Management, and TopAction switches.
    [Fact]
    public void MainFrameOpensAndSwitchesPerspective()
    {
        Browser browser = web.NewBrowserBehindCheck();
        Reply main = browser.Get(MainPage);
        Assert.Equal(200, main.Status);
        Assert.Contains("<p>Notice info.</p>", main.Body);

        Reply top = browser.Get("Common/MainPage/Top.aspx");
        Assert.Equal(200, top.Status);
        Assert.Contains("<p>DeploymentManager Version: 6.0 6.0.0</p>", top.Body);
        Assert.Contains("src=\"/Common/Body.aspx\"", top.Body);
        Assert.Equal("Management", Root(browser.Post(BodyAction, "action=RefreshTree", MainPage))["text"]);

        Assert.Equal(200, browser.Post(TopAction, "PerspectiveName=Monitor", MainPage).Status);
        Assert.Equal("40000000", Root(browser.Post(BodyAction, "action=RefreshTree", MainPage))["id"]);
    }

    // Each perspective's tree, refreshed for the user; user management is the administrator's.
    [Theory]
    [InlineData("admin", "Management", "50000000", "50000001")]
    [InlineData("power", "Management", "50000000", "")]
    [InlineData("admin", "Resource", "00000001", "")]
    [InlineData("admin", "Monitor", "40000000", "")]
    public void TreeOfEachPerspective(string user, string perspective, string rootId, string children)
    {
        Browser browser = web.NewBrowserBehindCheck(user);
        browser.Post(TopAction, "PerspectiveName=" + perspective, MainPage);
        Reply tree = browser.Post(BodyAction, "action=RefreshTree&expandnodes=&treeNodeId=", MainPage);
        Assert.Equal(200, tree.Status);
        Assert.Equal(rootId, Root(tree)["id"]);
        Assert.Equal(rootId, Dict(tree["tree"])["selected"]);
        Assert.Equal(children, string.Join(",", ((object[])Root(tree)["children"]).Select(c => Dict(c)["id"])));

        Reply sub = browser.Post(BodyAction, "action=delayLoad&id=" + rootId + "&currenttorootnodes=" + rootId, MainPage);
        Assert.Equal(Root(tree)["text"], ((object[])sub["parentnames"]).Single());
        Assert.Equal(children, string.Join(",", ((object[])sub["subTree"]).Select(c => Dict(c)["id"])));
    }

    // A node opens its detail page, and its action (same request, action=show) the pane's data.
    [Theory]
    [InlineData("Management", "50000000", "ManagementDetail", "functionlisttable", 1)]
    [InlineData("Management", "50000001", "UserList", "userListtable", 3)]
    [InlineData("Resource", "00000001", "ManagerSummary", "summarytable", 0)]
    [InlineData("Monitor", "40000000", "MonitorSummary", "functionlisttable", 5)]
    public void DetailPaneOfEachNodeKind(string perspective, string id, string page, string table, int rows)
    {
        Browser browser = web.NewBrowserBehindCheck();
        browser.Post(TopAction, "PerspectiveName=" + perspective, MainPage);
        browser.Post(BodyAction, "action=RefreshTree", MainPage);

        Reply view = browser.Post(DetailAction, "id=" + id + "&requestUrl=1", MainPage);
        Assert.Equal(200, view.Status);
        Assert.Contains("<h1>" + page + "</h1>", view.Body);

        Reply data = browser.Post(DetailAction, "id=" + id + "&requestActionUrl=1&action=show", MainPage);
        Assert.Equal(200, data.Status);
        Assert.Equal(rows, ((object[])Dict(Dict(data[table])["tableModel"])["rows"]).Length);
        Assert.Equal(id, Dict(((object[])Dict(data["nodepath"])["menuitems"]).Last())["action"]);
    }

    // The user list's table (admin, power, reader) paged two rows a page, then sorted by name
    // descending, from the table the detail pane keeps.
    [Fact]
    public void TablePagesAndSorts()
    {
        Browser browser = web.NewBrowserBehindCheck();
        browser.Post(BodyAction, "action=RefreshTree", MainPage);
        browser.Post(DetailAction, "id=50000001&requestActionUrl=1&action=show", MainPage);

        Reply page = browser.Post("Common/TableAction/TableMultiPageAction.aspx", "tableviewid=userListTable&currentpage=2&maxrows=2", MainPage);
        Assert.Equal(200, page.Status);
        Assert.Equal(2, page["totalPages"]);
        Assert.Equal(new[] { "reader" }, RowIds(page));

        Reply sorted = browser.Post("Common/TableAction/TableSortAction.aspx", "tableviewid=userListTable&column=0&isasc=false", MainPage);
        Assert.Equal(200, sorted.Status);
        Assert.Equal(new[] { "reader", "power" }, RowIds(sorted));
    }

    // The manager's share as the stand-in keeps it: a drive's folders, a folder's files.
    [Fact]
    public void FolderTreeOfTheShare()
    {
        Browser browser = web.NewBrowserBehindCheck();
        string[] files = web.Store().Root.Element("Shares").Elements("Entry")
            .Where(e => (string)e.Attribute("Type") == "1" && ((string)e.Attribute("Path")).StartsWith(@"C:\Deploy\Files\"))
            .Select(e => ((string)e.Attribute("Path")).Substring(@"C:\Deploy\Files\".Length)).ToArray();
        Assert.NotEmpty(files);

        Reply folders = browser.Post("Common/FolderTreeAction/GetFolderTreeDataAction.aspx", "id=0&type=folder&path=C:&filter=", MainPage);
        Assert.Contains("Deploy", Texts(folders));

        Reply fileList = browser.Post("Common/FolderTreeAction/GetFolderTreeDataAction.aspx", @"id=0&type=file&path=C:\Deploy\Files&filter=", MainPage);
        Assert.Equal(200, fileList.Status);
        Assert.Equal(@"C:\Deploy\Files", Dict(fileList["foldertree"])["currentPath"]);
        Assert.Equal(files, Texts(fileList).Where(t => t != null).ToArray());
    }

    private static string[] Texts(Reply folderTree)
    {
        object text;
        return ((object[])Dict(folderTree["foldertree"])["nodes"]).Select(n => Dict(n).TryGetValue("text", out text) ? (string)text : null).ToArray();
    }

    // The logged-on administrator's password confirms a guarded operation; a wrong one is
    // refused with 7909.
    [Theory]
    [InlineData("admin", 200, null)]
    [InlineData("wrong", 500, "7909")]
    public void AdminPasswordConfirmation(string password, int status, string errorCode)
    {
        Browser browser = web.NewBrowserBehindCheck();
        Reply reply = browser.Post("Common/GuardParameterAction/CheckGuardParameterAction.aspx", "action=submit&password=" + password, MainPage);
        Assert.Equal(status, reply.Status);
        if (errorCode == null)
        {
            Assert.Equal("password", reply["password"]);
        }
        else
        {
            Assert.Equal(errorCode, reply.ErrorCode);
        }
    }
}
