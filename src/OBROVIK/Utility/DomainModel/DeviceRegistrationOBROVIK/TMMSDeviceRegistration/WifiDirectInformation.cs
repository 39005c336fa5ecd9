using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Wi-Fi Direct Information
    /// </summary>
    public class WifiDirectInformation
    {
        /// <summary>
        /// Wi-Fi direct mode
        ///   on
        ///   off
        /// </summary>
        [XmlElement("wifi_direct_mode")]
        public OnOffType WifiDirectMode { get; set; }

        /// <summary>
        /// Wi-Fi Direct Conditions
        /// </summary>
        [XmlElement("wifi_direct_conditions")]
        public WifiDirectConditions WifiDirectConditions { get; set; }
    }
}
