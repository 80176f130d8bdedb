/*
 * Describes one network interface for a Linux setup: the host name for the IP, the MAC address,
 * IPv4 addresses with netmasks and gateways, and on the IPv6 side addresses, prefixes, gateways,
 * DNS servers and a DHCPv6 setting. Each list is a separate string array, and nothing here keeps
 * them the same length, so a caller that pairs IPAddress[i] with NetMask[i] must fill both in
 * step. The constructor sets the strings empty and every array to an empty array, so a new object
 * has no null arrays.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// LinuxのNIC情報
    /// </summary>
    [System.Serializable]
    public class LinuxNICInfo
    {
        private string[] gateWay;
        private string hostNameForIP;
        private string[] ipAddress;
        private string[] ipv6Address;
        private string macAddress;
        private string[] netMask;
        private int dhcpv6;
        /// <summary>
        /// The field dsnv6 and the property Dsnv6 keep this spelling, and this DNS array belongs to
        /// the IPv6 group of fields.
        /// </summary>
        private string[] dsnv6;
        private string[] gatewayv6;
        private string[] prefixv6;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LinuxNICInfo()
        {
            this.hostNameForIP = "";
            this.macAddress = "";
            this.gateWay = new string[0];
            this.ipAddress = new string[0];
            this.netMask = new string[0];
            this.ipv6Address = new string[0];

            // dhcpv6 starts at -1 rather than the 0 used for other numeric defaults in this model,
            // so code that checks for the default value must compare with -1, not 0.
            this.dhcpv6 = -1;
            this.dsnv6 = new string[0];
            this.gatewayv6 = new string[0];
            this.prefixv6 = new string[0];
        }

        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        public string[] GateWay
        {
            get { return this.gateWay; }
            set { this.gateWay = value; }
        }

        /// <summary>
        /// ホスト名
        /// </summary>
        public string HostNameForIP
        {
            get { return this.hostNameForIP; }
            set { this.hostNameForIP = value; }
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string[] IPAddress
        {
            get { return this.ipAddress; }
            set { this.ipAddress = value; }
        }

        /// <summary>
        /// IPv6アドレス
        /// </summary>
        public string[] IPV6Address
        {
            get { return this.ipv6Address; }
            set { this.ipv6Address = value; }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public string MacAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }

        /// <summary>
        /// ネットマスク
        /// </summary>
        public string[] NetMask
        {
            get { return this.netMask; }
            set { this.netMask = value; }
        }


        /// <summary>
        /// dhcp
        /// </summary>
        public int Dhcpv6
        {
            get { return this.dhcpv6; }
            set { this.dhcpv6 = value; }
        }

        /// <summary>
        /// dns
        /// </summary>
        public string[] Dsnv6
        {
            get { return this.dsnv6; }
            set { this.dsnv6 = value; }
        }

        /// <summary>
        /// ゲートウェイ
        /// </summary>
        public string[] GateWayv6
        {
            get { return this.gatewayv6; }
            set { this.gatewayv6 = value; }
        }

        /// <summary>
        /// プレフィックス
        /// </summary>
        public string[] Prefixv6
        {
            get { return this.prefixv6; }
            set { this.prefixv6 = value; }
        }
        
    }
}
