/*
 * The install state of one package: the totals and one PackageClientInfo per computer.
 * The array starts empty.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Package install state list
    /// </summary>
    [System.Serializable]
    public class PackageClientList
    {
        private PackageStatus status;
        private PackageClientInfo[] packageClientInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageClientList()
        {
            this.packageClientInfo = new PackageClientInfo[0];
        }

        /// <summary>
        /// Totals
        /// </summary>
        public PackageStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Computers
        /// </summary>
        public PackageClientInfo[] PackageClientInfo
        {
            get { return this.packageClientInfo; }
            set { this.packageClientInfo = value; }
        }
    }
}
