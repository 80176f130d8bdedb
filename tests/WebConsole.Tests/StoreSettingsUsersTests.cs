// Jobs of the web console through HTTP behind the trial check (which stays in force): the
// image and package store, auto-update results, manager settings, users, licences and the error
// pages, each from its action's `action` values as the view page's form sends them, against the
// management-server stand-in, asserting on the JSON or file the console builds and on what the
// stand-in's store, UserDb.xml and the profile file hold afterwards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Xunit;

public class StoreSettingsUsersTests : IClassFixture<WebConsoleFixture>
{
    private const string Main = "Default.aspx";

    private readonly WebConsoleFixture web;

    public StoreSettingsUsersTests(WebConsoleFixture web)
    {
        this.web = web;
        // An LDAP account in the site copy's user store; AuthManager reads the store once, at the
        // first log-on, which comes after this.
        string userDb = UserDbPath;
        string users = File.ReadAllText(userDb);
        if (!users.Contains("<UserName>ldap</UserName>"))
        {
            File.WriteAllText(userDb, users.Replace("</UserDb>", "<Account><ID>00000009</ID><UserName>ldap</UserName><Password>pw</Password>"
                + "<Authority>PowerUser</Authority><Description /><IsBuiltinUser>false</IsBuiltinUser><IsLdap>true</IsLdap></Account></UserDb>"));
        }
    }

    private string UserDbPath
    {
        get { return Path.Combine(web.SiteDir, "App_Data", "UserDb.xml"); }
    }

    // The package list and its search, a package's and a backup image's detail, a package's
    // install status with its CSV, package execution results with their search and detail, and the
    // file-operation results with their CSV (a file copied and run shows its type and a Detail
    // link); a result detail asked without its index is refused.
    [Fact]
    public void ImageAndPackageStore()
    {
        Browser browser = web.NewBrowserBehindCheck();
        const string list = "Resource/View/Action/PackageListAction.aspx";
        Reply listed = browser.Post(list, "action=show&id=v", Main);
        Assert.Equal(new[] { "7-Zip", "KB5005565", "office00.img", "rhel7" }, Texts(listed, "packagelisttable", 0));
        // The package-type filter offers each PackageKind (0-22) under its value, each with a label.
        string[] kinds = Filter(listed);
        Assert.Equal(Enumerable.Range(0, 23).Select(n => n.ToString()), kinds.Select(k => k.Split('=')[1]));
        Assert.DoesNotContain(kinds, k => k.StartsWith("="));
        Assert.Equal("Other=22", kinds.Last());
        Assert.Equal(new[] { "office00.img" }, Texts(browser.Post(list, "action=RefreshList&id=v&imageTypeSelect=2&packageDisplayOSSelect=&packageDisplayTypeSelect=0&Search_DateStartDate=&Search_DateEndDate=&computername=", Main), "packagelisttable", 0));

        Reply package = browser.Post("Resource/View/Action/PackageImageDetailAction.aspx", "action=show&id=v&packageid=" + Base64("KB5005565"), Main);
        Assert.Equal("Hotfix", Texts(package, "baseinformationtable", 1)[2]);
        Reply backup = browser.Post("Resource/View/Action/BackupImageDetailAction.aspx",
            "action=show&id=v&packageid=" + Base64("office00.img") + "&packagename=" + Base64("office00.img"), Main);
        Assert.Equal("pc-office-01", Texts(backup, "originBaseTable", 1)[0]);
        Assert.Equal(new[] { "7-Zip", "KB5005565" }, Texts(backup, "packageTable", 0));
        Assert.Equal(new[] { "1", "2" }, Texts(backup, "diskTable", 0));

        const string status = "Resource/View/Action/PackageInstallStatusAction.aspx";
        Reply installed = browser.Post(status, "action=show&id=v&packageid=" + Base64("7-Zip"), Main);
        Assert.Equal(new[] { "7-Zip", "4", "1", "2", "0", "1" }, Texts(installed, "baseinformationtable", 1));
        Assert.Equal(new[] { "pc-office-01", "pc-office-02", "pc-sales-01", "pc-lab-01" }, Texts(installed, "PackageInstallStatusListTable", 1));
        Assert.Contains("\"Sales\",\"pc-sales-01\",\"00-16-3E-00-00-03\",\"Unknown\"", browser.Export(status, "id=v&packageid=" + Base64("7-Zip")));

        Browser results = web.NewBrowserBehindCheck();
        const string executed = "Resource/View/Action/PackageExecuteResultListAction.aspx";
        Reply shown = results.Post(executed, "action=show&id=v", Main);
        Assert.Equal(new[] { "KB5005565", "7-Zip" }, Texts(shown, "packagelisttable", 3));
        Assert.Equal(kinds, Filter(shown));
        Assert.Equal(new[] { "KB5005565" }, Texts(results.Post(executed, "action=RefreshList&id=v&packageName=KB&packageDisplayTypeSelect=0&macAddr=&Search_DateStartDate=&Search_DateEndDate=", Main), "packagelisttable", 3));
        const string detail = "Resource/View/Action/PackageExecuteResultDetailAction.aspx";
        Assert.Equal("Package 7-Zip was applied to pc-office-01.", results.Post(detail, "id=v&PackageIndex=2", Main)["DetialInfo"]);
        Assert.Equal(500, results.Post(detail, "id=v", Main).Status);

        results.Post("Resource/Computer/Action/ComputerFileCopyAction.aspx", "submit=1&SrcPath=C:\\Deploy\\Files\\setup.exe&DestPath=C:\\temp"
            + "&Execheckbox=1&ExecuteFileName=setup.exe&extensionData=4C4C4544-0031-3010-8051-B7C04F4D3035:00-16-3E-00-00-05", Main);
        const string files = "Resource/View/Action/FileOperationExecuteResultViewAction.aspx";
        Reply operations = results.Post(files, "action=show&id=v&maxRow=20", Main);
        Assert.Equal(new[] { "Finish", "Error", "Finish" }, Texts(operations, "loglisttable", 0));
        Assert.Equal(new[] { null, "Execute after copy", "Execute after copy" }, Texts(operations, "loglisttable", 3));
        Assert.Equal(new[] { null, "Detail link", "Detail link" }, Texts(operations, "loglisttable", 7));
        Assert.Equal(new[] { "3" }, Texts(operations, "baseinformationtable", 1));
        Assert.Contains("\"Error\",\"2024/01/09 10:05:00\",\"2024/01/09 10:05:01\",\"Execute after copy\"", results.Export(files, "id=v"));
    }

    // The auto-update results, one result's detail, their CSV, the log count setting (a count
    // out of range is replaced by the default), the auto-update control's lists and deleting the
    // results.
    [Fact]
    public void AutoUpdateResults()
    {
        Browser browser = web.NewBrowserBehindCheck();
        const string view = "Resource/View/Action/AutoUpdateResultViewAction.aspx";
        Reply results = browser.Post(view, "action=show&id=v&maxRow=20", Main);
        Assert.Equal(new[] { "pc-office-02", "pc-office-01" }, Texts(results, "AutoUpdateListTable", 2));
        string detailId = (string)Cell(Rows(results, "AutoUpdateListTable")[0], 4)["onclick"];
        detailId = detailId.Split('\'')[1];
        Assert.Equal("The computer is not powered on.",
            browser.Post("Resource/View/Action/AutoUpdateResultDetailAction.aspx", "id=v&Detail=" + detailId, Main)["DetialInfo"]);
        Assert.Contains("\"pc-office-01\",\"00-16-3E-00-00-01\",\"Applied: KB5005565\"", browser.Export(view, "id=v"));
        Assert.Contains("auHoursCombBoxFrom", browser.Post("Common/CustomControl/Action/AutoUpdateControlAction.aspx", "", Main).Body);

        const string count = "Resource/View/Action/AULogNumberSettingAction.aspx";
        Assert.Equal("100", browser.Post(count, "action=show&id=v", Main)["MaxNumber"]);
        Assert.Equal(200, browser.Post(count, "action=submit&id=v&MaxNumber=1", Main).Status);
        Assert.Equal("1", (string)web.Store().Root.Element("Settings").Attribute("AuResultMaxNum"));
        Assert.Single(web.Store().Root.Element("AuLogs").Elements());
        browser.Post(count, "action=submit&id=v&MaxNumber=0", Main);
        Assert.Equal("10000", (string)web.Store().Root.Element("Settings").Attribute("AuResultMaxNum"));

        Assert.Equal(200, browser.Post(view, "action=delete&id=v&maxRow=20", Main).Status);
        Assert.Empty(web.Store().Root.Element("AuLogs").Elements());
        Assert.Empty(Rows(browser.Post(view, "action=refresh&id=v&maxRow=20", Main), "AutoUpdateListTable"));
    }

    // The manager's detail settings (the default kernel listed with its display name, not as
    // deleted; a backup folder inside the image folder is refused), the package web servers (a
    // repeated ID is refused) added, edited, shown and deleted, the download settings, the guard
    // parameters and the manager server detail of this web site.
    [Fact]
    public void ManagerSettings()
    {
        Browser browser = web.NewBrowserBehindCheck();
        const string detail = "Resource/Manager/Action/DetailSettingAction.aspx";
        Reply shown = browser.Post(detail, "action=show&id=v", Main);
        Assert.Equal(@"C:\Deploy\Pho", shown["PHOFolderPath"]);
        Assert.False(((IDictionary<string, object>)shown.Json()).ContainsKey("deletedDefaultIA32KernelID"));
        Assert.Contains("Standard (x64)", shown.Body);
        Reply nested = browser.Post(detail, "action=checkbackupfolder&id=v&backupfolder=" + Uri.EscapeDataString(@"C:\Deploy\Pho2\bk")
            + "&imagefolder=" + Uri.EscapeDataString(@"C:\Deploy\Pho2"), Main);
        Assert.Contains("cannot be a sub-folder", nested.Body);
        Assert.Equal(200, browser.Post(detail, "action=submit&id=v&sharefolderBK=" + Uri.EscapeDataString(@"C:\Deploy\Backup")
            + "&sharefolderPHO=" + Uri.EscapeDataString(@"C:\Deploy\Pho2") + "&ipAddressCombBox=127.0.0.1&clientservicecheckbox=useclientservice"
            + "&hardwareset=90&linuxinstall=150&ErrorStopReboot=1&remotepoweroninterval=4&remotepowerontimeout=12&execcount=6"
            + "&selectdhcp=true&selectdhcptype=0&selectautoosdep=false", Main).Status);
        XElement set = web.Store().Root.Element("DetailSet");
        Assert.Equal(@"C:\Deploy\Backup", (string)set.Attribute("BKFolderPath"));
        Assert.Equal(@"C:\Deploy\Pho2", (string)set.Attribute("PHOFolderPath"));
        Assert.Equal("90", (string)set.Attribute("HW"));

        const string server = "Resource/Manager/Action/PackageWebServerSettingAction.aspx";
        Assert.Equal("add", browser.Post(server, "action=add&id=v", Main)["Actiontype"]);
        browser.Post(server, "action=submit_add&id=v&ServerID=SRV2&ServerURL=http://192.0.2.7/pkg&Port=8080&UserAuthorize-checkBox=1"
            + "&UserName=dl&Password=secret&proxyUse-checkBox=1", Main);
        Reply repeated = browser.Post(server, "action=submit_add&id=v&ServerID=srv2&ServerURL=http://192.0.2.8/pkg&Port=80", Main);
        Assert.Equal(500, repeated.Status);
        Assert.Contains("already exists", repeated.Body);
        browser.Post(server, "action=submit_edit&id=v&ServerID=SRV2&ServerURL=http://192.0.2.9/pkg&Port=8081&autodownloadobject-checkBox=1", Main);
        Assert.Equal("http://192.0.2.9/pkg",
            Texts(browser.Post("Resource/Manager/Action/PackageWebServerDetailAction.aspx", "action=show&id=v&ServerName=SRV2", Main), "baseinformationtable", 1)[1]);
        const string download = "Resource/Manager/Action/DownloadSettingAction.aspx";
        Assert.Equal(new[] { "SRV1", "SRV2" }, Texts(browser.Post(download, "action=show&id=v&serverMaxRow=20", Main), "ServerListTable", 1));
        Assert.Contains("http://192.0.2.9/pkg^8081^SRV2^true^dl^secret^true^false", (string)web.Store().Root.Element("Download").Attribute("Servers"));

        browser.Post(download, "action=submit&id=v&AutoDownload=true&Date=Everyday&Time=4&Address=192.0.2.1&Port=3128", Main);
        browser.Post(download, "action=delete&id=v&Servers=SRV1", Main);
        browser.Post("Resource/Manager/Action/PackageWebServerDetailAction.aspx", "action=delete&id=v&ServerName=SRV2", Main);
        XElement downloads = web.Store().Root.Element("Download");
        Assert.Equal("", (string)downloads.Attribute("Servers"));
        Assert.Equal("Daily|4|192.0.2.1|3128", string.Join("|", new[] { "Frequency", "Time", "ProxyIP", "ProxyPort" }.Select(a => (string)downloads.Attribute(a))));

        const string guard = "Resource/Manager/Action/GuardParameterSettingAction.aspx";
        string[] guarded = { "AddComputer", "DeleteComputer", "AddGroup", "DeleteGroup", "CreateScenario", "UpdateScenario", "DeleteScenario",
            "ApplyScenario", "ReleaseScenario", "ExecuteScenario", "StopScenario", "PowerOnShutdown", "PackageDownloadSetting", "AuOptionSetting", "AuTimeSetting" };
        browser.Post(guard, "action=submit&id=v&" + string.Join("&", guarded.Select(g => g + "=" + (g == "AddComputer" ? "EXCLAMATION" : "NO"))), Main);
        XElement settings = web.Store().Root.Element("Settings");
        Assert.Equal("1|0|0", (string)settings.Attribute("GuardAddComputer") + "|" + (string)settings.Attribute("GuardDeleteComputer") + "|" + (string)settings.Attribute("GuardOnOff"));
        Assert.Equal(1, browser.Post(guard, "action=show&id=v", Main)["AddComputer"]);

        Reply site = browser.Post("Management/ManagerServer/Action/ManagerServerDetailAction.aspx", "action=show&id=v", Main);
        Assert.Contains("\"text\":\"" + new Uri(web.BaseUrl).Authority + "\"", site.Body);
    }

    // Saving the detail settings with the backup folder inside the image folder is refused,
    // as the folder check refuses it, and the folders stay as stored.
    [Fact]
    public void BackupFolderInsideImageFolderIsNotSaved()
    {
        Browser browser = web.NewBrowserBehindCheck();
        const string detail = "Resource/Manager/Action/DetailSettingAction.aspx";
        browser.Post(detail, "action=show&id=v", Main);
        Reply nested = browser.Post(detail, "action=submit&id=v&sharefolderBK=" + Uri.EscapeDataString(@"C:\Deploy\Pho3\bk")
            + "&sharefolderPHO=" + Uri.EscapeDataString(@"C:\Deploy\Pho3") + "&ipAddressCombBox=127.0.0.1&clientservicecheckbox=useclientservice"
            + "&hardwareset=90&linuxinstall=150&ErrorStopReboot=1&remotepoweroninterval=4&remotepowerontimeout=12&execcount=6"
            + "&selectdhcp=true&selectdhcptype=0&selectautoosdep=false", Main);
        Assert.Contains("cannot be a sub-folder", nested.Body);
        Assert.NotEqual(@"C:\Deploy\Pho3\bk", (string)web.Store().Root.Element("DetailSet").Attribute("BKFolderPath"));
    }

    // An administrator adds (a doubled name is refused), edits, lists and deletes a user;
    // the added user logs on behind the check and changes its own password and notice setting; a
    // read-only user is refused the user list.
    [Fact]
    public void Users()
    {
        Browser admin = web.NewBrowserBehindCheck();
        const string setting = "Management/User/Action/UserSettingAction.aspx";
        Assert.Equal(200, admin.Post(setting, "action=submit_add&id=v&username=dave&userpassword=pw&userpermission=3&userdescription=Ops", Main).Status);
        Assert.Equal("7879", admin.Post(setting, "action=submit_add&id=v&username=dave&userpassword=x&userpermission=1", Main).ErrorCode);
        Assert.Equal("Ops", admin.Post(setting, "action=edit&id=v&username=dave", Main)["description"]);
        admin.Post(setting, "action=submit_edit&id=v&username=dave&userpassword=&userpermission=3&userdescription=Night+shift", Main);
        Assert.Equal("pw|3|Night shift", Account("dave", "Password", "Authority", "Description"));
        const string list = "Management/User/Action/UserListAction.aspx";
        Assert.Contains("dave", Texts(admin.Post(list, "action=show&id=v&MAXRow=20", Main), "userListtable", 0));

        Browser dave = web.NewBrowserBehindCheck("dave");
        const string password = "Management/User/Action/ChangePasswordAction.aspx";
        Assert.Equal(true, dave.Post(password, "action=show&id=v", Main)["showNoticeDialog"]);
        Assert.Equal(500, dave.Post(password, "action=submit&changepasswordcheckbox=change&oldpassword=wrong&newpassword=pw2&shownoticecheckbox=show", Main).Status);
        Assert.Equal(200, dave.Post(password, "action=submit&changepasswordcheckbox=change&oldpassword=pw&newpassword=pw2&displaycounts=10,30", Main).Status);
        Assert.Equal("pw2", Account("dave", "Password"));
        Assert.Equal("false|10, 30", Profile("dave"));
        Assert.Equal("10, 30", dave.Post(password, "action=show&id=v", Main)["displaycounts"]);

        admin.Post(list, "action=delete&id=v&username=dave,&MAXRow=20", Main);
        Assert.Null(Account("dave", "Password"));
        Assert.Null(Profile("dave"));

        Assert.Equal("7907", web.NewBrowserBehindCheck("reader").Post(list, "action=show&id=v&MAXRow=20", Main).ErrorCode);
    }

    // The password change of an LDAP account: the console refuses it (7865) and the account
    // keeps its password.
    [Fact]
    public void LdapAccountPasswordChangeIsRefused()
    {
        Reply reply = web.NewBrowserBehindCheck("ldap").Post("Management/User/Action/ChangePasswordAction.aspx",
            "action=submit&changepasswordcheckbox=change&oldpassword=pw&newpassword=pw2&shownoticecheckbox=show", Main);
        Assert.Equal("7865", reply.ErrorCode);
        Assert.Equal("pw", Account("ldap", "Password"));
    }

    // The licence list is empty; registering a key is refused by the stand-in (an empty key
    // by the console first), deleting one answers the still empty list, and log-on still meets the
    // trial check.
    [Fact]
    public void LicencesAreRefused()
    {
        Browser browser = web.NewBrowserBehindCheck();
        const string list = "Management/License/Action/LicenseListAction.aspx";
        Assert.Empty(Rows(browser.Post(list, "action=show&id=v&MAXRow=20", Main), "licenseListTable"));
        const string add = "Management/License/Action/AddLicenseAction.aspx";
        Reply refused = browser.Post(add, "action=submit&id=v&licensekey=ABCD-EFGH-1234", Main);
        Assert.Equal("4", refused.ErrorCode);
        Assert.Contains("cannot be registered", refused.Body);
        Assert.Equal("7896", browser.Post(add, "action=submit&id=v&licensekey=", Main).ErrorCode);
        Assert.Empty(Rows(browser.Post(list, "action=delete&id=v&selected=ABCD-EFGH-1234&MAXRow=20", Main), "licenseListTable"));

        Browser other = web.NewBrowser();
        other.Get("Login.aspx");
        Assert.Equal("7908", other.Post("Common/MainPage/Action/LoginAction.aspx", "action=login&username=admin&password=admin", "Login.aspx").ErrorCode);
    }

    // The 401, 403 and 404 pages; a CSV import whose row lacks a computer name is refused,
    // the 500 page shows that error with the export link, and the export hands over the error's
    // detail as CSV.
    [Fact]
    public void ErrorPagesAndErrorDetailExport()
    {
        Browser browser = web.NewBrowserBehindCheck();
        foreach (string code in new[] { "401", "403", "404" })
        {
            Reply page = browser.Get("Common/ErrorPage/" + code + ".aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains("<h1>" + code + "</h1>", page.Body);
        }

        string error = browser.Upload("Resource/View/Action/ComputerInfoImportAction.aspx", "action=checkimportcondition&fileEncoding=Utf8", "computers.csv",
            "Version: 1.0\r\nHost,Name,Group,MAC,IP,Kernel,KernelName,UUID\r\n,pc-new,\\Office,00-16-3e-00-00-55,192.168.0.55,--,--,--\r\n").Body;
        Assert.Contains("Resource_ComputerInfoImport_Action_checkimportcondition", error);
        Reply shown = browser.Get("Common/ErrorPage/500.aspx?error=" + Uri.EscapeDataString(error));
        Assert.Contains("The operation failed.", shown.Body);
        Assert.Contains("Utility.exportErrorDetail()", shown.Body);
        Reply export = browser.Get("Common/ErrorPage/500.aspx?action=exportErrorDetail");
        Assert.Contains(",pc-new,\\Office,00-16-3e-00-00-55", export.Body);
        Assert.Contains("No computer name.", export.Body);
    }

    /// <summary>The named fields of an account in the site's UserDb.xml joined by "|", or null.</summary>
    private string Account(string user, params string[] fields)
    {
        XElement account = XDocument.Load(UserDbPath).Root.Elements("Account").FirstOrDefault(a => (string)a.Element("UserName") == user);
        return account == null ? null : string.Join("|", fields.Select(f => (string)account.Element(f)));
    }

    /// <summary>NoticeDialog and DisplayCounts of a user's profile in the site's profile file, or null.</summary>
    private string Profile(string user)
    {
        XElement profile = XDocument.Load(Path.Combine(web.SiteDir, "App_Data", "Data", "DpmProfile.xml")).Root.Element("Profiles")
            .Elements("ProfileData").FirstOrDefault(p => (string)p.Element("UserName") == user);
        return profile == null ? null : (string)profile.Element("ProfileProperties").Element("NoticeDialog") + "|" + (string)profile.Element("ProfileProperties").Element("DisplayCounts");
    }

    /// <summary>A name as the console's links carry it (Base64), escaped for a form.</summary>
    private static string Base64(string text)
    {
        return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
    }

    private static object[] Rows(Reply reply, string table)
    {
        return (object[])((IDictionary<string, object>)((IDictionary<string, object>)reply[table])["tableModel"])["rows"];
    }

    private static IDictionary<string, object> Cell(object row, int column)
    {
        return (IDictionary<string, object>)((object[])((IDictionary<string, object>)row)["cells"])[column];
    }

    /// <summary>The package-type filter's entries in the reply, each as label=value.</summary>
    private static string[] Filter(Reply reply)
    {
        return ((object[])((IDictionary<string, object>)reply["packageDisplayTypeCombBox"])["menuitems"]).Select(i =>
        {
            object name;
            IDictionary<string, object> item = (IDictionary<string, object>)i;
            return (item.TryGetValue("name", out name) ? (string)name : "") + "=" + item["action"];
        }).ToArray();
    }

    /// <summary>The texts of one column of a table in the reply.</summary>
    private static string[] Texts(Reply reply, string table, int column)
    {
        return Rows(reply, table).Select(r =>
        {
            object text;
            return Cell(r, column).TryGetValue("text", out text) ? (string)text : null;
        }).ToArray();
    }
}
