/*
 * Gathers an agent's type, product, version, unique, network, capability, time zone and connection
 * data into nested XML elements under one properties node.
 */
using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    public class AgentProperties
    {
        [XmlElement("agent_type")]
        public AgentType AgentType { get; set; }

        [XmlElement("product_information")]
        public AgentProductInformation AgentProductInformation { get; set; }
        /// <summary>
        /// Because XmlElement sits on a list, each entry is written as a repeated
        /// version_information sibling with no wrapping element.
        /// </summary>
        [XmlElement("version_information")]
        public List<AgentVersionInfo> AgentVersionInformation { get; set; }
        [XmlElement("unique_information")]
        public AgentUniqueInformation AgentUniqueInformation { get; set; }
        [XmlElement("network_information")]
        public NetworkInformation NetworkInformation { get; set; }
        [XmlElement("capabilities")]
        public AgentCapability AgentCapability { get; set; }
        [XmlElement("time_zone")]
        public int TimeZone { get; set; }
        [XmlElement("connection_setting")]
        public AgentConnectionSetting AgentConnectionSetting { get; set; }
    }
}
