using System;

namespace Caltetix.Dpm.Model
{
    public class WebServerVersion
    {
        #region Private fields
        /// <summary>
        /// Fields are null until set, so every property here may return null.
        /// </summary>
        private string CopyrightField;

        private string VersionField;

        private string ContactInfoField;

        private string MailAddressField;
        #endregion

        #region Public properties
        public string Copyright
        {
            get
            {
                return this.CopyrightField;
            }
            set
            {
                this.CopyrightField = value;
            }
        }

        /// <summary>
        /// Version is kept as text, so it is never parsed or compared numerically here.
        /// </summary>
        public string Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }

        public string ContactInfo
        {
            get
            {
                return this.ContactInfoField;
            }
            set
            {
                this.ContactInfoField = value;
            }
        }

        public string MailAddress
        {
            get
            {
                return this.MailAddressField;
            }
            set
            {
                this.MailAddressField = value;
            }
        }
        #endregion
    }

     /// <summary>
    /// SocketError発生情報
    /// </summary>
    public struct SocketErrorOccursInfo
    {
        /// <summary>
        /// 配信モード
        /// </summary>
        public bool UpdateMode { get; set; }
        /// <summary>
        /// SocketError発生有無
        /// </summary>
        public bool OccuredSockError { get; set; }
    }

    /// <summary>
    /// License 状態
    /// </summary>
    public sealed class LicensePeriod
    {
        #region Constructor
        /// <summary>
        /// initilling LicensePeriod class
        /// </summary>
        private LicensePeriod()
        {

        }
        #endregion

        #region Public Const Filed

        /// <summary>
        /// EnoughLicence:充足(-1)
        /// </summary>
        public const int EnoughLicence = -1;
        /// <summary>
        /// NoLicense: Lisence無し（-2）		
        /// </summary>		
        public const int NoLicense = -2;
        #endregion

    }
}
