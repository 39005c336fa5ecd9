using System.Collections.Generic;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    /// <summary>
    /// Wi-Fi Direct Conditions
    /// </summary>
    public class WifiDirectConditions
    {
        /// <summary>
        /// device_name
        /// </summary>
        [XmlElement("device_name")]
        public string DeviceName { get; set; }

        /// <summary>
        /// ssid
        /// </summary>
        [XmlElement("ssid")]
        public string SSID { get; set; }

        /// <summary>
        /// security
        /// </summary>
        [XmlElement("security")]
        public WirelessLANSecurityType Security { get; set; }

        /// <summary>
        /// pre_shared_key
        /// </summary>
        [XmlElement("pre_shared_key")]
        public string PreSharedKey { get; set; }

        /// <summary>
        /// channel
        /// </summary>
        [XmlElement("channel")]
        public int Channel { get; set; }

        /// <summary>
        /// connected_client
        /// </summary>
        [XmlElement("connected_client")]
        public List<WifiDirectConnectedClient> ConnectedClient { get; set; }
    }
}
