/*
 * One package web server of the download settings: URL, port, id, the account used when
 * it asks for authorization, the download and proxy flags, and the last download time and result.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Package web server
    /// </summary>
    [System.Serializable]
    public class PackageServer
    {
        private string serverURL;
        private int port;
        private string serverID;
        private bool authorize;
        private string user;
        private string password;
        private bool autoDownload;
        private bool useProxy;
        private string lastDownloadTime;
        private int lastDownloadResult;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageServer()
        {
            this.serverURL = "";
            this.port = 0;
            this.serverID = "";
            this.authorize = false;
            this.user = "";
            this.password = "";
            this.autoDownload = false;
            this.useProxy = false;
            this.lastDownloadTime = "";
            this.lastDownloadResult = 0;
        }

        /// <summary>
        /// Server URL
        /// </summary>
        public string ServerURL
        {
            get { return this.serverURL; }
            set { this.serverURL = value; }
        }

        /// <summary>
        /// Port
        /// </summary>
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        /// Server id
        /// </summary>
        public string ServerID
        {
            get { return this.serverID; }
            set { this.serverID = value; }
        }

        /// <summary>
        /// Authorization required
        /// </summary>
        public bool Authorize
        {
            get { return this.authorize; }
            set { this.authorize = value; }
        }

        /// <summary>
        /// User
        /// </summary>
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// Automatic download
        /// </summary>
        public bool AutoDownload
        {
            get { return this.autoDownload; }
            set { this.autoDownload = value; }
        }

        /// <summary>
        /// Use proxy
        /// </summary>
        public bool UseProxy
        {
            get { return this.useProxy; }
            set { this.useProxy = value; }
        }

        /// <summary>
        /// Last download time
        /// </summary>
        public string LastDownloadTime
        {
            get { return this.lastDownloadTime; }
            set { this.lastDownloadTime = value; }
        }

        /// <summary>
        /// Last download result
        /// </summary>
        public int LastDownloadResult
        {
            get { return this.lastDownloadResult; }
            set { this.lastDownloadResult = value; }
        }
    }
}
