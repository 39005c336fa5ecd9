/*
 * Toner entry from one toner_information element in an alert. max_capacity is nullable, so a
 * payload without it leaves the value null rather than zero.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class TonerConfiguration
    {
        [XmlElement("type")]
        public Enum.TonerType TonerType { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("max_capacity")]
        public int? MaxCapacity { get; set; }

        [XmlElement("rfid_information")]
        public TonerRFIDInformation RFIDInformation { get; set; }
    }
}
