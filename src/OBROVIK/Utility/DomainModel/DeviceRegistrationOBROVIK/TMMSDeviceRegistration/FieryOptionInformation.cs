/*
 * XML element with two strings, name and absolute_name; a string left null is omitted from the
 * written XML.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class FieryOptionInformation
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
    }
}
