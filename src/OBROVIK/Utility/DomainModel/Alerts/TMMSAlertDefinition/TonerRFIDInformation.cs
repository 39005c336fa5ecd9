/*
 * XML-mapped toner RFID data. Vendor, destination and empty-state fields are raw bytes, name, lot
 * and serial are text, and capacity and refill count are unsigned ints.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class TonerRFIDInformation
    {
        /// <summary>
        /// XmlSerializer writes byte arrays as base64 text.
        /// </summary>
        [XmlElement("vendor_code")]
        public byte[] VendorCode { get; set; }

        [XmlElement("destination_code")]
        public byte[] DestinationCode { get; set; }

        [XmlElement("toner_name")]
        public string TonerName { get; set; }

        [XmlElement("lot_number")]
        public string LotNumber { get; set; }

        [XmlElement("max_capacity")]
        public uint MaxCapacity { get; set; }

        [XmlElement("empty_information")]
        public byte[] EmptyInformation { get; set; }

        [XmlElement("refill_counter")]
        public uint RefillCounter { get; set; }

        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
