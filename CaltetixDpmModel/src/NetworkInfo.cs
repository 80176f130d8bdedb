/*
 * Holds network settings to apply to a computer: a flag saying whether to update them, a default
 * gateway and a subnet mask. The three-argument constructor keeps them only as a complete set. The
 * parameterless constructor starts them as false and empty, and the setters store each value
 * independently with no such check.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ネットワーク情報
    /// </summary>
    [System.Serializable]
    public class NetworkInfo
    {
        private bool networkSignField;
        private string defaultGatewayField;
        private string subnetMaskField;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="networkSign">ネットワーク情報を更新 true:更新する</param>
        /// <param name="defaultGateway">デフォルトゲートウェイ</param>
        /// <param name="subnetMask">サブネットマスク</param>
        public NetworkInfo(bool networkSign, string defaultGateway, string subnetMask)
        {
            // Keeps the arguments only when the flag is true and both strings are non-empty;
            // otherwise all three reset. For example, (true, "gw", "") and (false, "gw", "mask")
            // both end as false with two empty strings, while (true, "gw", "mask") keeps all
            // three. A null string counts as empty here.
            if (string.IsNullOrEmpty(defaultGateway) || string.IsNullOrEmpty(subnetMask) || !networkSign)
            {
                this.networkSignField = false;
                this.defaultGatewayField = string.Empty;
                this.subnetMaskField = string.Empty;
                return;
            }

            this.networkSignField = networkSign;
            this.defaultGatewayField = defaultGateway;
            this.subnetMaskField = subnetMask;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NetworkInfo()
        {
            this.networkSignField = false;
            this.defaultGatewayField = string.Empty;
            this.subnetMaskField = string.Empty;
        }

        /// <summary>
        /// ネットワーク情報を更新
        /// </summary>
        public bool NetworkSign
        {
            get { return networkSignField; }
            set
            {
                this.networkSignField = value;
            }
        }

        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        public string DefaultGateway
        {
            get { return this.defaultGatewayField; }
            set { this.defaultGatewayField = value; }
        }

        /// <summary>
        /// サブネットマスク
        /// </summary>
        public string SubnetMask
        {
            get { return this.subnetMaskField; }
            set { this.subnetMaskField = value; }
        }
    }
}
