/*
 * Describes one computer group: name and id, parent, subgroup and computer counts, network
 * settings and the automatic-update time setting. Groups sort by name through CompareTo, in the
 * same way as ScenarioGroupInfo.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Computer group information
    /// </summary>
    public class GroupInfo : IGroupInfo, IComparable
    {
        private AutoUpdateTimeSetting aUTimeSettingInfo;
        private Int32 directSubGrpCount;
        private Int32 allSubGrpCount;
        private Int32 directCMPCount;
        private Int32 allCMPCount;
        private string defaultGateway;
        private string name;
        private string id;
        private string parentGroupName;
        private string parentGroupId;
        private bool network;
        private string subnetMask;

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupInfo()
        {
            this.aUTimeSettingInfo = new AutoUpdateTimeSetting();
            this.directSubGrpCount = 0;
            this.allSubGrpCount = 0;
            this.directCMPCount = 0;
            this.allCMPCount = 0;
            this.defaultGateway = "";
            this.name = "";
            this.id = "";
            this.parentGroupName = "";
            this.parentGroupId = "";
            this.network = false;
            this.subnetMask = "";
        }

        /// <summary>
        /// Automatic-update time setting
        /// </summary>
        public AutoUpdateTimeSetting AUTimeSettingInfo
        {
            get { return this.aUTimeSettingInfo; }
            set { this.aUTimeSettingInfo = value; }
        }

        /// <summary>
        /// Number of direct subgroups
        /// </summary>
        public Int32 DirectSubGrpCount
        {
            get { return this.directSubGrpCount; }
            set { this.directSubGrpCount = value; }
        }

        /// <summary>
        /// Number of all subgroups
        /// </summary>
        public Int32 AllSubGrpCount
        {
            get { return this.allSubGrpCount; }
            set { this.allSubGrpCount = value; }
        }

        /// <summary>
        /// Number of direct computers
        /// </summary>
        public Int32 DirectCMPCount
        {
            get { return this.directCMPCount; }
            set { this.directCMPCount = value; }
        }

        /// <summary>
        /// Number of all computers
        /// </summary>
        public Int32 AllCMPCount
        {
            get { return this.allCMPCount; }
            set { this.allCMPCount = value; }
        }

        /// <summary>
        /// Default gateway
        /// </summary>
        public string DefaultGateway
        {
            get { return this.defaultGateway; }
            set { this.defaultGateway = value; }
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Group id
        /// </summary>
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Parent group name
        /// </summary>
        public string ParentGroupName
        {
            get { return this.parentGroupName; }
            set { this.parentGroupName = value; }
        }

        /// <summary>
        /// Parent group id
        /// </summary>
        public string ParentGroupId
        {
            get { return this.parentGroupId; }
            set { this.parentGroupId = value; }
        }

        /// <summary>
        /// Network settings are applied
        /// </summary>
        public bool Network
        {
            get { return this.network; }
            set { this.network = value; }
        }

        /// <summary>
        /// Subnet mask
        /// </summary>
        public string SubnetMask
        {
            get { return this.subnetMask; }
            set { this.subnetMask = value; }
        }

        /// <summary>
        /// Compares by group name, ordinally and ignoring case.
        /// </summary>
        /// <param name="obj">IGroupInfo</param>
        /// <returns>order of the names</returns>
        public int CompareTo(object obj)
        {
            IGroupInfo data = obj as IGroupInfo;
            if (data != null)
            {
                return string.Compare(this.Name, data.Name, StringComparison.OrdinalIgnoreCase);
            }
            throw new ArgumentException();
        }
    }
}
