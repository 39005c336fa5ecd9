/*
 * Pairs a version type enum with its version string. A list of these forms the agent's version
 * information.
 */
using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    public class AgentVersionInfo
    {
        [XmlElement("type")]
        public AgentVersionInformationType AgentVersionType { get; set; }
        [XmlElement("version")]
        public string Version { get; set; }
    }
}
