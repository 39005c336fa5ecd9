/*
 * XML element for an output option, holding a short name and an absolute_name, both as plain
 * strings.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class OutputOptionInformation
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
    }
}
