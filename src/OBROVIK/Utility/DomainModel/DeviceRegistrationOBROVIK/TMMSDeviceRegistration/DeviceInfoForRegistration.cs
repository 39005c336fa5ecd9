/*
 * XML device element that pairs a device_id string with its DeviceProperties; both the
 * registration request and the get-device response wrap it.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class DeviceInfoForRegistration
    {
        [XmlElement("device_id")]
        public string DeviceId { get; set; }
        [XmlElement("device_properties")]
        public DeviceProperties DeviceProperties { get; set; }
    }
}
