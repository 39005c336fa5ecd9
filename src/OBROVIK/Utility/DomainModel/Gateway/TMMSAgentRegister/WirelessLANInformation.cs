using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Wifi Information
    /// </summary>
    public class WirelessLANInformation
    {
        /// <summary>
        /// Wifi Mode
        /// </summary>
        [XmlElement(ElementName = "wireless_lan_mode")]
        public OnOffType WirelessLANMode { get; set; }

        /// <summary>
        /// Wifi Conditions
        /// </summary>
        [XmlElement(ElementName = "wireless_lan_conditions")]
        public WirelessLANCondition WirelessLANCondition { get; set; }
    }
}
