/*
 * One MAC address of a computer and the kind of that address. DataAccessHelper builds these from
 * the "|"-separated MAC text of the protocol; such addresses keep the default kind GeneralMac.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// MAC address information
    /// </summary>
    [System.Serializable]
    public class MacAddressInfo
    {
        private string macValue;
        private MacKind macType;

        /// <summary>
        /// Constructor
        /// </summary>
        public MacAddressInfo()
        {
            this.macValue = "";
            this.macType = MacKind.GeneralMac;
        }

        /// <summary>
        /// MAC address text
        /// </summary>
        public string MacValue
        {
            get { return this.macValue; }
            set { this.macValue = value; }
        }

        /// <summary>
        /// Kind of the address
        /// </summary>
        public MacKind MacType
        {
            get { return this.macType; }
            set { this.macType = value; }
        }

        /// <summary>
        /// Constructor with the MAC address text; the kind stays GeneralMac.
        /// </summary>
        /// <param name="macValue">MAC address text</param>
        public MacAddressInfo(string macValue)
            : this()
        {
            this.macValue = macValue;
        }
    }
}
