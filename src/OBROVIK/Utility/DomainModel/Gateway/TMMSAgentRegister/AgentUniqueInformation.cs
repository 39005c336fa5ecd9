/*
 * Holds identifying strings for an agent, each as its own XML element. A property left null is
 * omitted when serialized.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    public class AgentUniqueInformation
    {
        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
        [XmlElement("mac_address")]
        public string MacAddress { get; set; }
        [XmlElement("phone_number")]
        public string PhoneNumber { get; set; }
        [XmlElement("description")]
        public string Description { get; set; }
        [XmlElement("asset_number")]
        public string AssetNumber { get; set; }
    }
}
