/*
 * Records one package's delivery state on a client: the package ID, the package name text, an
 * install date string and a PackageInstalledStatusKind value. The constructor blanks the strings
 * and sets Installed to PackageInstalledStatusKind.Installed, so a record whose status is never
 * set reads as installed.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 配信状況
    /// </summary>
    [System.Serializable]
    public class ClientPackageInfo
    {
        private string installDate;
        /// <summary>
        /// Although the property is named Installed, it holds the full status kind rather than a
        /// bool, so test it against a specific PackageInstalledStatusKind value.
        /// </summary>
        private PackageInstalledStatusKind installed;
        private string packageID;
        private string packageInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClientPackageInfo()
        {
            this.installDate = "";
            this.installed = PackageInstalledStatusKind.Installed;
            this.packageID = "";
            this.packageInfo = "";
        }


        /// <summary>
        /// 作成日時
        /// </summary>
        public string InstallDate
        {
            get { return this.installDate; }
            set { this.installDate = value; }
        }

        /// <summary>
        /// 配信状態
        /// </summary>
        public PackageInstalledStatusKind Installed
        {
            get { return this.installed; }
            set { this.installed = value; }
        }

        /// <summary>
        /// パッケージID
        /// </summary>
        public string PackageID
        {
            get { return this.packageID; }
            set { this.packageID = value; }
        }

        /// <summary>
        /// パッケージ名
        /// </summary>
        public string PackageInfo
        {
            get { return this.packageInfo; }
            set { this.packageInfo = value; }
        }
    }
}
