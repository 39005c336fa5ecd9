using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// WIFI Direct Information
    /// </summary>
    public class WifiDirectInformation
    {
        /// <summary>
        /// Wifi Direct Mode
        /// </summary>
        [XmlElement(ElementName = "wifi_direct_mode")]
        public OnOffType WifiDirectMode { get; set; }

        /// <summary>
        /// Wifi Direct Conditions
        /// </summary>
        [XmlElement(ElementName = "wifi_direct_conditions")]
        public WifiDirectConditions WifiDirectConditions { get; set; }

    }
}
