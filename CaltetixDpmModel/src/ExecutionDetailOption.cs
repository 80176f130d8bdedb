/*
 * Holds detailed execution options: the return and control network addresses as strings, switches
 * for data compression and hidden partitions, a transfer rate limit with its on/off switch, and a
 * TTL. The constructor sets empty strings, false and 0, so every switch starts off.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 実行詳細設定情報
    /// </summary>
    public class ExecutionDetailOption
    {
        private string backResIPAddress;
        private bool compressionData;
        private bool hidePartition;
        /// <summary>
        /// maxTransRate is the switch and maxTransRateValue the limit. They are separate fields, so
        /// setting a value does not turn the switch on, and turning the switch off keeps the stored
        /// value.
        /// </summary>
        private bool maxTransRate;
        private int maxTransRateValue;
        /// <summary>
        /// TTL is a plain int with no range check here, and it starts at 0.
        /// </summary>
        private int ttl;
        private string upAppAddress;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExecutionDetailOption()
        {
            backResIPAddress = "";
            compressionData = false;
            hidePartition = false;
            maxTransRate = false;
            maxTransRateValue = 0;
            ttl = 0;
            upAppAddress = "";
        }

        /// <summary>
        /// 戻りネットワーク情報
        /// </summary>
        public string BackResIPAddress
        {
            get { return backResIPAddress; }
            set { backResIPAddress = value; }
        }

        /// <summary>
        /// 内部データ圧縮する/しない
        /// </summary>
        public bool CompressionData
        {
            get { return compressionData; }
            set { compressionData = value; }
        }

        /// <summary>
        /// クライアント側のパーティション非表示機能を使用する/しない
        /// </summary>
        public bool HidePartition
        {
            get { return hidePartition; }
            set { hidePartition = value; }
        }

        /// <summary>
        /// 転送レート制限の使用有無
        /// </summary>
        public bool MaxTransRate
        {
            get { return maxTransRate; }
            set { maxTransRate = value; }
        }

        /// <summary>
        /// 転送レート制限の値
        /// </summary>
        public int MaxTransRateValue
        {
            get { return maxTransRateValue; }
            set { maxTransRateValue = value; }
        }

        /// <summary>
        /// TTL
        /// </summary>
        public int TTL
        {
            get { return ttl; }
            set { ttl = value; }
        }

        /// <summary>
        /// 制御情報の送受信に使用するネットワーク情報
        /// </summary>
        public string UpAppAddress
        {
            get { return upAppAddress; }
            set { upAppAddress = value; }
        }
    }
}
