/*
 * One package of the package list: id, description, kind, level and custom parameter.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Package information
    /// </summary>
    [System.Serializable]
    public class PackageInfo
    {
        private string packageID;
        private string packageDesc;
        private PackageKind type;
        private PackageLevel level;
        private string customParameter;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageInfo()
        {
            this.packageID = "";
            this.packageDesc = "";
            this.type = PackageKind.All;
            this.level = PackageLevel.Unknown;
            this.customParameter = "";
        }

        /// <summary>
        /// Package id
        /// </summary>
        public string PackageID
        {
            get { return this.packageID; }
            set { this.packageID = value; }
        }

        /// <summary>
        /// Package description
        /// </summary>
        public string PackageDesc
        {
            get { return this.packageDesc; }
            set { this.packageDesc = value; }
        }

        /// <summary>
        /// Package kind
        /// </summary>
        public PackageKind Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Package level
        /// </summary>
        public PackageLevel Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        /// <summary>
        /// Custom parameter
        /// </summary>
        public string CustomParameter
        {
            get { return this.customParameter; }
            set { this.customParameter = value; }
        }
    }
}
