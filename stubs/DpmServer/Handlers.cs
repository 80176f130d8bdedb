/*
 * Stands in for the management server's command handling: one handler per request code that CaltetixDpmCommand
 * sends (Old: old-API request id; New: new-API request code after 63). Each handler reads the
 * request body exactly as the command's processor Packs it, works on the store, and writes the
 * body the processor's UnPack reads. Licences stay refused: the trial check answers -2 (expired),
 * licence registration and deletion answer an error, and the licence list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caltetix.Dpm.Model;

namespace DpmServer
{
    partial class Server
    {
        /// <summary>
        /// Fills the two tables Old and New, inside the constructor, with one handler per request
        /// code. Each handler takes the request's Wire and the caller's Conn. The constants and ATS
        /// build layout strings of type-tagged field names. One layout is handed to Get when a
        /// request is read and to Put when a reply is written, as GUARD is by Old[19] and Old[7],
        /// so changing a shared layout changes every handler that uses it. Handlers read their
        /// request fields, work on the records reached through db, and write a reply. Errors go out
        /// through Store.Fail or a thrown DpmError. The update lock sits in the fields lockHolder
        /// and lockSeq, while Conn carries the caller's LockId, AuCursor and Polling list between
        /// requests.
        /// </summary>
        const string WD7 = " b:Mon b:Tue b:Wed b:Thu b:Fri b:Sat b:Sun ", WDT = " S:PoweronTime S:ShutdownTime b:ForceShutdown ";
        const string ATSID = " S:UUID S:MAC S:ComputerName i:GroupId S:GroupName ";
        const string EXEC = " S:ExPoweronTime S:ExShutDownTime b:ExForceShutdown ";
        const string SCHED = " i:ScenarioSchedule S:ScheduleTime b:ComputerSchedule b:Timing " + EXEC + WD7 + WDT;
        const string NET = " b:NetworkSign S:Gateway S:Mask ";
        const string GUARD = "h:AddComputer h:DeleteComputer h:AddGroup h:DeleteGroup h:CreateScenario h:UpdateScenario h:DeleteScenario h:AssignmentScenario h:RelaseScenario h:ExecutionScenario h:StopScenario h:ChangeClientPassword h:OnOff h:DIBExec h:DownloadSetting h:AuOptionSetting h:AuTimeSetting";
        const string DETAIL = "i:LicenseCount S:ServerName L:IPAddress S:IPAddressSelect S:SubnetMask S:PHOFolderPath b:OperateWithClientService b:AutoUpgrade S:BKFolderPath S:DefaultKernel_IA32 S:DefaultKernel_IPF i:HW i:MakePartition i:PartitionFormat i:Download i:PreparationInstall i:SetupTextMode i:ConvertFileSystem i:Grafical i:UpdateSystem i:SPHotfix i:InstallApplication i:InstallLinux i:MagicPacket i:WakeOnLan i:ExecCount b:DHCPServerless b:CopyBios b:ErrorStop b:AodEnable i:AodConcurrency i:AodWaitingTimeout S:AodGroupName S:AodOSId S:AodOSName S:AodScenarioName S:AodOSType S:AodOSPasswordSalt S:AodOSPassword L:AodModelNamePattern S:AodUserPasswordSalt S:AodUserPassword i:AodProtocol i:AodPort";
        const string DOWNLOAD = "T(SiSbSSbbSi):Servers S:UsedServerId b:AutoDownload S:Frequency" + WD7 + WDT + "i:Time S:ProxyIP i:ProxyPort";
        const string SCN = "i:GroupId ?S:GroupName S:GroupPath S:Name S:UpdateTime i:Tag L:HwImage L:HwSelect T(SS):OsKind S:OsSelect b:SetParameterFile L:FileName S:FileNameSelect L:OemDriver S:OemDriverSelect L:SystemUpdate S:SystemUpdateSelect T(SP):Hotfix T(SP):HotfixSelect b:HfUpdateAtOnce i:HfMode i:HfTargetMax i:HfWaitMax T(SPi):Application T(SPi):ApplicationSelect b:ApUpdateAtOnce i:ApMode i:ApTargetMax i:ApWaitMax b:SelectBackupRestore i:SelectBackup S:ImageFileName L:BackupDisk L:RestoreFrom L:RestoreTo i:BkTargetMax i:BkWaitMax i:StoresBackupFileNumber i:VerifyLevel i:ImageType ?S:BackupComment i:BackupMode b:Reboot b:Shutdown i:RetryCount S:UpAppAddress S:BackResIPAddress i:TTL b:MaxTransRate i:MaxTransRateValue b:CompressionData b:HidePartition";
        const string PKG = "S:Name S:Description i:PackageType S:DisplayName S:DisplayVersion S:QNumber S:MajorVersion S:MinorVersion S:Created T(SS):OsLanguages S:BaseOnSP S:FixInSP";
        const string BACKUP = "S:ServerVersion S:ServerIP S:Date S:Time S:ComputerName S:UUID S:MAC S:IP S:OSName S:Reserved S:LanguageID S:SP T(SSiS):Packages T(U):Hotfixes T(U):Apps S:DiskInfo S:Name S:ImageFilePath b:Compress i:VerifyLevel S:BackupDiskInfo b:IgnoreHideDisk S:Description S:BackupTime S:ImageFileSize i:ImageType";
        const string CREATEPKG = "S:Name i:CreateKind S:Description S:ReleaseDate i:Level S:QNumber S:MajorVersion S:MinorVersion L:Folders S:ExecFile S:InstallParam b:BootAfterInstall b:InstallAlone T(SSi):PkgFiles T(SSSii):PkgRegs";
        const string CREATELINUX = "S:Name S:DPMServerIP i:InstallOS b:UEFIMode S:Keyboard S:Timezone S:NFSServer S:Device S:BootDirectory b:NewInstallBootLoader S:GRUBPassword i:Location S:KernelParam b:ClearMBR i:PartitionSetting b:InitDiskLabel b:AutoSetPartition T(SSiiibbiSSb):Partitions S:HostName i:NetworkType S:IpAddress S:NetMask S:Gateway S:NameServer b:ShadowPassword b:MD5 S:NisDomain S:NisServer S:LdapServer S:LdapBaseDN S:Krb5Realm S:Krb5KDC S:Krb5AdminServer S:HesiodLHS S:HesiodRHS b:EnableFirewall S:Incoming S:Port b:SetXWindow i:Desktop b:StartXWindow L:Packages b:NoChroot S:Interpreter L:Scripts";
        const string PREPWIN = "S:Scenario b:CreateAlways b:SkipMasterFileFlag S:ServerName S:UUID S:MAC i:OSType S:UserName S:CompName S:ProductKey S:AdminPasswd";
        const string NICWIN = "S:Mac L:Ip L:Mask L:Gw L:Dns L:Wins L:Ipv6 i:Dhcpv6 b:RouterDiscovery L:Dnsv6 L:Prefixv6 L:Gwv6";
        const string PREPLINUX = "S:Scenario b:CreateAlways b:SkipMasterFileFlag S:ServerName S:UUID S:MAC S:ProductKey S:RootPasswd";
        const string NICLINUX = "S:Mac L:Ip L:Mask L:Gw L:Ipv6 i:Dhcpv6 L:Dnsv6 L:Prefixv6 L:Gwv6 S:HostNameForIP";
        const string PARAFILE = "S:Scenario S:HostName S:TimeZone S:RootPassword S:IP S:DNSServer S:NetMask S:GateWay S:NFSIP S:BootDir S:MAC";
        static string ATS(bool full) { return "i:Mode" + WD7 + (full ? WDT : "") + "i:Time i:SetupMode i:RetryCount i:InternalTime b:LogOnNoExecute b:LogOffWait b:ExecuteTimeFlag i:StartTime i:EndTime"; }

        readonly Dictionary<int, Action<Wire, Conn>> Old = new Dictionary<int, Action<Wire, Conn>>(), New = new Dictionary<int, Action<Wire, Conn>>();

        // ---- request helpers: each reads its fields before it looks anything up ----
        Rec Cmp(Wire w) { string u = w.S(), m = w.S(); return db.Cmp(u, m); }
        List<Rec> CmpList(Wire w) { var ids = Enumerable.Range(0, w.I32()).Select(i => new[] { w.S(), w.S() }).ToList(); return ids.Select(p => db.Cmp(p[0], p[1])).ToList(); }
        /// <summary>The computers of a group-wide action: direct ones (reflect true) or all below.</summary>
        List<Rec> GrpCmps(int gid, bool direct) { db.GrpOrFail(gid); return db.Cmps(gid, !direct).ToList(); }
        static IEnumerable<Rec> Page(IEnumerable<Rec> l, int begin, int count) { return count <= 0 || begin <= 0 ? l : l.Skip(begin - 1).Take(count); }
        static int PageNo(int begin, int count) { return count <= 0 || begin <= 0 ? 1 : (begin - 1) / count + 1; }
        /// <summary>Orders by the field the key numbers (1-based, negative for descending).</summary>
        static IEnumerable<Rec> Sort(IEnumerable<Rec> l, int key, params string[] fields)
        {
            int k = Math.Abs(key) - 1;
            if (k < 0 || k >= fields.Length) return l;
            var o = l.OrderBy(r => r[fields[k]], StringComparer.OrdinalIgnoreCase);
            return key < 0 ? o.Reverse() : o;
        }
        void Counts(Wire w, Rec g)
        {
            int id = g.I("Id");
            w.W(db.SubGrps(id, false).Count()).W(db.SubGrps(id, true).Count()).W(db.Cmps(id, false).Count()).W(db.Cmps(id, true).Count());
        }
        void SCounts(Wire w, Rec g)
        {
            int id = g.I("Id");
            w.W(db.SubSGrps(id, false).Count()).W(db.SubSGrps(id, true).Count()).W(db.Scns(id, false).Count()).W(db.Scns(id, true).Count());
        }
        void PutScn(Wire w, Rec s, bool full)
        {
            var r = s.Copy();
            var g = db.SGrp(s.I("Group"));
            r.Set("GroupId", s.I("Group")).Set("GroupName", g == null ? "" : g["Name"]).Set("GroupPath", db.SPath(g));
            w.Put(SCN, Packages(r), "", full);
        }
        /// <summary>A scenario lists the packages the server holds: update packages (hot fixes,
        /// service packs) with their default parameter, and the others with their create kind too.</summary>
        Rec Packages(Rec r)
        {
            var l = db.Images.Where(i => i.I("Type") == (int)ImageKind.Package).ToList();
            Func<Rec, bool> upd = i => i.I("PackageType") == (int)PackageKind.HotFix || i.I("PackageType") == (int)PackageKind.ServicePack;
            r["Hotfix"] = string.Join("|", l.Where(upd).Select(i => i["Name"] + "^" + i["CustomParameter"]));
            r["Application"] = string.Join("|", l.Where(i => !upd(i)).Select(i => i["Name"] + "^" + i["CustomParameter"] + "^" + i.I("CreateKind")));
            return r;
        }
        /// <summary>A scenario sent by AddScenarioInfo/UpdateScenarioInfo: the SCN layout in request
        /// form (CaltetixDpmCommand's ScenarioInfoSendProtocol), parameter strings with an i32 length.</summary>
        Rec GetScn(Wire w) { var r = new Rec(); w.Get(SCN, r); return r; }
        void Power(Rec c, bool on)
        {
            if (on && c["Reachable"] == "false") { c.Set("State", 8).Set("Power", (int)PowerStatus.Unknown); db.Event("WOLError", c); return; }
            c.Set("Power", (int)(on ? PowerStatus.Boot : PowerStatus.ShutDown));
            db.Event(on ? "PowerOn" : "PowerOff", c);
        }
        void Clear(Rec c, bool finish, bool error, bool stop, bool wol)
        {
            int s = c.I("State");
            if (s == 9 && error || s == 2 && stop || s == 8 && wol) c.Set("State", 0).Set("ErrorCode", "").Set("ErrorMessage", "").Set("ErrorDetail", "");
            if (finish) c.Set("Done", false);
        }
        /// <summary>The phases of the computer's scenario (one per kind bit), and the one it is in.</summary>
        int Phases(Rec c) { return Math.Max(1, Convert.ToString(Store.Kind(db.Scn(c["Scenario"], false)), 2).Count(b => b == '1')); }
        static int Phase(Rec c, int prog, int phases) { return Math.Min(phases, prog * phases / 100 + (c.I("State") == 1 ? 1 : 0)); }
        void AddComputer(Wire w, Rec r)
        {
            var g = db.Grp(r.I("GroupId")) ?? db.GrpByPath(r["GroupPath"]);
            if (g == null) Store.Fail("no group is given for " + r["Name"]);
            var c = db.Cmp(r["Uuid"], r["Macs"], false);
            if (c != null && c.I("Group") >= 0) Store.Fail(c["Name"] + " is already registered with the same UUID or MAC address");
            if (r["Scenario"] != "") db.Scn(r["Scenario"]);
            if (c == null) db.Computers.Add(c = new Rec().Set("Id", Store.NextId(db.Computers)).Set("Power", (int)PowerStatus.Unknown));
            foreach (var k in r.V.Keys.Where(k => k != "GroupId" && k != "GroupPath")) c[k] = r[k];
            c.Set("Group", g.I("Id")).Set("Updated", Store.Now).Set("KernelName", Kernel(c));
            foreach (var k in g.V.Keys.Where(k => k.StartsWith("Au"))) c[k] = g[k];
        }
        string Kernel(Rec c) { var k = db.Kernels.FirstOrDefault(x => x["Id"] == c["KernelId"]); return k == null ? c["KernelId"] : k["Name"]; }
        void DelCheck(IEnumerable<Rec> cmps) { var c = cmps.FirstOrDefault(x => x.I("State") == 1); if (c != null) Store.Fail(c["Name"] + " is executing a scenario"); }
        static string Parent(string p) { int i = p.TrimEnd('\\').LastIndexOf('\\'); return i < 0 ? "" : p.Substring(0, i); }
        static string Leaf(string p) { return p.Substring(p.LastIndexOf('\\') + 1); }
        static string Norm(string p) { return (p ?? "").Replace('/', '\\').TrimEnd('\\'); }
        IEnumerable<Rec> Children(IEnumerable<Rec> l, string path)
        {
            path = Norm(path);
            return l.Where(e => path == "" ? e.I("Type") == (int)FileType.Driver : string.Equals(Parent(Norm(e["Path"])), path, StringComparison.OrdinalIgnoreCase));
        }

        public Server()
        {
            // ---- session, lock, trial, licences, static lists ----
            Old[52] = (w, cn) =>
            {
                if (lockHolder != null && lockHolder != cn.LockId) Store.Fail("the update privilege is held by another client");
                w.T(cn.LockId = lockHolder = lockHolder ?? "LOCK" + ++lockSeq);
            };
            Old[53] = (w, cn) =>
            {
                var id = w.S();
                if (lockHolder != null && id != lockHolder) Store.Fail("lock " + id + " is not the one held");
                lockHolder = cn.LockId = null;
            };
            Old[51] = (w, cn) => w.W(-2);
            Old[6] = (w, cn) => w.W(0).W(0).W(db.Registered.Count());
            Old[17] = (w, cn) => { w.S(); throw new DpmError(4, "licence keys cannot be registered on this server"); };
            Old[16] = (w, cn) => { w.S(); throw new DpmError(4, "licence keys cannot be deleted on this server"); };
            Old[45] = (w, cn) => { if (w.ES() != db.Settings["AdminPassword"]) throw new DpmError(5, "the password is not correct"); };
            Old[28] = (w, cn) => { string o = w.ES(), n = w.ES(); if (o != db.Settings["AdminPassword"]) throw new DpmError(5, "the password is not correct"); db.Settings["AdminPassword"] = n; };
            Old[36] = (w, cn) => { w.B(); db.Settings["ClientPassword"] = w.ES(); };
            New[301] = (w, cn) => { w.I32(); w.W(db.Oses.Count); db.Oses.ForEach(o => w.T(o["Id"]).T(o["Name"])); };
            New[302] = (w, cn) => { w.I32(); w.W(db.Languages.Count); db.Languages.ForEach(o => w.T(o["Id"]).T(o["Name"])); };
            New[342] = (w, cn) => { w.W(db.Kernels.Count); db.Kernels.ForEach(k => w.Put("S:Arch S:Id L:DispNames", k)); };

            // ---- manager settings ----
            Old[7] = (w, cn) => w.Put(GUARD, db.Settings, "Guard");
            Old[19] = (w, cn) => w.Get(GUARD, db.Settings, "Guard");
            Old[9] = (w, cn) => db.DetailSet.Set("CopyBios", w.B());
            New[10] = (w, cn) => { w.I32(); w.Put(DETAIL, db.DetailSet.Copy().Set("LicenseCount", 0)); };
            New[11] = (w, cn) => { w.Get(DETAIL, db.DetailSet); db.DetailSet.Set("LicenseCount", 0); w.W(0); };
            New[312] = (w, cn) => { w.I32(); w.Put(DOWNLOAD, db.Download); };
            New[311] = (w, cn) => { w.Get(DOWNLOAD, db.Download); w.W(0); };
            New[310] = (w, cn) => { w.I32(); w.Put("i:MaxClient i:MaxTransferRate b:MaxTransferRateControl i:AuDefault" + ATSID + ATS(true), db.AuOption); };
            New[309] = (w, cn) => { w.Get("i:MaxClient i:MaxTransferRate b:MaxTransferRateControl i:AuDefault" + ATSID + ATS(true), db.AuOption); w.W(0); };
            New[315] = (w, cn) => { w.I32(); w.W(1).T(Math.Max(1, db.Settings.I("AuResultMaxNum")).ToString()); };
            New[306] = (w, cn) =>
            {
                w.I32();
                int n = int.Parse(w.S());
                db.Settings.Set("AuResultMaxNum", n);
                if (db.AuLogs.Count > n) db.AuLogs.RemoveRange(0, db.AuLogs.Count - n);
                w.W(0);
            };

            // ---- computer groups ----
            Old[0] = (w, cn) => w.Ts(db.Groups.Select(g => g["Id"])).Ts(db.Scenarios.Select(s => s["Name"]));
            Old[1] = (w, cn) =>
            {
                var g = db.GrpOrFail(w.I32());
                var p = db.Grp(g.I("Parent"));
                w.W(g.I("Id")).T(g["Name"]).W(g.I("Parent")).T(p == null ? "" : p["Name"]);
                Counts(w, g);
                w.Put(NET, g).Put(ATS(true), g, "Au");
            };
            Old[10] = (w, cn) =>
            {
                var g = new Rec();
                w.Get("S:Name i:Parent" + NET, g);
                w.Get(ATS(true), g, "Au");
                if (g.I("Parent") != 0) db.GrpOrFail(g.I("Parent"));
                db.CheckName(db.Groups, "Parent", g.I("Parent"), g["Name"]);
                db.Groups.Add(g.Set("Id", Store.NextId(db.Groups)));
            };
            New[319] = (w, cn) =>
            {
                var r = new Rec();
                w.Get("i:Two i:Id S:Name" + NET + "i:NetReflect", r);
                w.Get(ATS(true), r, "Au");
                w.Get("i:TimeReflect", r);
                var g = db.GrpOrFail(r.I("Id"));
                db.CheckName(db.Groups, "Parent", g.I("Parent"), r["Name"], g);
                foreach (var k in r.V.Keys.Where(k => k != "Two" && k != "Id" && !k.EndsWith("Reflect"))) g[k] = r[k];
                var net = Wire.Tokens(NET).Select(t => t[1]);
                if (r.I("NetReflect") != 0) foreach (var c in db.Cmps(g.I("Id"), r.I("NetReflect") == (int)ReflectSign.SubordinateCMPReflect)) foreach (var k in net) c[k] = g[k];
                if (r.I("TimeReflect") != 0) foreach (var c in db.Cmps(g.I("Id"), r.I("TimeReflect") == (int)ReflectSign.SubordinateCMPReflect)) foreach (var k in g.V.Keys.Where(k => k.StartsWith("Au"))) c[k] = g[k];
                w.W(0);
            };
            Old[26] = (w, cn) =>
            {
                var g = db.GrpOrFail(w.I32());
                var ids = new HashSet<int>(db.SubGrps(g.I("Id"), true).Select(x => x.I("Id"))) { g.I("Id") };
                DelCheck(db.Cmps(g.I("Id"), true));
                db.Computers.RemoveAll(c => ids.Contains(c.I("Group")));
                db.Groups.RemoveAll(x => ids.Contains(x.I("Id")));
            };
            Old[41] = (w, cn) => { string p = w.S(), n = w.S(); var g = db.GrpByPath(p); db.CheckName(db.Groups, "Parent", g.I("Parent"), n, g); g["Name"] = n; };
            New[349] = (w, cn) =>
            {
                string sp = w.S(), dp = w.S();
                var g = db.GrpByPath(sp);
                var d = Norm(dp) == "" ? null : db.GrpByPath(dp);
                if (d != null && (d == g || db.SubGrps(g.I("Id"), true).Contains(d))) Store.Fail("a group cannot be moved below itself");
                db.CheckName(db.Groups, "Parent", d == null ? 0 : d.I("Id"), g["Name"], g);
                g.Set("Parent", d == null ? 0 : d.I("Id"));
            };
            New[328] = (w, cn) =>
            {
                int id = w.I32();
                if (id != 0) db.GrpOrFail(id);
                var l = db.SubGrps(id, false).ToList();
                w.W(l.Count);
                l.ForEach(g => { w.W(g.I("Id")).T(g["Name"]); Counts(w, g); });
            };
            New[346] = (w, cn) =>
            {
                w.W(db.Groups.Count);
                db.Groups.ForEach(g => { w.W(g.I("Id")).T(g["Name"]).W(g.I("Parent")); Counts(w, g); });
                w.W(db.ScenarioGroups.Count);
                db.ScenarioGroups.ForEach(g => { w.W(g.I("Id")).T(g["Name"]).W(g.I("Parent")); SCounts(w, g); });
            };
            New[330] = (w, cn) => w.W(db.Computers.Count(c => c.I("Group") < 0));
            New[316] = (w, cn) =>
            {
                int begin = w.I32(), key = w.I32(), count = w.I32();
                var l = Page(Sort(db.Computers.Where(c => c.I("Group") < 0), key, "Uuid", "Macs", "Ips"), begin, count).ToList();
                w.W(l.Count);
                l.ForEach(c => w.T(c["Uuid"]).T(c["Macs"]).T(c["Ips"]));
            };
            New[351] = (w, cn) => db.Computers.RemoveAll(c => c.I("Group") < 0);
            New[329] = (w, cn) =>
            {
                Func<ImageKind, int> n = k => db.Images.Count(i => i.I("Type") == (int)k);
                var reg = db.Registered.ToList();
                w.W(reg.Count).W(db.Scenarios.Count).W(db.Images.Count).W(reg.Count(c => c.I("State") == 1)).W(reg.Count(c => c.I("State") == 9 || c.I("State") == 8))
                 .W(reg.Count(c => c.I("State") == 2)).W(n(ImageKind.Package)).W(n(ImageKind.Backup)).W(n(ImageKind.HW)).W(n(ImageKind.OS));
            };
            // group-wide actions: i32 GroupId, bool direct, then the action's own fields
            New[336] = (w, cn) => GrpCmps(w.I32(), w.B()).ForEach(c => Power(c, true));
            New[337] = (w, cn) => GrpCmps(w.I32(), w.B()).ForEach(c => Power(c, false));
            New[334] = (w, cn) => { var l = GrpCmps(w.I32(), w.B()).Where(c => c.I("State") != 1 && c["Scenario"] != "").ToList(); if (l.Count == 0) Store.Fail("no computer of the group has a scenario to execute"); l.ForEach(db.Start); };
            New[335] = (w, cn) => GrpCmps(w.I32(), w.B()).ForEach(db.Stop);
            New[333] = (w, cn) =>
            {
                int gid = w.I32(); bool d = w.B();
                var r = new Rec();
                w.Get("S:Scenario i:ScenarioSchedule S:ScheduleTime", r);
                if (r["Scenario"] != "") db.Scn(r["Scenario"]);
                GrpCmps(gid, d).ForEach(c => { foreach (var k in r.V.Keys) c[k] = r[k]; });
            };
            New[338] = (w, cn) =>
            {
                int gid = w.I32(); bool d = w.B();
                var r = new Rec();
                w.Get(NET, r);
                foreach (var k in r.V.Keys) db.GrpOrFail(gid)[k] = r[k];
                GrpCmps(gid, d).ForEach(c => { foreach (var k in r.V.Keys) c[k] = r[k]; });
            };
            New[339] = (w, cn) =>
            {
                int gid = w.I32(); bool d = w.B();
                var r = new Rec();
                w.Get(ATS(false), r, "Au");
                foreach (var k in r.V.Keys) db.GrpOrFail(gid)[k] = r[k];
                GrpCmps(gid, d).ForEach(c => { foreach (var k in r.V.Keys) c[k] = r[k]; });
            };
            New[357] = (w, cn) =>
            {
                int gid = w.I32(); bool d = w.B(); string scn = w.S(); int begin = w.I32(), count = w.I32();
                var l = GrpCmps(gid, d);
                w.Ts(l.Select(c => c["Scenario"]).Where(s => s != "").Distinct());
                var hit = l.Where(c => scn == "" || string.Equals(c["Scenario"], scn, StringComparison.OrdinalIgnoreCase)).ToList();
                w.W(hit.Count).Ts(Page(hit, begin, count).Select(c => c["Name"]));
            };

            // ---- computers ----
            Old[5] = (w, cn) =>
            {
                var l = db.Registered.ToList();
                w.W(l.Count);
                l.ForEach(c => w.T(db.GrpPath(c)).Put("S:Name S:Host S:Uuid S:Macs S:KernelName S:KernelDispName S:Ips S:OsName", c));
            };
            Old[31] = (w, cn) =>
            {
                int gid = w.I32(), begin = w.I32(), key = w.I32(), count = w.I32();
                if (gid > 0) db.GrpOrFail(gid);
                var all = db.Cmps(gid, false).ToList();
                var l = Page(Sort(all, key, "Group", "Name", "Host", "Uuid", "Macs", "State", "Ips", "Scenario", "Power", "Model"), begin, count).ToList();
                w.W(all.Count).W(l.Count);
                foreach (var c in l)
                {
                    var st = Store.Status(c);
                    w.T(db.GrpName(c)).T(c["Name"]).T(c["Host"]).T(c["Uuid"]).T(Store.Macs(c).FirstOrDefault()).W((int)st).T(st.ToString())
                     .W(c.I("AuStatus")).W((int)Store.Power(c)).W((int)Store.SnrAu(c)).T(c["Ips"]).T(c["Scenario"]).T(c["Model"]).T(c["Serial"]);
                }
            };
            New[40] = (w, cn) =>
            {
                var reqs = Enumerable.Range(0, w.I32()).Select(i => { var q = new[] { w.S(), w.S(), w.S() }; w.B(); return q; }).ToList();
                int mode = w.I32(); w.S();
                w.W(reqs.Count);
                foreach (var q in reqs)
                {
                    var c = db.Cmp(q[0], q[1], false);
                    w.T(c == null ? q[0] : c["Uuid"]).T(c == null ? q[1] : c["Macs"]).W(c == null ? 1 : 0).T(c == null ? "The computer is not registered." : "");
                    if (c == null) continue;
                    var st = Store.Status(c);
                    int prog = db.Progress(c), phases = Phases(c);
                    w.W(c.I("Id")).W(c.I("Group")).T(db.GrpName(c)).T(db.GrpPath(c)).T(c["Name"]).T(c["Host"]).WB(c["Name"] != "").W((int)st).W(0).T("");
                    if (mode != 0) w.T(st.ToString()).W((int)Store.ScnStatus(c)).T(Store.ScnStatus(c).ToString());
                    w.W(c.I("AuStatus")).W((int)Store.Power(c)).WB(c.B("Agent"));
                    if (mode != 0) w.W(c.B("Service") ? 1 : 0).W((int)Store.SnrAu(c));
                    w.Put("S:Ips S:Ipv6 S:Model S:Serial i:Arch i:OsType S:OsName S:OsVersion S:OsLanguage S:ServicePack S:SpVersion i:AgentType S:Updated S:Scenario S:KernelId S:KernelDispName" + NET + "T(U):Apps T(U):Hotfixes", c);
                    if (mode == 0) continue;
                    w.W(prog).W(c.I("ScenarioSchedule")).T(c["ScheduleTime"]).W(prog).W(Phase(c, prog, phases)).W(phases).W(prog).W(100);
                    w.Put("b:ComputerSchedule b:Timing" + EXEC + WD7 + WDT, c);
                }
            };
            Old[44] = (w, cn) =>
            {
                var l = new List<Rec>();
                for (int i = w.I32(); i > 0; i--)
                {
                    var r = new Rec();
                    w.Get("i:GroupId S:GroupPath S:Name S:Host S:Uuid S:Macs S:Ips S:Scenario S:KernelId S:KernelDispName" + SCHED + "b:ForceCreate b:NetworkSetted", r);
                    if (r.B("ForceCreate") || r.B("NetworkSetted")) w.Get(NET, r);
                    w.Get("i:VMtype S:VMversion", r);
                    l.Add(r);
                }
                w.I32();
                l.ForEach(r => AddComputer(w, r));
            };
            Old[18] = (w, cn) => { var c = Cmp(w); w.B(); DelCheck(new[] { c }); db.Computers.Remove(c); };
            Old[42] = (w, cn) => { var c = Cmp(w); string n = w.S(), h = w.S(); c.Set("Name", n).Set("Host", h).Set("Updated", Store.Now); };
            New[360] = (w, cn) =>
            {
                string key = w.S(), om = w.S(), ou = w.S(), nm = w.S(), nu = w.S(); w.I32();
                var c = db.Cmp(key, key, false) ?? db.Cmp(ou, om);
                if (nm != "") c["Macs"] = string.Join("|", (Store.Macs(c).Any(m => m.Equals(om, StringComparison.OrdinalIgnoreCase)) ? Store.Macs(c).Select(m => m.Equals(om, StringComparison.OrdinalIgnoreCase) ? nm : m) : Store.Macs(c).Concat(new[] { nm })).ToArray());
                if (nu != "") c["Uuid"] = nu;
            };
            New[331] = (w, cn) =>
            {
                int gid = w.I32(); string path = w.S(); w.B();
                var l = CmpList(w);
                var g = db.Grp(gid) ?? db.GrpByPath(path);
                if (g == null) Store.Fail("group " + gid + " not found");
                DelCheck(l);
                l.ForEach(c => c.Set("Group", g.I("Id")));
            };
            New[341] = (w, cn) => { var c = Cmp(w); string ip = w.S(); w.Get(NET, c); if (ip != "") c["Ips"] = ip; };
            New[340] = (w, cn) => w.Put(NET, Cmp(w));
            New[347] = (w, cn) =>
            {
                var c = Cmp(w);
                foreach (var k in new[] { "OsName", "OsVersion", "OsLanguage", "ServicePack", "SpVersion", "Model", "Serial", "Apps", "Hotfixes" }) c[k] = "";
                int id = c.I("Id");
                db.Disks.RemoveAll(d => d.I("Computer") == id); db.Hardware.RemoveAll(d => d.I("Computer") == id); db.ClientPackages.RemoveAll(d => d.I("Computer") == id);
            };
            Old[50] = (w, cn) => { var c = Cmp(w); int k = w.I32(); bool all = k == (int)ClearsStastusKind.INIT; Clear(c, all, all || k == (int)ClearsStastusKind.ERR, all || k == (int)ClearsStastusKind.STOP, all || k == (int)ClearsStastusKind.WOL); };
            Old[46] = (w, cn) => { bool f = w.B(), e = w.B(), s = w.B(), o = w.B(); db.Computers.ForEach(c => Clear(c, f, e, s, o)); };
            New[355] = (w, cn) =>
            {
                string m = w.S(), u = w.S(); w.I32();
                int id = db.Cmp(u, m).I("Id");
                var l = db.Disks.Where(d => d.I("Computer") == id).ToList();
                w.W(l.Count);
                l.ForEach(d => w.Put("i:Number i:Type S:Size b:Status S:Attribute S:Location T(iiSSSb):Parts", d));
            };
            New[354] = (w, cn) => { int id = Cmp(w).I("Id"); var l = db.Hardware.Where(h => h.I("Computer") == id).ToList(); w.W(l.Count); l.ForEach(h => w.Put("S:Name T(SS):Keys", h)); };
            New[320] = (w, cn) =>
            {
                w.I32();
                var c = Cmp(w);
                var mine = db.ClientPackages.Where(p => p.I("Computer") == c.I("Id")).ToList();
                var rest = db.Images.Where(i => i.I("Type") == (int)ImageKind.Package && !mine.Any(p => p["Id"] == i["Name"])).ToList();
                w.W(mine.Count + rest.Count);
                mine.ForEach(p => w.T(p["Id"]).T(p["Info"]).T(p["Date"]).W(p.I("Installed")));
                rest.ForEach(i => w.T(i["Name"]).T(i["Description"]).T("").W((int)PackageInstalledStatusKind.NotInstall));
            };
            New[308] = (w, cn) => w.Put(ATS(false), Cmp(w), "Au");
            New[307] = (w, cn) => { var c = Cmp(w); w.Get(ATS(true), c, "Au"); w.W(0); };
            New[358] = (w, cn) =>
            {
                bool bygroup = w.B(); int gid = w.I32(); bool d = w.B();
                var l = CmpList(w);
                if (bygroup) l = GrpCmps(gid, d);
                foreach (var c in l)
                {
                    var todo = db.Images.Where(i => i.I("Type") == (int)ImageKind.Package && !db.ClientPackages.Any(p => p.I("Computer") == c.I("Id") && p["Id"] == i["Name"] && p.I("Installed") == 0)).Select(i => i["Name"]).ToList();
                    bool on = Store.Power(c) == PowerStatus.Boot;
                    if (on) todo.ForEach(p => db.Applied(c, p, ""));
                    var now = DateTime.Now;
                    db.AuLogs.Add(new Rec().Set("Date", now.ToString("yyyy/MM/dd")).Set("Time", now.ToString("HH:mm:ss")).Set("Mac", Store.Macs(c).FirstOrDefault()).Set("Computer", c["Name"])
                        .Set("Type", "AutoUpdate").Set("Kind", (int)(on ? AuLogKind.Completed : AuLogKind.Error)).Set("Index", Store.NextId(db.AuLogs, "Index"))
                        .Set("Detail", on ? (todo.Count == 0 ? "No package to apply." : "Applied: " + string.Join(", ", todo)) : "The computer is not powered on."));
                    db.Event("AutoUpdate", c);
                }
                int max = db.Settings.I("AuResultMaxNum");
                if (max > 0 && db.AuLogs.Count > max) db.AuLogs.RemoveRange(0, db.AuLogs.Count - max);
            };
            New[350] = (w, cn) => { w.S(); string m = w.S(), u = w.S(); w.I32(); int n = w.I32(); w.Raw(n); db.Cmp(u, m).Set("PrepFileSize", n).Set("PrepFileTime", Store.Now); };
            Old[34] = (w, cn) => CmpList(w).ForEach(c => Power(c, true));
            Old[35] = (w, cn) => CmpList(w).ForEach(c => Power(c, false));
            Old[62] = Old[35];
            New[152] = (w, cn) => { CmpList(w).ForEach(c => { Power(c, false); Power(c, true); }); w.W(0); };

            // ---- remote files of a computer ----
            New[352] = (w, cn) =>
            {
                var c = Cmp(w); string path = w.U(); int page = w.I32(), size = w.I32(), key = w.I32();
                var l = Sort(Children(db.Files.Where(f => f.I("Computer") == c.I("Id")), path), key, "Path", "Size", "Updated").ToList();
                var pg = Page(l, size > 0 && page > 0 ? (page - 1) * size + 1 : 0, size).ToList();
                w.W(l.Count).W(pg.Count);
                pg.ForEach(f => w.W(f.I("Type")).TU(f.I("Type") == (int)FileType.Driver ? f["Path"] : Leaf(f["Path"])).W64(long.Parse("0" + f["Size"])).T(f["Updated"]));
            };
            New[353] = (w, cn) =>
            {
                var c = Cmp(w); var r = new Rec();
                w.Get("U:Dest i:Op U:Src b:Compress b:Encryption b:Replace b:Delete i:OSType b:AccessSetFlag U:UserName b:Execute U:Parameter U:ExecuteFileName i:Access1 i:Access2", r);
                string dest = Norm(r["Dest"]), src = Norm(r["Src"]), result = "", start = Store.Now;
                var mine = db.Files.Where(f => f.I("Computer") == c.I("Id")).ToList();
                Func<string, Rec> at = p => mine.FirstOrDefault(f => string.Equals(Norm(f["Path"]), p, StringComparison.OrdinalIgnoreCase));
                int op = r.I("Op"), err = 0;
                if ((op == 0 || op == 8) && Store.Power(c) != PowerStatus.Boot) err = 2;
                else if (op == 0 || op == 8)
                {
                    var share = db.Shares.FirstOrDefault(e => string.Equals(Norm(e["Path"]), src, StringComparison.OrdinalIgnoreCase));
                    // A file the web console uploaded lies on this host (the manager's), outside the shares.
                    if (share == null && System.IO.File.Exists(r["Src"])) share = new Rec().Set("Size", new System.IO.FileInfo(r["Src"]).Length);
                    string target = dest + "\\" + Leaf(src);
                    if (share == null) err = 1;
                    else if (at(target) != null && !r.B("Replace")) err = 3;
                    else
                    {
                        db.Files.RemoveAll(f => f == at(target));
                        db.Files.Add(new Rec().Set("Computer", c.I("Id")).Set("Path", target).Set("Type", (int)FileType.File).Set("Size", share["Size"]).Set("Updated", Store.Now));
                        result = "Copied " + src + " to " + target + (op == 8 || r.B("Execute") ? "; executed " + (r["ExecuteFileName"] == "" ? target : dest + "\\" + r["ExecuteFileName"]) + " " + r["Parameter"] : "");
                    }
                }
                else if (op == 1 || op == 4)
                {
                    if (at(dest) == null) err = 1;
                    else db.Files.RemoveAll(f => f.I("Computer") == c.I("Id") && (Norm(f["Path"]).Equals(dest, StringComparison.OrdinalIgnoreCase) || op == 4 && Norm(f["Path"]).StartsWith(dest + "\\", StringComparison.OrdinalIgnoreCase)));
                }
                else if (op == 2)
                {
                    if (at(dest) != null) err = 3;
                    else db.Files.Add(new Rec().Set("Computer", c.I("Id")).Set("Path", dest).Set("Type", (int)FileType.Folder).Set("Size", 0).Set("Updated", Store.Now));
                }
                else if (op == 6)
                {
                    if (at(dest + "\\" + r["ExecuteFileName"]) == null && at(dest) == null) err = 1;
                    else result = "Executed " + (r["ExecuteFileName"] == "" ? dest : dest + "\\" + r["ExecuteFileName"]) + " " + r["Parameter"];
                }
                int id = Store.NextId(db.FileLogs, "CallBack");
                db.FileLogs.Add(new Rec().Set("CallBack", id).Set("Mac", Store.Macs(c).FirstOrDefault()).Set("Uuid", c["Uuid"]).Set("Start", start).Set("End", Store.Now)
                    .Set("Status", op == (int)FileOperateType.FileCopy && r.B("Execute") ? (int)FileOperateType.FileExecuteAfterCopy : op).Set("CmdLine", ((FileOperateType)op) + " " + r["Src"] + " " + r["Dest"]).Set("ErrorCode", err)
                    .Set("Detail", new[] { "", "The file or folder does not exist.", "The computer is not powered on.", "The file already exists." }[err]).Set("Machine", c["Name"]).Set("Result", result));
                db.Event("FileOperation", c);
                w.W(id);
            };

            // ---- scenario groups and scenarios ----
            New[325] = (w, cn) =>
            {
                string n = w.S(); int p = w.I32();
                if (p != 0 && db.SGrp(p) == null) Store.Fail("scenario group " + p + " not found");
                db.CheckName(db.ScenarioGroups, "Parent", p, n);
                db.ScenarioGroups.Add(new Rec().Set("Id", Store.NextId(db.ScenarioGroups)).Set("Name", n).Set("Parent", p));
            };
            New[327] = (w, cn) =>
            {
                int id = w.I32(); string n = w.S();
                var g = db.SGrp(id); if (g == null) Store.Fail("scenario group " + id + " not found");
                db.CheckName(db.ScenarioGroups, "Parent", g.I("Parent"), n, g);
                g["Name"] = n;
            };
            New[326] = (w, cn) =>
            {
                int id = w.I32();
                var ids = new HashSet<int>(db.SubSGrps(id, true).Select(x => x.I("Id"))) { id };
                var l = db.Scns(id, true).ToList();
                if (l.Any(db.Running)) Store.Fail("a scenario of the group is being executed");
                l.ForEach(s => db.Computers.Where(c => c["Scenario"] == s["Name"]).ToList().ForEach(c => c["Scenario"] = ""));
                db.Scenarios.RemoveAll(l.Contains);
                db.ScenarioGroups.RemoveAll(g => ids.Contains(g.I("Id")));
            };
            New[323] = (w, cn) =>
            {
                int id = w.I32();
                var g = db.SGrp(id);
                if (id != 0 && g == null) Store.Fail("scenario group " + id + " not found");
                var p = g == null ? null : db.SGrp(g.I("Parent"));
                w.W(p == null ? 0 : p.I("Id")).T(p == null ? "" : p["Name"]).T(g == null ? "" : g["Name"]);
                var l = db.SubSGrps(id, false).ToList();
                w.W(l.Count);
                l.ForEach(x => { w.W(x.I("Id")).T(x["Name"]); SCounts(w, x); });
            };
            New[324] = (w, cn) =>
            {
                int id = w.I32(), begin = w.I32(), key = w.I32(), count = w.I32();
                var all = Sort(db.Scns(id, false), key, "Name", "Tag", "UpdateTime").ToList();
                var pg = Page(all, begin, count).ToList();
                w.W(all.Count).W(pg.Count);
                pg.ForEach(s => w.T(s["Name"]).W(s.I("Tag")));
            };
            New[332] = (w, cn) =>
            {
                int dst = w.I32(), src = w.I32();
                var names = w.Ss();
                if (dst != 0 && db.SGrp(dst) == null) Store.Fail("scenario group " + dst + " not found");
                names.Select(n => db.Scn(n)).ToList().ForEach(s => s.Set("Group", dst));
            };
            New[30] = (w, cn) => { w.I32(); w.I32(); PutScn(w, db.Scn(w.S()), true); };
            New[35] = (w, cn) => { w.I32(); var n = w.S(); Cmp(w); PutScn(w, db.Scn(n), false); };
            New[36] = (w, cn) => { w.I32(); w.Put(SCN, Packages(db.DefaultScenario.Copy()), "", false); };
            New[32] = (w, cn) =>
            {
                var r = GetScn(w);
                if (db.Scn(r["Name"], false) != null) Store.Fail("scenario " + r["Name"] + " already exists");
                if (string.IsNullOrEmpty(r["Name"])) Store.Fail("the scenario name is empty");
                // LibAPI names the group only: by name (GroupId -1, its create) or by path (GroupId 0, its copy; "" is the root).
                var sg = r.I("GroupId") > 0 ? db.SGrp(r.I("GroupId")) : db.ScenarioGroups.FirstOrDefault(x => string.Equals(r.I("GroupId") < 0 ? x["Name"] : db.SPath(x), r.I("GroupId") < 0 ? r["GroupName"] : Norm(r["GroupPath"]), StringComparison.OrdinalIgnoreCase));
                if (r.I("GroupId") != 0 && sg == null) Store.Fail("scenario group " + (r.I("GroupId") < 0 ? r["GroupName"] : r["GroupId"]) + " not found");
                db.Scenarios.Add(r.Set("Group", sg == null ? 0 : sg.I("Id")).Set("UpdateTime", Store.Now));
            };
            New[33] = (w, cn) =>
            {
                var r = GetScn(w);
                var s = db.Scn(r["Name"]);
                if (db.Running(s)) Store.Fail("scenario " + s["Name"] + " is being executed");
                s.V = r.Set("Group", s.I("Group")).Set("UpdateTime", Store.Now).V;
            };
            New[34] = (w, cn) =>
            {
                w.I32(); w.I32();
                var s = db.Scn(w.S());
                if (db.Running(s)) Store.Fail("scenario " + s["Name"] + " is being executed");
                db.Computers.Where(c => c["Scenario"] == s["Name"]).ToList().ForEach(c => c["Scenario"] = "");
                db.Scenarios.Remove(s);
            };
            New[345] = (w, cn) => { if (db.Running(db.Scn(w.S()))) Store.Fail("the scenario is being executed"); };
            New[348] = (w, cn) =>
            {
                var n = w.S();
                var l = db.Registered.Where(c => string.Equals(c["Scenario"], n, StringComparison.OrdinalIgnoreCase)).ToList();
                w.W(l.Count);
                l.ForEach(c => w.W(c.I("Id")).T(c["Name"]).T(c["Host"]).W(c.I("Group")).T(db.GrpName(c)).T(db.GrpPath(c)).T(c["Uuid"]).T(c["Macs"]).T(c["Ips"]).W((int)Store.Power(c)).W((int)Store.SnrAu(c)));
            };
            Old[48] = (w, cn) => { var n = w.S(); w.Ts(db.Registered.Where(c => string.Equals(c["Scenario"], n, StringComparison.OrdinalIgnoreCase)).Select(c => c["Name"])); };
            Old[11] = (w, cn) =>
            {
                var l = new List<Rec>();
                for (int i = w.I32(); i > 0; i--) { var r = new Rec(); w.Get("S:GroupName S:Uuid S:Mac S:Scenario S:KernelId S:KernelDispName" + SCHED, r); l.Add(r); }
                w.I32();
                foreach (var r in l)
                {
                    var c = db.Cmp(r["Uuid"], r["Mac"]);
                    if (r["Scenario"] != "") db.Scn(r["Scenario"]);
                    if (c.I("State") == 1) Store.Fail(c["Name"] + " is executing a scenario");
                    foreach (var k in r.V.Keys.Where(k => k != "GroupName" && k != "Uuid" && k != "Mac")) c[k] = r[k];
                    c.Set("KernelName", Kernel(c)).Set("Updated", Store.Now);
                }
            };
            New[120] = (w, cn) => Prep(w, PREPWIN, NICWIN, "S:WorkName S:DomName S:DomAccount S:DomPasswd L:Commands");
            New[121] = (w, cn) => Prep(w, PREPLINUX, NICLINUX, "L:Scripts S:GatewayIP S:PrimaryDNS S:SecondaryDNS S:TertiaryDNS S:TimeZone");
            New[318] = (w, cn) =>
            {
                var r = new Rec();
                w.Get(PARAFILE, r);
                db.Scn(r["Scenario"]);
                db.PrepInfos.RemoveAll(p => p["Kind"] == "Para" && p["Scenario"] == r["Scenario"] && p["MAC"] == r["MAC"]);
                db.PrepInfos.Add(r.Set("Kind", "Para").Set("Time", Store.Now));
                w.W(0);
            };

            // ---- scenario execution ----
            Old[20] = (w, cn) =>
            {
                var l = CmpList(w);
                var paras = l.Select(c => { var r = new Rec(); w.Get("L:ParaName", r); r["Para"] = string.Join("|", Enumerable.Range(0, w.I32()).Select(i => w.S32())); r["Image"] = w.S(); return r; }).ToList();
                w.I32();
                for (int i = 0; i < l.Count; i++) { l[i].Set("ParaName", paras[i]["ParaName"]).Set("Para", paras[i]["Para"]).Set("RunImage", paras[i]["Image"]); db.Start(l[i]); }
            };
            Old[21] = (w, cn) => CmpList(w).ForEach(db.Stop);
            Old[22] = (w, cn) =>
            {
                var s = db.Scn(w.S());
                var l = db.Registered.Where(c => c["Scenario"] == s["Name"] && c.I("State") != 1).ToList();
                if (l.Count == 0) Store.Fail("no computer is assigned scenario " + s["Name"]);
                l.ForEach(db.Start);
            };
            Old[23] = (w, cn) => { string n = w.S(), u = w.S(), m = w.S(); (u == "" && m == "" ? db.Registered.Where(c => c["Scenario"] == n).ToList() : new List<Rec> { db.Cmp(u, m) }).ForEach(db.Stop); };
            Old[47] = (w, cn) => w.Ts(db.Scenarios.Where(s => s.B("SelectBackupRestore")).Select(s => s["Name"]));
            Old[8] = (w, cn) =>
            {
                string n = w.S(), u = w.S(), m = w.S(); int key = w.I32(), count = w.I32(), begin = w.I32();
                var s = db.Scn(n);
                var all = db.Registered.Where(c => c["Scenario"] == s["Name"]).ToList();
                var l = Page(Sort(all, key, "Group", "Name", "Host", "Uuid", "Macs", "State"), begin, count).ToList();
                var one = u == "" && m == "" ? null : db.Cmp(u, m);
                w.W(all.Count).W(one == null ? PageNo(begin, count) : PageNo(all.IndexOf(one) + 1, count)).W(l.Count);
                l.ForEach(c => w.T(db.GrpName(c)).T(c["Name"]).T(c["Host"]).T(c["Uuid"]).T(Store.Macs(c).FirstOrDefault()).T(Store.Status(c).ToString()));
                var run = all.Where(c => c.I("State") == 1 || c.B("Done")).ToList();
                int prog = run.Count == 0 ? 0 : (int)run.Average(c => db.Progress(c)), disks = Math.Max(1, s.List("BackupDisk").Length + s.List("RestoreFrom").Length);
                int left = run.Count == 0 ? 0 : db.Settings.I("ScenarioSeconds") * (100 - prog) / 100;
                w.T(s["Name"]).T(run.Select(c => c["StartTime"]).DefaultIfEmpty("").Min()).T(run.All(c => c.B("Done")) ? run.Select(c => c["Finished"]).DefaultIfEmpty("").Max() : "")
                 .W(disks).W(Math.Min(disks, prog * disks / 100 + 1)).W(1).W(1).W(Math.Min(disks, prog * disks / 100 + 1)).W(1).WB(s.I("VerifyLevel") == 1);
                w.W64(1024L * prog / 100).W64(1024).W64(s.I("VerifyLevel") == 1 ? 1024L * prog / 100 : 0).W64(s.I("VerifyLevel") == 1 ? 1024 : 0).W8((int)UnitOfSize.MB);
                w.W(all.Count).W(all.Count(c => c.I("State") == 1)).T(string.Format("{0:00}:{1:00}", left / 60, left % 60)).W(prog).W(all.Any(c => c.I("State") == 1) ? 1 : 0)
                 .W((int)(!s.B("SelectBackupRestore") ? BRScenarioType.Unknown : s.I("SelectBackup") == (int)ImageFileKind.Backup ? BRScenarioType.Backup : BRScenarioType.Restore_Unicast));
            };
            Old[29] = (w, cn) =>
            {
                int filter = w.I32(), key = w.I32(), count = w.I32(), begin = w.I32(), gid = w.I32(); string u = w.S(), m = w.S();
                var all = Sort(db.Registered.Where(c => c.I("State") != 0 || c.B("Done"))
                    .Where(c => filter == 0 || (filter == 1) == (c.I("State") == 1 || c.I("State") == 0)), key,
                    "Group", "Name", "Host", "State", "Uuid", "Macs", "Ips", "Scenario", "Started", "Finished").ToList();
                var one = u == "" && m == "" ? null : db.Cmp(u, m, false);
                int at = one != null ? all.IndexOf(one) : gid > 0 ? all.FindIndex(c => c.I("Group") == gid) : -1;
                if (at >= 0 && count > 0) begin = at / count * count + 1;
                var l = Page(all, begin, count).ToList();
                w.W(all.Count).W(PageNo(begin, count)).W(l.Count);
                l.ForEach(c => w.W(c.I("Group")).T(db.GrpName(c)).T(c["Name"]).T(c["Host"]).T(Store.ScnStatus(c).ToString()).T(c["Uuid"]).T(c["Macs"]).T(c["Ips"]).T(c["Scenario"])
                    .W(db.Progress(c)).W((int)Store.Status(c)).W(Store.Kind(db.Scn(c["Scenario"], false))));
            };
            New[321] = (w, cn) =>
            {
                var reqs = Enumerable.Range(0, w.I32()).Select(i => new[] { w.S(), w.S(), w.I32().ToString() }).ToList();
                w.I32();
                w.W(reqs.Count);
                foreach (var q in reqs)
                {
                    var c = db.Cmp(q[0], q[1], false);
                    w.T(q[0]).T(q[1]).W(c == null ? 1 : 0).T(c == null ? "The computer is not registered." : "");
                    if (c == null) continue;
                    var f = db.FileLogs.FirstOrDefault(x => x["CallBack"] == q[2]) ?? new Rec();
                    int prog = db.Progress(c), phases = Phases(c);
                    w.T(c["Scenario"]).W(c.I("OldStatus")).W((int)Store.ScnStatus(c)).W(Phase(c, prog, phases)).W(phases).W(prog).W(100)
                     .WU32(c["PackageMessage"]).W(f.I("Status")).W(f.I("ErrorCode")).T(f["Detail"]).T(c["RunImage"]).WU32(f["Result"]);
                }
            };
            New[322] = (w, cn) => w.Put("S:ErrorCode S:ErrorMessage S:ErrorDetail", Cmp(w));

            // ---- logs ----
            Old[27] = (w, cn) =>
            {
                w.I32(); int key = w.I32(), count = w.I32(), begin = w.I32();
                var l = Page(Sort(db.Logs, key, "Kind", "Time", "Mac", "Scenario", "Computer", "Ip"), begin, count).ToList();
                w.W(db.Logs.Count).W(l.Count);
                l.ForEach(r => w.W(r.I("Kind")).Put("S:Time S:Mac S:Scenario S:Computer S:Ip", r));
            };
            Old[40] = (w, cn) => db.Logs.Clear();
            New[303] = (w, cn) =>
            {
                var a = w.Ss();
                int type = int.Parse(a[0]), items = int.Parse(a[1]);
                cn.AuCursor = a.Count >= 4 ? int.Parse(a[3]) : type == (int)AutoUpdateLogRequestKind.NEXT_PAGE ? cn.AuCursor + items : 1;
                var l = Page(Enumerable.Reverse(db.AuLogs), cn.AuCursor, type == (int)AutoUpdateLogRequestKind.EXPORT ? 0 : items).ToList();
                w.W(db.AuLogs.Count).W(l.Count);
                l.ForEach(r => w.Put("S:Date S:Time S:Mac S:Computer S:Type i:Kind i:Index S:Detail", r));
            };
            New[304] = (w, cn) => { w.I32(); db.AuLogs.Clear(); w.W(0); };
            New[305] = (w, cn) =>
            {
                string m = w.S(); int i = w.I32(); w.S();
                var r = db.AuLogs.FirstOrDefault(x => x.I("Index") == i && string.Equals(x["Mac"], m, StringComparison.OrdinalIgnoreCase));
                if (r == null) Store.Fail("log " + i + " of " + m + " not found");
                w.T(m).W(i).T(r["Detail"]);
            };
            New[356] = (w, cn) =>
            {
                w.I32(); int key = w.I32(), count = w.I32(), begin = w.I32();
                var l = Page(Sort(db.FileLogs, key, "Mac", "Uuid", "Start", "End", "Status", "CmdLine", "ErrorCode", "Detail", "Machine"), begin, count).ToList();
                w.W(db.FileLogs.Count).W(l.Count);
                l.ForEach(r => w.Put("S:Mac S:Uuid S:Start S:End i:Status U:CmdLine i:ErrorCode S:Detail S:Machine", r).WU32(r["Result"]));
            };
            New[361] = (w, cn) =>
            {
                w.I32(); int key = w.I32(), count = w.I32(), begin = w.I32(), type = w.I32(); string pkg = w.S(), mac = w.S(), from = w.S(), to = w.S();
                var all = Sort(db.PackageResults.Where(r => (type == 0 || r.I("Type") == type) && r["Package"].IndexOf(pkg, StringComparison.OrdinalIgnoreCase) >= 0
                    && (mac == "" || string.Equals(r["Mac"], mac, StringComparison.OrdinalIgnoreCase)) && (from == "" || string.CompareOrdinal(r["Time"], from) >= 0)
                    && (to == "" || string.CompareOrdinal(r["Time"], to) <= 0)), key, "Index", "Machine", "Type", "Package", "Scenario", "Mac", "Time", "Status").ToList();
                var l = Page(all, begin, count).ToList();
                w.W(all.Count).W(l.Count);
                l.ForEach(r => w.W(r.I("Index")).W(r.I("Computer")).T(r["Machine"]).W(r.I("Type")).Put("S:Package S:Scenario S:Mac S:Time S:Status", r));
            };
            New[362] = (w, cn) =>
            {
                w.I32(); int i = w.I32();
                var r = db.PackageResults.FirstOrDefault(x => x.I("Index") == i);
                if (r == null) Store.Fail("result " + i + " not found");
                w.WU32(r["Detail"]);
            };

            // ---- images and packages ----
            New[343] = (w, cn) =>
            {
                int type = w.I32(); string os = w.S(); int pt = w.I32(); string from = w.S(), to = w.S(), cmp = w.S();
                // "_ALLOS_" asks for every OS; the Absolute* kinds tell OS images apart, they select no package.
                var l = db.Images.Where(i => (type == 0 || i.I("Type") == type) && (pt == 0 || pt >= (int)PackageKind.AbsoluteOS && pt <= (int)PackageKind.AbsoluteWIMOS || i.I("Type") != (int)ImageKind.Package || i.I("PackageType") == pt)
                    && (os == "" || os == "_ALLOS_" || i.I("Type") != (int)ImageKind.Package || i["OsLanguages"] == "" || i.List("OsLanguages").Any(x => x.Split('^')[0] == os))
                    && (from == "" || string.CompareOrdinal(i["Created"], from) >= 0) && (to == "" || string.CompareOrdinal(i["Created"], to) <= 0)
                    && (cmp == "" || i.I("Type") != (int)ImageKind.Backup || string.Equals(i["ComputerName"], cmp, StringComparison.OrdinalIgnoreCase))).ToList();
                w.W(l.Count);
                l.ForEach(i => w.Put("S:Name S:Description i:Type S:Created i:BackupImageType", i));
                // The name list that follows is a list of its own (CaltetixDpmCommand and LibAPI take its names for further images): none here.
                w.W(0);
            };
            New[344] = (w, cn) =>
            {
                string n = w.S(); int type = w.I32(); w.B();
                var i = db.Images.FirstOrDefault(x => x["Name"] == n && (type == 0 || x.I("Type") == type));
                if (i == null) Store.Fail("image " + n + " not found");
                if (type == (int)ImageKind.Package) w.Put(PKG, i);
                if (type == (int)ImageKind.Backup) w.Put(BACKUP, i);
            };
            New[313] = (w, cn) =>
            {
                w.I32(); string os = w.S(), lang = w.S();
                var l = db.Images.Where(i => i.I("Type") == (int)ImageKind.Package && (i["OsLanguages"] == "" || i.List("OsLanguages").Contains(os + "^" + lang))).ToList();
                w.W(l.Count);
                l.ForEach(i => w.Put("S:Name S:Description i:PackageType i:Level S:CustomParameter", i));
            };
            New[314] = (w, cn) =>
            {
                var a = w.Ss();
                int type = int.Parse(a[1]), items = int.Parse(a[2]), begin = a.Count == 5 ? int.Parse(a[3]) : 1, key = a.Count >= 4 ? int.Parse(a[a.Count - 1]) : 0;
                var st = db.Registered.Select(c => new { c, s = db.ClientPackages.Where(p => p.I("Computer") == c.I("Id") && p["Id"] == a[0]).Select(p => p.I("Installed")).DefaultIfEmpty(Store.Power(c) == PowerStatus.Unknown ? (int)PackageInstalledStatusKind.Unknown : (int)PackageInstalledStatusKind.NotInstall).First() }).ToList();
                Func<PackageInstalledStatusKind, int> n = k => st.Count(x => x.s == (int)k);
                w.W(st.Count).W(n(PackageInstalledStatusKind.Installed)).W(n(PackageInstalledStatusKind.NotInstall)).W(n(PackageInstalledStatusKind.Unknown)).W(n(PackageInstalledStatusKind.NotFit));
                var order = Sort(st.Select(x => x.c), key, "Group", "Macs", "Name", "Host").ToList();
                var l = Page(order, begin, type == 5 ? 0 : items).ToList();
                w.W(l.Count);
                l.ForEach(c => w.W(c.I("Group")).T(db.GrpName(c)).T(Store.Macs(c).FirstOrDefault()).T(c["Name"]).T(c["Host"]).W(st.First(x => x.c == c).s));
            };
            New[359] = (w, cn) =>
            {
                int kind = w.I32();
                var r = new Rec();
                w.Get(kind == (int)CreateType.Package ? CREATEPKG : kind == (int)CreateType.LinuxOS ? "S:Name i:InstallOS S:InitrdDir S:IsoPath" : CREATELINUX, r);
                if (r["Name"] == "") Store.Fail("the image name is empty");
                int type = (int)(kind == (int)CreateType.Package ? ImageKind.Package : kind == (int)CreateType.LinuxOS ? ImageKind.OS : ImageKind.LinuxClientInstall);
                if (db.Images.Any(i => i["Name"] == r["Name"] && i.I("Type") == type)) Store.Fail("image " + r["Name"] + " already exists");
                // PackageCreateKind on the wire, PackageKind in the image detail
                var pk = new Dictionary<int, PackageKind> { { 1, PackageKind.HotFix }, { 2, PackageKind.ServicePack }, { 3, PackageKind.WindowsApp }, { 5, PackageKind.LinuxApp }, { 6, PackageKind.LinuxPatch }, { 7, PackageKind.FileTrans }, { 8, PackageKind.FileTrans } };
                PackageKind k;
                db.Images.Add(r.Set("Type", type).Set("Created", Store.Now).Set("PackageType", (int)(pk.TryGetValue(r.I("CreateKind"), out k) ? k : PackageKind.All)));
            };

            // ---- share folders of the manager ----
            Old[25] = (w, cn) =>
            {
                var p = Norm(w.S());
                var l = Children(db.Shares.Where(e => e.I("Type") != (int)FileType.File), p).Select(e => p == "" ? e["Path"] : Leaf(Norm(e["Path"])));
                w.Ts(p == "" ? l : new[] { ".." }.Concat(l));
            };
            Old[54] = (w, cn) =>
            {
                var p = Norm(w.S());
                var l = Children(db.Shares, p).Select(e => p == "" ? e["Path"] : e.I("Type") == (int)FileType.File ? Leaf(Norm(e["Path"])) : Leaf(Norm(e["Path"])) + "/");
                w.Ts(p == "" ? l : new[] { ".." }.Concat(l));
            };
            Old[61] = (w, cn) =>
            {
                var p = Norm(w.S());
                if (db.Shares.Any(e => string.Equals(Norm(e["Path"]), p, StringComparison.OrdinalIgnoreCase))) Store.Fail(p + " already exists");
                if (!db.Shares.Any(e => e.I("Type") != (int)FileType.File && string.Equals(Norm(e["Path"]), Parent(p), StringComparison.OrdinalIgnoreCase))) Store.Fail(Parent(p) + " does not exist");
                db.Shares.Add(new Rec().Set("Path", p).Set("Type", (int)FileType.Folder));
            };

            // ---- forward polling ----
            New[110] = (w, cn) => { w.I32(); if (cn.Polling == null) db.Pollers.Add(cn.Polling = new List<string>()); w.W(0); };
            New[111] = (w, cn) => { w.I32(); var l = cn.Polling ?? new List<string>(); w.Ts(l.ToList()); l.Clear(); };
            New[112] = (w, cn) => { w.I32(); db.Pollers.Remove(cn.Polling); cn.Polling = null; w.W(0); };
        }

        void Prep(Wire w, string head, string nic, string tail)
        {
            var r = new Rec();
            w.Get(head, r);
            int n = w.I32();
            for (int i = 0; i < n; i++) w.Get(nic, r, "Nic" + i);
            w.Get(tail, r);
            db.Scn(r["Scenario"]);
            db.Cmp(r["UUID"], r["MAC"]);
            string kind = head == PREPWIN ? "Windows" : "Linux";
            db.PrepInfos.RemoveAll(p => p["Kind"] == kind && p["Scenario"] == r["Scenario"] && p["MAC"] == r["MAC"]);
            db.PrepInfos.Add(r.Set("Kind", kind).Set("Nics", n).Set("Time", Store.Now));
            w.W(0);
        }
    }
}
