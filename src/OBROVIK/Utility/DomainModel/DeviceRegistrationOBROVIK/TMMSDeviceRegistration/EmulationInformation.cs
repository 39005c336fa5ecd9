/*
 * XML element pairing an emulation's name string with its integer emulation_number, which is
 * written as 0 when unset.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class EmulationInformation
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("emulation_number")]
        public int EmulationNumber { get; set; }
    }
}
