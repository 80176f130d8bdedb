/*
 * Bundles the server-wide detail settings: the DPM server information, the scenario timeout,
 * Wake-on-LAN data, the DHCP-serverless flag, where the DPM server used for DHCP sits, and the OS
 * deployment conditions. Only the server information and the two DHCP settings get starting
 * values. The scenario timeout, Wake-on-LAN and deployment members keep their type defaults until
 * set.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 詳細設定情報
    /// </summary>
    public class DetailSetInfo :
        IDetailSetInfo
    {
        /// <summary>
        /// DPMサーバ情報
        /// </summary>
        private IDpmServerInfo serverInfo;
        /// <summary>
        /// シナリオタイムアウト情報
        /// </summary>
        private ScenarioTimeout scenarioTimeout;
        /// <summary>
        /// WakeOnLAN情報
        /// </summary>
        private WakeOnLanInfo wakeOnLanInfo;
        /// <summary>
        /// DHCPサーバレス起動フラング（true:未選択　false:選択）
        /// </summary>
        private bool dHCPServerless;

        /// <summary>
        /// DHCP用DPMサーバ配置場所(=CMP同一機内フラグ)(true:同じ　false:違う)
        /// </summary>
        private DHCPPlaceKind place;

        /// <summary>
        /// OSデプロイ条件
        /// </summary>
        private AutoOSDeployment autoOsDeployment;

        /// <summary>
        /// 詳細設定情報保存インスタンスの生成
        /// </summary>
        public DetailSetInfo()
        {
            // The server information comes from ResourceFactory, keyed by interface type, so the
            // concrete class is chosen there. The cast throws if the returned object does not
            // implement IDpmServerInfo.
            this.serverInfo =
                (IDpmServerInfo)ResourceFactory.CreateObject(
                    typeof(IDpmServerInfo));
            this.dHCPServerless = false;
            // A new instance starts with Place set to OtherMachine and DHCPServerless set to
            // false.
            this.place = Caltetix.Dpm.Model.DHCPPlaceKind.OtherMachine;
        }
        /// <summary>
        /// DPMサーバ情報プロパティ
        /// </summary>
        public IDpmServerInfo ServerInfo
        {
            get { return serverInfo; }
            set { serverInfo = value; }
        }
        /// <summary>
        /// シナリオタイムアウト情報プロパティ
        /// </summary>
        public ScenarioTimeout ScenarioTimeout
        {
            // This returns whatever was last assigned, or the type's default on a new instance,
            // since the constructor does not set it.
            get { return scenarioTimeout; }
            set { scenarioTimeout = value; }
        }
        /// <summary>
        /// WakeOnLAN情報プロパティ
        /// </summary>
        public WakeOnLanInfo WakeOnLanInfo
        {
            get { return wakeOnLanInfo; }
            set { wakeOnLanInfo = value; }
        }
        /// <summary>
        /// DHCPサーバレス起動フラング（true:未選択　false:選択）プロパティ
        /// </summary>
        public bool DHCPServerless
        {
            get { return dHCPServerless; }
            set { dHCPServerless = value; }
        }
        /// <summary>
        /// DHCP用DPMサーバ配置場所(=CMP同一機内フラグ)(true:同じ　false:違う)プロパティ
        /// </summary>
        public DHCPPlaceKind Place
        {
            get { return place; }
            set { place = value; }
        }

        /// <summary>
        /// OSデプロイ条件プロパティ
        /// </summary>
        public AutoOSDeployment AutoOsDeployment
        {
            get { return autoOsDeployment; }
            set { autoOsDeployment = value; }
        }
    }
}
