/*
 * XML element of identifying strings for one device: serial number, MAC address, PnP id, host
 * name, location, description, equipment id and asset number. Every member is a string, so any
 * member left null is omitted from the output.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class UniqueInformation
    {
        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
        [XmlElement("mac_address")]
        public string MacAddress { get; set; }
        [XmlElement("pnp_id")]
        public string PnpId  { get; set; }
        [XmlElement("host_name")]
        public string HostName { get; set; }
        [XmlElement("location")]
        public string Location { get; set; }
        [XmlElement("description")]
        public string Description { get; set; }
        [XmlElement("equipment_id")]
        public string EquipmentId { get; set; }
        [XmlElement("asset_number")]
        public string AssetNumber { get; set; }
    }
}
