/*
 * Maps a toner's RFID data to XML elements. XmlSerializer writes and reads the three byte[]
 * members as base64 text.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition
{
    public class TonerRFIDInformation
    {
        [XmlElement("vendor_code")]
        public byte[] VendorCode { get; set; }

        [XmlElement("destination_code")]
        public byte[] DestinationCode { get; set; }

        [XmlElement("toner_name")]
        public string TonerName { get; set; }

        [XmlElement("lot_number")]
        public string LotNumber { get; set; }

        /// <summary>
        /// This is a non-nullable uint, so a missing element reads as 0.
        /// </summary>
        [XmlElement("max_capacity")]
        public uint MaxCapacity { get; set; }

        [XmlElement("empty_information")]
        public byte[] EmptyInformation { get; set; }

        /// <summary>
        /// Like MaxCapacity, this reads as 0 when its element is missing.
        /// </summary>
        [XmlElement("refill_counter")]
        public uint RefillCounter { get; set; }

        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
