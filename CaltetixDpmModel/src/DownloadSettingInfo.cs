/*
 * Holds the package download settings: whether automatic download is on, how often it runs and at
 * what time and weekday, the list of package servers and which one is used, and a proxy IP and
 * port. The constructor sets false, empty strings, 0, an empty PackageServer array and a new
 * WeekDay, so no reference member is null on a new instance.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ダウンロード設定情報
    /// </summary>
    [System.Serializable]
    public class DownloadSettingInfo
    {
        private bool autoDownload;
        /// <summary>
        /// Frequency is free text. The class does not limit it to the values listed on the
        /// property, so any other string is stored as given.
        /// </summary>
        private string frequency;
        private PackageServer[] packageServerList;
        private string proxyIP;
        /// <summary>
        /// The IP form and port range described on the properties are not checked here. The setters
        /// store whatever they receive, so a port of 70000 or a malformed IP passes through
        /// unchanged.
        /// </summary>
        private int proxyPort;
        private int time;
        private string usedServerId;
        private WeekDay weekday;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DownloadSettingInfo()
        {
            this.autoDownload = false;
            this.frequency = "";
            this.proxyPort = 0;
            this.packageServerList = new PackageServer[0];
            this.proxyIP = "";
            this.time = 0;
            this.usedServerId = "";
            this.weekday = new WeekDay();
        }

        /// <summary>
        /// 自動ダウンロード設定。自動ダウンロードを行う：true、自動ダウンロードを行わない：false
        /// </summary>
        public bool AutoDownload
        {
            get { return this.autoDownload; }
            set { this.autoDownload = value; }
        }

        /// <summary>
        /// ダウンロード頻度設定。
        /// DAILYWEEK：毎週
        /// EVERYDAY：毎日
        /// </summary>
        public string Frequency
        {
            get { return this.frequency; }
            set { this.frequency = value; }
        }

        /// <summary>
        /// パッケージサーバ情報のリストを格納する
        /// </summary>
        public PackageServer[] PackageServerList
        {
            get { return this.packageServerList; }
            set { this.packageServerList = value; }
        }

        /// <summary>
        /// プロキシサーバーのIP設定。
        /// IPアドレスは、x.x.x.x　の形式で記述する。表記の数値部分は、0～255が可能。
        /// </summary>
        public string ProxyIP
        {
            get { return this.proxyIP; }
            set { this.proxyIP = value; }
        }

        /// <summary>
        /// ポート設定。ポート番号は、0～65535が可能。
        /// </summary>
        public int ProxyPort
        {
            get { return this.proxyPort; }
            set { this.proxyPort = value; }
        }

        /// <summary>
        /// 時分情報。
        /// </summary>
        public int Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        /// <summary>
        /// 使用する配信サーバの情報（ID）
        /// </summary>
        public string UsedServerId
        {
            get { return this.usedServerId; }
            set { this.usedServerId = value; }
        }

        /// <summary>
        /// 曜日情報
        /// </summary>
        public WeekDay Weekday
        {
            get { return this.weekday; }
            set { this.weekday = value; }
        }
    }
}
