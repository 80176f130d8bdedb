/*
 * Holds the connection settings for one DPM management server: its IP address and port, the
 * administrator ID, user name and password, a display name, the server and OS kinds, and a timeout
 * in seconds for remote calls. All properties read and write their fields directly with no checks.
 * The constructor sets every string to an empty string, so a new instance never exposes a null.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ＤＰＭ管理者情報
    /// </summary>
    public class DpmManagerInfo :
        IDpmManagerInfo
    {
        /// <summary>
        /// 実行するリモートサーバへのタイムアウト時間（秒）
        /// </summary>
        private int timeout;
        /// <summary>
        /// DPM管理サーバOS種類
        /// </summary> 
        private DpmOSKind dpmOSType;
        /// <summary>
        /// DPM種類
        /// </summary>
        private DpmKind dpmType;
        /// <summary>
        /// DPM管理者ID
        /// </summary>
        private string id;
        /// <summary>
        /// DPM管理サーバIP
        /// </summary>
        private string ip;
        /// <summary>
        /// DPM名
        /// </summary>
        private string name;
        /// <summary>
        /// DPM管理者パスワード
        /// </summary>
        private string password;
        /// <summary>
        /// DPM管理サーバポート
        /// </summary>
        private int port;
        /// <summary>
        /// DPM管理者ユーザー名
        /// </summary>
        private string user;

        /// <summary>
        /// ＤＰＭ管理者情報保存インスタンスの生成
        /// </summary>
        public DpmManagerInfo()
        {
            // New instances start with OS kind Windows and DPM kind Hpux. The two enums are set
            // independently, so code that needs a particular pairing must set both.
            dpmOSType = DpmOSKind.Windows;
            dpmType = DpmKind.Hpux;
            id = "";
            ip = "";
            name = "";
            password = "";
            // Port 0 is reserved in TCP, so a real value must be set before the port can serve as
            // a connection target.
            port = 0;
            user = "";
            timeout = 0;
        }

        /// <summary>
        /// 実行するリモートサーバへのタイムアウト時間（秒）プロパティ
        /// </summary>
        public int TimeOut
        {
            // The timeout accepts any int, including 0 and negative values, and this class does
            // not check it.
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// DPM管理サーバOS種類プロパティ
        /// </summary>
        public DpmOSKind DpmOSType
        {
            get { return dpmOSType; }
            set { dpmOSType = value; }
        }

        /// <summary>
        /// DPM種類プロパティ
        /// </summary>
        public DpmKind DpmType
        {
            get { return dpmType; }
            set { dpmType = value; }
        }

        /// <summary>
        /// DPM管理者IDプロパティ
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// DPM管理サーバIPプロパティ
        /// </summary>
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }

        /// <summary>
        /// DPM名プロパティ
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// DPM管理者パスワードプロパティ
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// DPM管理サーバポートプロパティ
        /// </summary>
        public int Port
        {
            // Port is an int with no range check, while valid TCP ports lie between 1 and 65535.
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// DPM管理者ユーザー名プロパティ
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }
    }

}
