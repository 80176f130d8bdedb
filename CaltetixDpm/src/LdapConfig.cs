/*
 * Describes the XML shape under LdapConfig: an LDAP element with Connection and General children,
 * plus a Version string. The constructors create each nested object. As a result, when
 * XmlSerializer reads a document that lacks one of those elements, the property keeps the default
 * instance rather than becoming null.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm
{
    /// <summary>
    /// LDAP Authentication
    /// </summary>
    [Serializable]
    public class LdapConfig
    {
        public LdapConfig()
        {
            this.LDAP = new LDAP();
        }

        [XmlElement(ElementName = "LDAP")]
        public LDAP LDAP { get; set; }

        /// <summary>
        /// Version has no default, so it stays null when the element is missing.
        /// </summary>
        [XmlElement(ElementName = "Version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// LDAP tag
    /// </summary>
    [Serializable]
    public class LDAP
    {
        public LDAP()
        {
            this.Connection = new Connection();
            this.General = new General();
        }

        [XmlElement(ElementName = "Connection")]
        public Connection Connection { get; set; }

        [XmlElement(ElementName = "General")]
        public General General { get; set; }
    }

    /// <summary>
    /// LDAP general
    /// </summary>
    [Serializable]
    public class General
    {
        /// <summary>
        /// General carries no XmlElement attributes, so XmlSerializer uses the property names
        /// Enable and AccountAuthentication as element names. If those elements are missing, the
        /// values stay false and 0.
        /// </summary>
        private bool enable;
        private int accountAuthentication;

        /// <summary>
        /// LDAP Enable.
        /// </summary>
        public bool Enable
        {
            get
            {
                return this.enable;
            }
            set
            {
                this.enable = value;
            }
        }

        /// <summary>
        /// LDAP use account.
        /// </summary>
        public int AccountAuthentication
        {
            get
            {
                return this.accountAuthentication;
            }
            set
            {
                this.accountAuthentication = value;
            }
        }
    }
}
