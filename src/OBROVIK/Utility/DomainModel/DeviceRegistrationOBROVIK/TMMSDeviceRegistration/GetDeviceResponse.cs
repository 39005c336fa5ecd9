/*
 * Root response element whose single device child deserializes into the same
 * DeviceInfoForRegistration shape used by the registration request.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    [XmlRoot("response")]
    public class GetDeviceResponse
    {
        [XmlElement("device")]
        public DeviceInfoForRegistration DeviceInfoForRegistration { get; set; }
    }
}
