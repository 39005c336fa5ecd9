/*
 * XML element for toner RFID data. XmlSerializer writes the three byte arrays as base64 text.
 * Capacity and refill counter are unsigned ints, so a negative number in the XML fails when it is
 * read back.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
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
