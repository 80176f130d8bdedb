/*
 * Describes one machine in an assignment list as strings: computer name, host name, group, MAC
 * address, UUID and status. The constructor sets every field to an empty string, so a new instance
 * never returns null, although the setters accept and store null. Status is free text rather than
 * a typed value, so checks against it are string comparisons.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 割り当て端末
    /// </summary>
    public class AssignmentMachine
    {
        private String computerName;
        private String hostName;
        private String groupName;
        private String macAddress;
        /// <summary>
        /// uuid is declared with the string keyword while the others use String. Both name
        /// System.String, so all six fields behave the same.
        /// </summary>
        private string uuid;
        private String status;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AssignmentMachine()
        {
            uuid = "";
            computerName = "";
            hostName = "";
            groupName = "";
            macAddress = "";
            status = "";
        }

        /// <summary>
        /// コンピュータ名。
        /// </summary>
        public String ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }

        /// <summary>
        /// ホスト名。
        /// </summary>
        public String HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// グループ名。
        /// </summary>
        public String GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// MACアドレス。
        /// </summary>
        public String MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        /// <summary>
        /// UUID。
        /// </summary>
        public String UUID
        {
            get { return uuid; }
            set { uuid = value; }
        }

        /// <summary>
        /// 状態。
        /// 参照:AssignmentStatus.
        /// </summary>
        public String Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
