/*
 * XML element for a scanner with name, absolute_name and a max_capacity that, unlike the one in
 * InputInformation, is always written.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class ScannerInformation
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
        [XmlElement("max_capacity")]
        public int MaxCapacity { get; set; }
    }
}
