/*
 * One network interface for a Windows setup file: the MAC address, IPv4 addresses, masks,
 * gateways, DNS and WINS servers, and the IPv6 side. Each list is a separate array; the constructor
 * makes them empty arrays and sets Dhcpv6 to -1, as LinuxNICInfo does.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// NIC information
    /// </summary>
    [System.Serializable]
    public class NICInfo
    {
        private string macAddress;
        private string[] iPAddress;
        private string[] netMask;
        private string[] gateWay;
        private string[] dNS;
        private string[] wins;
        private string[] iPV6Address;
        private int dhcpv6;
        private bool bRouterDiscoverEnabled;
        private string[] dsnv6;
        private string[] prefixv6;
        private string[] gateWayv6;

        /// <summary>
        /// Constructor
        /// </summary>
        public NICInfo()
        {
            this.macAddress = "";
            this.iPAddress = new string[0];
            this.netMask = new string[0];
            this.gateWay = new string[0];
            this.dNS = new string[0];
            this.wins = new string[0];
            this.iPV6Address = new string[0];
            this.dhcpv6 = -1;
            this.bRouterDiscoverEnabled = false;
            this.dsnv6 = new string[0];
            this.prefixv6 = new string[0];
            this.gateWayv6 = new string[0];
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
        /// IP addresses
        /// </summary>
        public string[] IPAddress
        {
            get { return this.iPAddress; }
            set { this.iPAddress = value; }
        }

        /// <summary>
        /// Net masks
        /// </summary>
        public string[] NetMask
        {
            get { return this.netMask; }
            set { this.netMask = value; }
        }

        /// <summary>
        /// Gateways
        /// </summary>
        public string[] GateWay
        {
            get { return this.gateWay; }
            set { this.gateWay = value; }
        }

        /// <summary>
        /// DNS servers
        /// </summary>
        public string[] DNS
        {
            get { return this.dNS; }
            set { this.dNS = value; }
        }

        /// <summary>
        /// WINS servers
        /// </summary>
        public string[] Wins
        {
            get { return this.wins; }
            set { this.wins = value; }
        }

        /// <summary>
        /// IPv6 addresses
        /// </summary>
        public string[] IPV6Address
        {
            get { return this.iPV6Address; }
            set { this.iPV6Address = value; }
        }

        /// <summary>
        /// DHCPv6 setting
        /// </summary>
        public int Dhcpv6
        {
            get { return this.dhcpv6; }
            set { this.dhcpv6 = value; }
        }

        /// <summary>
        /// Router discovery enabled
        /// </summary>
        public bool BRouterDiscoverEnabled
        {
            get { return this.bRouterDiscoverEnabled; }
            set { this.bRouterDiscoverEnabled = value; }
        }

        /// <summary>
        /// IPv6 DNS servers
        /// </summary>
        public string[] Dsnv6
        {
            get { return this.dsnv6; }
            set { this.dsnv6 = value; }
        }

        /// <summary>
        /// IPv6 prefixes
        /// </summary>
        public string[] Prefixv6
        {
            get { return this.prefixv6; }
            set { this.prefixv6 = value; }
        }

        /// <summary>
        /// IPv6 gateways
        /// </summary>
        public string[] GateWayv6
        {
            get { return this.gateWayv6; }
            set { this.gateWayv6 = value; }
        }
    }
}
