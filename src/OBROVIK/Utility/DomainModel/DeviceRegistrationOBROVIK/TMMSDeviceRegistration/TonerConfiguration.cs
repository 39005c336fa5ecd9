/*
 * XML element for one toner: its type, name and maximum capacity, plus nested RFID details. A null
 * TonerRFIDInformation leaves rfid_information out entirely.
 */
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class TonerConfiguration
    {
        [XmlElement("type")]
        public TonerType TonerType { get; set; }
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("max_capacity")]
        public int MaxCapacity { get; set; }
        [XmlElement("rfid_information")]
        public TonerRFIDInformation TonerRFIDInformation { get; set; }
    }
}
