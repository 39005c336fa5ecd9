/*
 * Holds an agent's product name and OS version as two string XML elements.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    public class AgentProductInformation
    {
        [XmlElement("product_name")]
        public string ProductName { get; set; }
        [XmlElement("os_version")]
        public string OSVersion { get; set; }
    }
}
