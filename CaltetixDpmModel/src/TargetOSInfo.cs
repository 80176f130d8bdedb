/*
 * The operating system found on a managed computer: its type, name, version, language
 * and service pack.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Target OS information
    /// </summary>
    [System.Serializable]
    public class TargetOSInfo
    {
        private TargetOSType oSType;
        private string oSName;
        private string oSVersion;
        private string oSLanguage;
        private string servicePack;
        private string sPVersion;

        /// <summary>
        /// Constructor
        /// </summary>
        public TargetOSInfo()
        {
            this.oSType = TargetOSType.Unknown;
            this.oSName = "";
            this.oSVersion = "";
            this.oSLanguage = "";
            this.servicePack = "";
            this.sPVersion = "";
        }

        /// <summary>
        /// OS type
        /// </summary>
        public TargetOSType OSType
        {
            get { return this.oSType; }
            set { this.oSType = value; }
        }

        /// <summary>
        /// OS name
        /// </summary>
        public string OSName
        {
            get { return this.oSName; }
            set { this.oSName = value; }
        }

        /// <summary>
        /// OS version
        /// </summary>
        public string OSVersion
        {
            get { return this.oSVersion; }
            set { this.oSVersion = value; }
        }

        /// <summary>
        /// OS language (English name)
        /// </summary>
        public string OSLanguage
        {
            get { return this.oSLanguage; }
            set { this.oSLanguage = value; }
        }

        /// <summary>
        /// Service pack
        /// </summary>
        public string ServicePack
        {
            get { return this.servicePack; }
            set { this.servicePack = value; }
        }

        /// <summary>
        /// Service pack version
        /// </summary>
        public string SPVersion
        {
            get { return this.sPVersion; }
            set { this.sPVersion = value; }
        }
    }
}
