/*
 * Root object of the XML manager settings file: a Configuration element holding a ManagerInfo
 * element and an EnvironmentInfo element.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm
{
    [Serializable]
    [XmlRoot("Configuration")]
    public class DpmConfiguration
    {
        [XmlElement(ElementName = "ManagerInfo")]
        public ManagerInfo DpmManager { get; set; }

        [XmlElement(ElementName = "EnvironmentInfo")]
        public EnvironmentInfo Environment { get; set; }
    }
}
