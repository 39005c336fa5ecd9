/*
 * XML element pairing an option kit's type with its status, both enum values, written under the
 * element names type and status.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class OptionKitInformation
    {
        [XmlElement("type")]
        public OptionKitType OptionKitType { get; set; }
        [XmlElement("status")]
        public OptionKitStatusType OptionKitStatusType { get; set; }
    }
}
