/*
 * Stands in for the management server's database: groups, computers (MACs, UUIDs, IPs, power and
 * scenario state), scenario groups and scenarios, images and packages, logs, manager settings,
 * guard parameters and share folders. Kept in memory, loaded from an XML data file (see
 * dpmserver.xml): every element is a record whose attributes are its fields, so what one command
 * stores the next one returns. Scenario runs advance with the clock (Tick).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;

namespace DpmServer
{
    /// <summary>One record: named string fields, stored as the attributes of its XML element.</summary>
    public class Rec
    {
        [XmlIgnore] public Dictionary<string, string> V = new Dictionary<string, string>();
        [XmlIgnore] public string this[string k]
        {
            get { string v; return V.TryGetValue(k, out v) ? v : ""; }
            set { V[k] = value ?? ""; }
        }
        public int I(string k) { int v; int.TryParse(this[k], out v); return v; }
        public bool B(string k) { return Bool(this[k]); }
        public static bool Bool(string v) { return v == "1" || "true".Equals(v, StringComparison.OrdinalIgnoreCase); }
        public Rec Set(string k, object v) { this[k] = v is bool ? ((bool)v ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture); return this; }
        public Rec Copy() { return new Rec { V = new Dictionary<string, string>(V) }; }
        public string[] List(string k) { return this[k].Length == 0 ? new string[0] : this[k].Split('|'); }

        [XmlAnyAttribute]
        public XmlAttribute[] A
        {
            get { var d = new XmlDocument(); return V.Select(p => { var a = d.CreateAttribute(p.Key); a.Value = p.Value; return a; }).ToArray(); }
            set { V.Clear(); foreach (var a in value ?? new XmlAttribute[0]) V[a.Name] = a.Value; }
        }
    }

    [XmlRoot("DpmServer")]
    public class Store
    {
        public Rec Settings = new Rec(), DetailSet = new Rec(), Download = new Rec(), AuOption = new Rec(), DefaultScenario = new Rec();
        [XmlArrayItem("Group")] public List<Rec> Groups = new List<Rec>();
        [XmlArrayItem("Computer")] public List<Rec> Computers = new List<Rec>();
        [XmlArrayItem("Group")] public List<Rec> ScenarioGroups = new List<Rec>();
        [XmlArrayItem("Scenario")] public List<Rec> Scenarios = new List<Rec>();
        [XmlArrayItem("Image")] public List<Rec> Images = new List<Rec>();
        [XmlArrayItem("Os")] public List<Rec> Oses = new List<Rec>();
        [XmlArrayItem("Language")] public List<Rec> Languages = new List<Rec>();
        [XmlArrayItem("Kernel")] public List<Rec> Kernels = new List<Rec>();
        [XmlArrayItem("Entry")] public List<Rec> Shares = new List<Rec>();
        [XmlArrayItem("Disk")] public List<Rec> Disks = new List<Rec>();
        [XmlArrayItem("Section")] public List<Rec> Hardware = new List<Rec>();
        [XmlArrayItem("Package")] public List<Rec> ClientPackages = new List<Rec>();
        [XmlArrayItem("File")] public List<Rec> Files = new List<Rec>();
        [XmlArrayItem("Log")] public List<Rec> Logs = new List<Rec>();
        [XmlArrayItem("Log")] public List<Rec> AuLogs = new List<Rec>();
        [XmlArrayItem("Log")] public List<Rec> FileLogs = new List<Rec>();
        [XmlArrayItem("Result")] public List<Rec> PackageResults = new List<Rec>();
        [XmlArrayItem("Prep")] public List<Rec> PrepInfos = new List<Rec>();

        public static Store Load(string path)
        {
            using (var r = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                return (Store)new XmlSerializer(typeof(Store)).Deserialize(r);
        }
        public void Save(string path)
        {
            using (var w = File.CreateText(path)) new XmlSerializer(typeof(Store)).Serialize(w, this);
        }

        public static string Now { get { return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"); } }
        public static int NextId(List<Rec> l, string k = "Id") { return l.Count == 0 ? 1 : l.Max(r => r.I(k)) + 1; }
        static bool Eq(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
        public static void Fail(string text) { throw new DpmError(1, text); }

        // ---- group trees (computer groups and scenario groups) ----
        static string PathIn(List<Rec> l, Rec g) { var p = g == null ? null : l.FirstOrDefault(x => x.I("Id") == g.I("Parent")); return g == null ? "" : p == null ? g["Name"] : PathIn(l, p) + "\\" + g["Name"]; }
        static IEnumerable<Rec> Below(List<Rec> l, int id, bool all)
        {
            foreach (var g in l.Where(x => x.I("Parent") == id).ToList())
            {
                yield return g;
                if (all) foreach (var s in Below(l, g.I("Id"), true)) yield return s;
            }
        }
        // ---- computer groups (id 0 is the root, -1 holds the new, unregistered computers) ----
        public Rec Grp(int id) { return Groups.FirstOrDefault(g => g.I("Id") == id); }
        public Rec GrpOrFail(int id) { var g = Grp(id); if (g == null) Fail("group " + id + " not found"); return g; }
        public string Path(Rec g) { return PathIn(Groups, g); }
        public Rec GrpByPath(string path)
        {
            Rec g = null;
            foreach (var n in (path ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int pid = g == null ? 0 : g.I("Id");
                g = Groups.FirstOrDefault(x => x.I("Parent") == pid && Eq(x["Name"], n));
                if (g == null) Fail("group " + path + " not found");
            }
            return g;
        }
        public IEnumerable<Rec> SubGrps(int id, bool all) { return Below(Groups, id, all); }
        /// <summary>Computers directly in the group, or in it and all groups below it.</summary>
        public IEnumerable<Rec> Cmps(int gid, bool all)
        {
            var ids = new HashSet<int> { gid };
            if (all) ids.UnionWith(SubGrps(gid, true).Select(g => g.I("Id")));
            return Computers.Where(c => ids.Contains(c.I("Group")));
        }
        public IEnumerable<Rec> Registered { get { return Computers.Where(c => c.I("Group") >= 0); } }
        public void CheckName(List<Rec> l, string parentKey, int parent, string name, Rec self = null)
        {
            if (string.IsNullOrEmpty(name)) Fail("the name is empty");
            if (l.Any(x => x != self && x.I(parentKey) == parent && Eq(x["Name"], name))) Fail(name + " already exists");
        }

        // ---- computers ----
        public static string[] Macs(Rec c) { return c.List("Macs"); }
        public Rec Cmp(string uuid, string mac, bool must = true)
        {
            var macs = (mac ?? "").Split('|').Where(m => m.Length > 0).ToList();
            var c = Computers.FirstOrDefault(x => !string.IsNullOrEmpty(uuid) && Eq(x["Uuid"], uuid) && (macs.Count == 0 || Macs(x).Any(m => macs.Any(n => Eq(m, n)))))
                 ?? Computers.FirstOrDefault(x => Macs(x).Any(m => macs.Any(n => Eq(m, n))))
                 ?? Computers.FirstOrDefault(x => !string.IsNullOrEmpty(uuid) && Eq(x["Uuid"], uuid));
            if (c == null && must) Fail("computer " + uuid + "/" + mac + " not found");
            return c;
        }
        public string GrpName(Rec c) { var g = Grp(c.I("Group")); return g == null ? "" : g["Name"]; }
        public string GrpPath(Rec c) { return Path(Grp(c.I("Group"))); }

        /// <summary>ComputerStatus from the run state and the power state.</summary>
        public static ComputerStatus Status(Rec c)
        {
            if (c.I("Group") < 0) return ComputerStatus.ComNew;
            switch (c.I("State"))
            {
                case 1: return ComputerStatus.Execution;
                case 2: return ComputerStatus.Stop;
                case 8: return ComputerStatus.WOLError;
                case 9: return ComputerStatus.SnrError;
            }
            return Power(c) == PowerStatus.Boot ? ComputerStatus.Boot : Power(c) == PowerStatus.ShutDown ? ComputerStatus.ShutDown : ComputerStatus.PowerUnknown;
        }
        public static PowerStatus Power(Rec c) { return (PowerStatus)c.I("Power"); }
        /// <summary>ScenarioStatus as GetScenarioStatus reports it.</summary>
        public static ScenarioStatus ScnStatus(Rec c)
        {
            int s = c.I("State");
            if (s != 0) return (ScenarioStatus)s;
            return Power(c) == PowerStatus.Boot ? ScenarioStatus.PowerON : Power(c) == PowerStatus.ShutDown ? ScenarioStatus.PowerOFF : ScenarioStatus.PowerUnknown;
        }
        public static SnrAuStatus SnrAu(Rec c)
        {
            switch (c.I("State")) { case 1: return SnrAuStatus.SnrExecution; case 2: return SnrAuStatus.SnrStop; case 8: return SnrAuStatus.WOLError; case 9: return SnrAuStatus.SnrError; }
            return SnrAuStatus.NoStatus;
        }
        public int Progress(Rec c)
        {
            if (c.I("State") != 1) return c.B("Done") ? 100 : 0;
            var secs = (DateTime.Now - DateTime.Parse(c["Started"], CultureInfo.InvariantCulture)).TotalSeconds;
            return (int)Math.Min(99, secs * 100 / Math.Max(1, Settings.I("ScenarioSeconds")));
        }

        // ---- scenarios ----
        public Rec Scn(string name, bool must = true)
        {
            var s = Scenarios.FirstOrDefault(x => Eq(x["Name"], name));
            if (s == null && must) Fail("scenario " + name + " not found");
            return s;
        }
        public Rec SGrp(int id) { return ScenarioGroups.FirstOrDefault(g => g.I("Id") == id); }
        public string SPath(Rec g) { return PathIn(ScenarioGroups, g); }
        public IEnumerable<Rec> SubSGrps(int id, bool all) { return Below(ScenarioGroups, id, all); }
        public IEnumerable<Rec> Scns(int gid, bool all)
        {
            var ids = new HashSet<int> { gid };
            if (all) ids.UnionWith(SubSGrps(gid, true).Select(g => g.I("Id")));
            return Scenarios.Where(s => ids.Contains(s.I("Group")));
        }
        public bool Running(Rec s) { return Computers.Any(c => c.I("State") == 1 && Eq(c["Scenario"], s["Name"])); }
        /// <summary>ScenarioType bit flags from what the scenario selects.</summary>
        public static int Kind(Rec s)
        {
            if (s == null) return 0;
            int k = 0;
            if (s["HwSelect"] != "") k |= (int)ScenarioType.HW;
            if (s["OsSelect"] != "") k |= s["OsSelect"].IndexOf("linux", StringComparison.OrdinalIgnoreCase) >= 0 ? (int)ScenarioType.OS_Linux : (int)ScenarioType.OS_Windows;
            if (s["HotfixSelect"] != "") k |= (int)ScenarioType.HF_SP;
            if (s["ApplicationSelect"] != "") k |= (int)ScenarioType.Application;
            if (s.B("SelectBackupRestore"))
                k |= new[] { (int)ScenarioType.RESTORE, (int)ScenarioType.BACKUP, (int)ScenarioType.PROBE }[Math.Max(0, Math.Min(2, s.I("SelectBackup")))];
            return k;
        }

        // ---- scenario runs ----
        public void AddLog(LogKind kind, Rec c, string scenario)
        {
            Logs.Add(new Rec().Set("Kind", (int)kind).Set("Time", Now).Set("Mac", Macs(c).FirstOrDefault()).Set("Scenario", scenario)
                .Set("Computer", c["Name"]).Set("Ip", c["Ips"].Split(',')[0]));
        }

        /// <summary>Starts the assigned scenario; a restore fails at once when its image is missing.</summary>
        public void Start(Rec c)
        {
            var s = Scn(c["Scenario"], false);
            if (s == null) Fail("no scenario is assigned to " + c["Name"]);
            if (c.I("State") == 1) Fail(c["Name"] + " is already executing a scenario");
            if (c["Reachable"] == "false") { c.Set("State", 8).Set("Power", (int)PowerStatus.Unknown); AddLog(LogKind.Error, c, s["Name"]); Event("WOLError", c); return; }
            c.Set("State", 1).Set("Started", DateTime.Now.ToString("o")).Set("StartTime", Now).Set("Done", false).Set("Power", (int)PowerStatus.Boot)
             .Set("ErrorCode", "").Set("ErrorMessage", "").Set("ErrorDetail", "");
            AddLog(LogKind.Start, c, s["Name"]);
            Event("ScenarioStart", c);
            string image = s["ImageFileName"];
            if (s.B("SelectBackupRestore") && s.I("SelectBackup") == (int)ImageFileKind.Restore && !Images.Any(i => Eq(i["Name"], image)))
            {
                c.Set("State", 9).Set("OldStatus", (int)ScenarioOldStatus.Error).Set("ErrorCode", "E001")
                 .Set("ErrorMessage", "The image " + image + " does not exist.").Set("ErrorDetail", "Restore of " + c["Name"] + " from " + image + " failed.");
                AddLog(LogKind.Error, c, s["Name"]);
                Event("ScenarioError", c);
            }
        }

        public void Stop(Rec c)
        {
            if (c.I("State") != 1) return;
            c.Set("State", 2).Set("OldStatus", (int)ScenarioOldStatus.Stop);
            AddLog(LogKind.Stop, c, c["Scenario"]);
            Event("ScenarioStop", c);
        }

        /// <summary>Finishes the runs whose time is up; a backup stores its image.</summary>
        public void Tick()
        {
            foreach (var c in Computers.Where(x => x.I("State") == 1).ToList())
            {
                if ((DateTime.Now - DateTime.Parse(c["Started"], CultureInfo.InvariantCulture)).TotalSeconds < Settings.I("ScenarioSeconds")) continue;
                var s = Scn(c["Scenario"], false) ?? new Rec();
                string image = s["ImageFileName"];
                if (s.B("SelectBackupRestore") && s.I("SelectBackup") == (int)ImageFileKind.Backup)
                {
                    Images.RemoveAll(i => Eq(i["Name"], image));
                    var now = DateTime.Now;
                    Images.Add(new Rec().Set("Name", image).Set("Type", (int)ImageKind.Backup).Set("Description", s["BackupComment"])
                        .Set("Created", Now).Set("Date", now.ToString("yyyy/MM/dd")).Set("Time", now.ToString("HH:mm:ss"))
                        .Set("ComputerName", c["Name"]).Set("UUID", c["Uuid"]).Set("MAC", Macs(c).FirstOrDefault()).Set("IP", c["Ips"])
                        .Set("OSName", c["OsName"]).Set("SP", c["ServicePack"]).Set("ServerVersion", Settings["ServerVersion"])
                        .Set("ServerIP", Settings["ServerIP"]).Set("ImageFilePath", Settings["ImageFolder"] + "\\" + image)
                        .Set("VerifyLevel", s.I("VerifyLevel")).Set("BackupDiskInfo", s["BackupDisk"].Replace('|', '\t'))
                        .Set("ImageType", s.I("ImageType")).Set("BackupImageType", s.I("ImageType")).Set("BackupTime", now.ToString("HH:mm:ss")));
                }
                foreach (var p in s.List("HotfixSelect").Concat(s.List("ApplicationSelect")).Select(x => x.Split('^')[0]))
                    Applied(c, p, s["Name"]);
                c.Set("State", 0).Set("Done", true).Set("OldStatus", (int)ScenarioOldStatus.Unknown).Set("Finished", Now);
                AddLog(LogKind.Finish, c, s["Name"]);
                Event("ScenarioEnd", c);
            }
        }

        /// <summary>Marks a package as applied to a computer and records the execution result.</summary>
        public void Applied(Rec c, string pkg, string scenario)
        {
            ClientPackages.RemoveAll(p => p.I("Computer") == c.I("Id") && Eq(p["Id"], pkg));
            var img = Images.FirstOrDefault(i => Eq(i["Name"], pkg));
            ClientPackages.Add(new Rec().Set("Computer", c.I("Id")).Set("Id", pkg).Set("Info", img == null ? "" : img["Description"]).Set("Date", Now).Set("Installed", (int)PackageInstalledStatusKind.Installed));
            PackageResults.Add(new Rec().Set("Index", NextId(PackageResults, "Index")).Set("Computer", c.I("Id")).Set("Machine", c["Name"])
                .Set("Type", img == null ? 0 : img.I("CreateKind")).Set("Package", pkg).Set("Scenario", scenario).Set("Mac", Macs(c).FirstOrDefault())
                .Set("Time", Now).Set("Status", "Completed").Set("Detail", "Package " + pkg + " was applied to " + c["Name"] + "."));
        }

        // ---- forward polling: records queued for each connection that started polling ----
        public List<List<string>> Pollers = new List<List<string>>();
        public void Event(string what, Rec c)
        {
            string x = string.Format("<Event Type=\"{0}\" Time=\"{1}\" Computer=\"{2}\" UUID=\"{3}\" MAC=\"{4}\" Scenario=\"{5}\" Status=\"{6}\" Url=\"http://[WebServerIP]/DPM/\"/>",
                what, Now, Esc(c["Name"]), Esc(c["Uuid"]), Esc(c["Macs"]), Esc(c["Scenario"]), Status(c));
            foreach (var q in Pollers) q.Add(x);
        }
        static string Esc(string s) { return System.Security.SecurityElement.Escape(s); }
    }

    /// <summary>An error reply: the client reads it as "E&lt;code&gt;:&lt;text&gt;".</summary>
    class DpmError : Exception
    {
        public readonly int Code;
        public DpmError(int code, string text) : base(text) { Code = code; }
    }
}
