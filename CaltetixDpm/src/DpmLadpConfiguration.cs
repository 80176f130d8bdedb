/*
 * Maps a Configuration root element to an LdapConfig child through XmlSerializer attributes.
 * LdapManager stays null when that child is absent.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm
{
    /// <summary>
    /// LDAP Authentication configuration root.
    /// </summary>
    [Serializable]
    [XmlRoot("Configuration")]
    public class DpmLadpConfiguration
    {
        [XmlElement(ElementName = "LdapConfig")]
        public LdapConfig LdapManager { get; set; }
    }
}
