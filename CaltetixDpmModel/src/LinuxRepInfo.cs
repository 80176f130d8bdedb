/*
 * Holds the settings for a Linux replacement on one computer, identified by MAC address and UUID.
 * It covers the server name, time zone, product key, root password, a gateway and three DNS
 * addresses, the install scenario name, NIC details as LinuxNICInfo entries, and a list of scripts
 * to run. The constructor sets flags false and strings empty, makes the NIC array empty and
 * creates the script list, so no member is null on a new instance.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Linuxリプレース情報
    /// </summary>
    [System.Serializable]
    public class LinuxRepInfo
    {
        private bool createAlways;
        private string gatewayIP;
        private LinuxNICInfo[] linuxNicInfoList;
        /// <summary>
        /// scriptList has no setter. Callers change the scripts by adding to or clearing the list
        /// that ScriptList returns, and every caller sees the same list object.
        /// </summary>
        private List<string> scriptList;
        private string macAddress;
        private string primaryDNSIP;
        private string productKey;
        private string rootPasswd;
        private string scenarioName;
        private string secondaryDNSIP;
        private string serverName;
        /// <summary>
        /// The three DNS fields are independent strings, so an empty secondary with a filled
        /// tertiary is stored as given.
        /// </summary>
        private string tertiaryDNSIP;
        private string timeZone;
        private string uuid;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LinuxRepInfo()
        {
            this.createAlways = false;
            this.gatewayIP = "";
            this.macAddress = "";
            this.primaryDNSIP = "";
            this.productKey = "";
            this.rootPasswd = "";
            this.scenarioName = "";
            this.secondaryDNSIP = "";
            this.serverName = "";
            this.tertiaryDNSIP = "";
            this.timeZone = "";
            this.uuid = "";
            // The gateway and DNS addresses here are single strings for the machine as a whole,
            // while each LinuxNICInfo carries its own address arrays. Nothing links the two
            // levels.
            this.linuxNicInfoList = new LinuxNICInfo[0];
            this.scriptList = new List<string>();
        }

        /// <summary>
        /// 強制上書き保存
        /// </summary>
        public bool CreateAlways
        {
            // CreateAlways only stores the flag, and this class does nothing else with it.
            get { return this.createAlways; }
            set { this.createAlways = value; }
        }

        /// <summary>
        /// SkipMasterFileFlag is an auto-property that the constructor never sets, so it starts
        /// false, like createAlways.
        /// </summary>
        public bool SkipMasterFileFlag { get; set; }

        /// <summary>
        /// ゲートウェイのアドレス
        /// </summary>
        public string GatewayIP
        {
            get { return this.gatewayIP; }
            set { this.gatewayIP = value; }
        }

        /// <summary>
        /// NIC情報
        /// </summary>
        public LinuxNICInfo[] LinuxNicInfoList
        {
            get { return this.linuxNicInfoList; }
            set { this.linuxNicInfoList = value; }
        }


        /// <summary>
        /// リプレイスで実行するスクリプト
        /// </summary>
        public List<string> ScriptList
        {
            get { return this.scriptList; }
        }


        /// <summary>
        /// MACアドレス(コンピュータ情報の一意性)
        /// </summary>
        public string MacAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }


        /// <summary>
        /// プライマリーのDNSアドレス
        /// </summary>
        public string PrimaryDNSIP
        {
            get { return this.primaryDNSIP; }
            set { this.primaryDNSIP = value; }
        }

        /// <summary>
        /// プロダクトキー
        /// </summary>
        public string ProductKey
        {
            get { return this.productKey; }
            set { this.productKey = value; }
        }

        /// <summary>
        /// root権限のパスワード
        /// </summary>
        public string RootPasswd
        {
            get { return this.rootPasswd; }
            set { this.rootPasswd = value; }
        }

        /// <summary>
        /// インストールのシナリオ
        /// </summary>
        public string ScenarioName
        {
            get { return this.scenarioName; }
            set { this.scenarioName = value; }
        }

        /// <summary>
        /// セカンダリーのDNSアドレス
        /// </summary>
        public string SecondaryDNSIP
        {
            get { return this.secondaryDNSIP; }
            set { this.secondaryDNSIP = value; }
        }

        /// <summary>
        /// サーバーの名前
        /// </summary>
        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
        }

        /// <summary>
        /// ターシャリーのDNSアドレス
        /// </summary>
        public string TertiaryDNSIP
        {
            get { return this.tertiaryDNSIP; }
            set { this.tertiaryDNSIP = value; }
        }

        /// <summary>
        /// タイムゾーン
        /// </summary>
        public string TimeZone
        {
            get { return this.timeZone; }
            set { this.timeZone = value; }
        }

        /// <summary>
        /// UUID（コンピュータ情報の一意性)
        /// </summary>
        public string UUID
        {
            get { return this.uuid; }
            set { this.uuid = value; }
        }
    }
}
