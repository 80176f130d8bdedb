/*
 * Holds one registered license as strings: its key, its name and its registration date and time.
 * The constructor sets each to an empty string. Nothing here parses RegistDaytime, so its format
 * is up to the caller. As a Serializable type, its private field names are part of what runtime
 * formatters write.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ライセンス情報
    /// </summary>
    [System.Serializable]
    public class LicenseInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseInfo()
        {
            this.licenseKey = "";
            this.licenseName = "";
            this.registDaytime = "";
        }

        private string licenseKey;
        private string licenseName;
        private string registDaytime;

        /// <summary>
        /// ライセンスキー
        /// </summary>
        public string LicenseKey
        {
            get { return this.licenseKey; }
            set { this.licenseKey = value; }
        }

        /// <summary>
        /// ライセンス名称
        /// </summary>
        public string LicenseName
        {
            get { return this.licenseName; }
            set { this.licenseName = value; }
        }

        /// <summary>
        /// 登録日時
        /// </summary>
        public string RegistDaytime
        {
            get { return this.registDaytime; }
            set { this.registDaytime = value; }
        }
    }
}
