using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Wireless LAN Information
    /// </summary>
    public class WirelessLANInformation
    {
        /// <summary>
        /// wireless_lan_mode
        ///   on
        ///   off
        /// </summary>
        [XmlElement("wireless_lan_mode")]
        public OnOffType WirelessLANMode { get; set; }

        /// <summary>
        /// Wireless LAN Condition
        /// </summary>
        [XmlElement("wireless_lan_conditions")]
        public WirelessLANCondition WirelessLANCondition { get; set; }
    }
}
