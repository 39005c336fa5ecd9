/*
 * XML element for one input, with name, absolute_name and an optional max_capacity that is written
 * only when it has a value.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class InputInformation
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
        [XmlElement("max_capacity")]
        public int? MaxCapacity { get; set; }

        public bool ShouldSerializeMaxCapacity()
        {
            return MaxCapacity != null;
        }
    }
}
