/*
 * XML element listing the supported policy manager functions; each enum value in the list becomes
 * its own supported_function element.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class PolicyManagerInformation
    {
        [XmlElement("supported_function")]
        public List<PolicyManagerFunctionType> PolicyManagerInformationType { get; set; }
    }
}
