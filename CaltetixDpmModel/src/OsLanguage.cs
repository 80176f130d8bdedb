/*
 * One supported OS and language pair of a package image, as two id strings.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// OS language pair
    /// </summary>
    [System.Serializable]
    public class OsLanguage
    {
        private string oSID;
        private string languageID;

        /// <summary>
        /// Constructor
        /// </summary>
        public OsLanguage()
        {
            this.oSID = "";
            this.languageID = "";
        }

        /// <summary>
        /// OS id
        /// </summary>
        public string OSID
        {
            get { return this.oSID; }
            set { this.oSID = value; }
        }

        /// <summary>
        /// Language id
        /// </summary>
        public string LanguageID
        {
            get { return this.languageID; }
            set { this.languageID = value; }
        }
    }
}
