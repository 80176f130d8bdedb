/*
 * Describes one language option: LanguageID, the language code file name, and LanguageName, its
 * display name. The constructor sets both to empty strings. The fields being declared below the
 * constructor has no effect on this.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 言語タイプ
    /// </summary>
    [System.Serializable]
    public class LanguageType
    {
        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public LanguageType()
        {
            this.languageID = "";
            this.languageName = "";
        }

        private string languageID;
        private string languageName;

        /// <summary>
        /// 言語コードファイル名
        /// </summary>
        public string LanguageID
        {
            get { return this.languageID; }
            set { this.languageID = value; }
        }

        /// <summary>
        /// 言語情報の名称
        /// </summary>
        public string LanguageName
        {
            get { return this.languageName; }
            set { this.languageName = value; }
        }
    }
}
