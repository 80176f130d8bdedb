/*
 * The install state of one package on one computer, with the computer's group, MAC and names.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Package install state of a computer
    /// </summary>
    [System.Serializable]
    public class PackageClientInfo
    {
        private int groupID;
        private string groupName;
        private string macAddress;
        private string computerName;
        private string hostName;
        private PackageInstalledStatusKind installed;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageClientInfo()
        {
            this.groupID = 0;
            this.groupName = "";
            this.macAddress = "";
            this.computerName = "";
            this.hostName = "";
            this.installed = PackageInstalledStatusKind.Unknown;
        }

        /// <summary>
        /// Group id
        /// </summary>
        public int GroupID
        {
            get { return this.groupID; }
            set { this.groupID = value; }
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        /// <summary>
        /// MAC address
        /// </summary>
        public string MacAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }

        /// <summary>
        /// Computer name
        /// </summary>
        public string ComputerName
        {
            get { return this.computerName; }
            set { this.computerName = value; }
        }

        /// <summary>
        /// Host name (FQDN)
        /// </summary>
        public string HostName
        {
            get { return this.hostName; }
            set { this.hostName = value; }
        }

        /// <summary>
        /// Install state
        /// </summary>
        public PackageInstalledStatusKind Installed
        {
            get { return this.installed; }
            set { this.installed = value; }
        }
    }
}
