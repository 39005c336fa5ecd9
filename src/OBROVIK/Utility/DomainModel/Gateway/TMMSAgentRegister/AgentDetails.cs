/*
 * Groups an agent's id, properties and configuration; each maps to one XML element, and unset
 * references are left out.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    public class AgentDetails
    {
        [XmlElement("agent_id")]
        public string AgentId { get; set; }
        [XmlElement("agent_properties")]
        public AgentProperties AgentProperties { get; set; }
        [XmlElement("agent_configuration")]
        public AgentConfiguration AgentConfiguration { get; set; }
    }
}
