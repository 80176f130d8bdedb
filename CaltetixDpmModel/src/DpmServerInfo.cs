/*
 * Describes the DPM server itself: its name, all its IP addresses and the one selected among them,
 * the subnet mask, and the licence count. It also holds the client operation mode, client
 * auto-upgrade, the shared folders for backup images and for PXE boot and hotfix files, and the
 * default kernels for IA32 and IPF. The class stores values only; for example, nothing checks that
 * IPAddressSelect appears in IPAddress.
 */
using System;
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// DPMサーバ情報
    /// </summary>
    public class DpmServerInfo :
        IDpmServerInfo
    {
        /// <summary>
        /// DPMサーバIPアドレスリ
        /// </summary>
        private string[] iPAddress;
        /// <summary>
        /// 選択IPアドレス
        /// </summary>
        private string iPAddressSelect;
        /// <summary>
        /// DPMサーバライセンス台数
        /// </summary>
        private int licenseCount;
        /// <summary>
        /// DPMサーバとクライアント間の動作方式
        /// </summary>
        private bool operateWithClientService;
        /// <summary>
        /// バージョンアップ時のクライアントの自動アップデート
        /// </summary>
        private bool autoUpgrade;
        /// <summary>
        /// DPMサーバの名前
        /// </summary>
        private string serverName;
        /// <summary>
        /// バックアップイメージ格納フォルダのパス(共通)
        /// </summary>
        private string bKFolderPath;
        /// <summary>
        /// PXEブート・ホットフィックス格納フォルダのパス(共通)
        /// </summary>
        private string pHOFolderPath;

        /// <summary>
        /// サブネットマスク値
        /// </summary>
        private string subnetMask;

        /// <summary>
        /// デフォルトカーネル(IA32)
        /// </summary>
        private string defaultKernel_IA32;
        
        /// <summary>
        /// デフォルトカーネル(IPF)
        /// </summary>
        private string defaultKernel_IPF;


        /// <summary>
        /// ＤＰＭサーバ情報保存インスタンスの生成
        /// </summary>
        public DpmServerInfo()
        {
            // Every string except the two default-kernel fields starts empty. DefaultKernel_IA32
            // and DefaultKernel_IPF are not set here and stay null until assigned, so code reading
            // them must allow for null.
            licenseCount = 0;
            serverName = "";
            // Starting with an empty array rather than null lets callers loop over IPAddress at
            // once. DataAccessHelper.GetMutilIPStirng and ReadMutilIP convert such an array to
            // comma-separated text and back, with an empty array becoming an empty string.
            iPAddress = new string[0];
            iPAddressSelect = "";
            subnetMask = "";
            bKFolderPath = "";
            pHOFolderPath = "";
            // Both switches start false; the code that reads them decides what each value selects.
            operateWithClientService = false;
            autoUpgrade = false;
        }

        /// <summary>
        /// DPMサーバIPアドレスリプロパティ
        /// </summary>
        public string[] IPAddress
        {
            // The getter returns the array itself, so changing an element changes this object. The
            // setter accepts null.
            get { return iPAddress; }
            set { iPAddress = value; }
        }

        /// <summary>
        /// 選択IPアドレスプロパティ
        /// </summary>
        public string IPAddressSelect
        {
            get { return iPAddressSelect; }
            set { iPAddressSelect = value; }
        }

        /// <summary>
        /// DPMサーバライセンス台数プロパティ
        /// </summary>
        public int LicenseCount
        {
            // The licence count is a plain int starting at 0, with no check against negative
            // values.
            get { return licenseCount; }
            set { licenseCount = value; }
        }
        /// <summary>
        /// DPMサーバとクライアント間の動作方式プロパティ
        /// </summary>
        public bool OperateWithClientService
        {
            get { return operateWithClientService; }
            set { operateWithClientService = value; }
        }
        /// <summary>
        /// バージョンアップ時のクライアントの自動アップデートプロパティ
        /// </summary>
        public bool AutoUpgrade
        {
            get { return autoUpgrade; }
            set { autoUpgrade = value; }
        }
        /// <summary>
        /// DPMサーバの名前プロパティ
        /// </summary>
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }

        }

        /// <summary>
        /// バックアップイメージ格納フォルダのパスプロパティ
        /// </summary>
        public string BKFolderPath
        {
            // The folder paths are stored exactly as given; nothing here checks that they exist or
            // are well formed.
            get { return bKFolderPath; }
            set { bKFolderPath = value; }
        }

        /// <summary>
        /// PXEブート・ホットフィックス格納フォルダのパスプロパティ
        /// </summary>
        public string PHOFolderPath
        {
            get { return pHOFolderPath; }
            set { pHOFolderPath = value; }
        }
        /// <summary>
        /// サブネットマスク値プロパティ
        /// </summary>
        public string SubnetMask
        {
            get { return subnetMask; }
            set { subnetMask = value; }
        }

        /// <summary>
        /// デフォルトカーネル(IA32)プロパティ
        /// </summary>
        public String DefaultKernel_IA32
        {
            get { return defaultKernel_IA32; }
            set { defaultKernel_IA32 = value; }
        }

        /// <summary>
        /// デフォルトカーネル(IPF)プロパティ
        /// </summary>
        public String DefaultKernel_IPF
        {
            get { return defaultKernel_IPF; }
            set { defaultKernel_IPF = value; }
        }

    }
}
