using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Get OBROVIK Agent Response class
    /// </summary>
    [XmlRoot("response")]
    public class GetOBROVIKAgentResponse
    {
        /// <summary>
        /// Agent Details
        /// </summary>
        [XmlElement("agent")]
        public AgentDetails AgentDetails { get; set; }
    }
}
