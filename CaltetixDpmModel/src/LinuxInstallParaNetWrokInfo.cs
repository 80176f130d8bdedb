/*
 * Holds the network settings of an unattended Linux installation: host name, a network type code,
 * and the address, mask, gateway and name server as strings. The constructor sets every string to
 * empty and the type to 0. Each property stores whatever value it is given without parsing or
 * validation, so any format check must happen in the code that fills or reads this object.
 */
namespace Caltetix.Dpm.Model
{  
    /// <summary>
    /// Linuxインストールパラメータ ネットワーク情報
    /// </summary>
    public class LinuxInstallParaNetWrokInfo
    {
        /// <summary>
        /// ホスト名
        /// </summary>
        private string hostName;

        /// <summary>
        /// ネットワークタイプ
        /// </summary>
        private int networkType;

        /// <summary>
        /// IPアドレス
        /// </summary>
        private string ipAddress;

        /// <summary>
        /// サブネットマスク
        /// </summary>
        private string netMask;

        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        private string gateway;

        /// <summary>
        /// プライマリネームサーバのIPアドレス
        /// </summary>
        private string nameServer;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LinuxInstallParaNetWrokInfo()
        {
            // The strings start empty instead of null, so a fresh instance can be read without
            // null checks.
            this.hostName = string.Empty;
            // The network type is a bare integer code that starts at 0, and no enum or range
            // limits it.
            this.networkType  = 0;
            this.ipAddress = string.Empty;
            this.netMask = string.Empty;
            this.gateway = string.Empty;
            this.nameServer = string.Empty;
        }

        #region Publicプロパティ

        /// <summary>
        /// Gets or Sets ホスト名
        /// </summary>
        public string HostName 
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// Gets or Sets ネットワークタイプ
        /// </summary>
        public int NetworkType
        {
            get { return networkType; }
            set { networkType = value; }
        }

        /// <summary>
        /// Gets or Sets IPアドレス
        /// </summary>
        public string IpAddress
        {
            get { return ipAddress; }
            // The address is stored as text exactly as given, and an empty string is the unset
            // value.
            set { ipAddress = value; }
        }

        /// <summary>
        /// Gets or Sets サブネットマスク
        /// </summary>
        public string NetMask
        {
            get { return netMask; }
            set { netMask = value; }
        }

        /// <summary>
        /// Gets or Sets デフォルトゲートウェイ
        /// </summary>
        public string Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }

        /// <summary>
        /// Gets or Sets プライマリネームサーバのIPアドレス
        /// </summary>
        public string NameServer
        {
            get { return nameServer; }
            set { nameServer = value; }
        }
        #endregion  //Publicプロパティ
    }
}
