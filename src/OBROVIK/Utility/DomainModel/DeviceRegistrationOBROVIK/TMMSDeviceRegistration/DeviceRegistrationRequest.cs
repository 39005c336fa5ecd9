/*
 * Root of the registration XML: serializes as a request element containing a single device element
 * built from DeviceInfoForRegistration.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    [XmlRoot("request")]
    public class DeviceRegistrationRequest
    {
        [XmlElement("device")]
        public DeviceInfoForRegistration DeviceInfoForRegistration { get; set; }
    }
}
