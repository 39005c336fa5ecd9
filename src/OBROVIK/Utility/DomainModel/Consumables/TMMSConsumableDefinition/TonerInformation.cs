/*
 * XML shape of one toner: the enum type, the name, the status and the RFID details.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum;

namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition
{
    /// <summary>
    /// One toner container in the consumable report.
    /// </summary>
    public class TonerInformation
    {
        /// <summary>
        /// The enum is written under its member name, such as Black or Waste.
        /// </summary>
        [XmlElement("type")]
        public TonerType TonerType { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("status")]
        public TonerStatus TonerStatus { get; set; }

        /// <summary>
        /// Nested element holding the toner's RFID data.
        /// </summary>
        [XmlElement("rfid_information")]
        public TonerRFIDInformation RFIDInformation { get; set; }
    }
}
