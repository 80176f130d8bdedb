/*
 * Holds the detailed automatic update settings: a default flag stored as an int, the time schedule
 * in an AutoUpdateTimeSetting, a maximum number of clients running at once, and a transfer rate
 * limit with its on/off switch. The constructor creates a fresh AutoUpdateTimeSetting, so
 * AuTimeSetting is not null at first. It sets every number to 0 and the limit switch to false.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 自動更新の詳細設定情報
    /// </summary>
    public class AutoUpdateOption
    {
        private int auDefault;
        private AutoUpdateTimeSetting auTimeSetting;
        private int maxClient;
        private int maxTransferTate;
        private bool maxTransferRateControl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoUpdateOption()
        {
            auTimeSetting = new AutoUpdateTimeSetting();
            auDefault = 0;
           
            // Assigns through the MaxClient property rather than the field. The setter only stores
            // the value, so the effect is the same as writing the field.
            MaxClient = 0;
            
            maxTransferTate = 0;
            maxTransferRateControl = false;
           
        }

        /// <summary>
        /// 詳細設定機能をONにしたものをデフォールトの設定にするかどうか
        /// </summary>
        public int AuDefault
        {
            get { return auDefault; }
            set { auDefault = value; }
        }

        /// <summary>
        /// 自動更新時刻設定情報
        /// </summary>
        public AutoUpdateTimeSetting AuTimeSetting
        {
            get { return auTimeSetting; }
            set { auTimeSetting = value; }
        }

        /// <summary>
        /// クライアント最大同時実行台数
        /// </summary>
        public int MaxClient
        {
            get { return maxClient; }
            set { maxClient = value; }
        }

        /// <summary>
        ///  転送レートの制限値
        /// </summary>
        public int MaxTransferRate
        {
            // MaxTransferRate reads and writes the field spelled maxTransferTate.
            get { return maxTransferTate; }
            set { maxTransferTate = value; }
        }
        /// <summary>
        /// 転送レートの制限を使用する/しない
        /// </summary>
        public bool MaxTransferRateControl
        {
            get { return maxTransferRateControl; }
            set { maxTransferRateControl = value; }
        }

        /// <summary>
        ///  文字列へ変換
        /// </summary>
        /// <returns>文字列表現</returns>
        public override string ToString()
        {
            return string.Empty;
        }

    }
}
