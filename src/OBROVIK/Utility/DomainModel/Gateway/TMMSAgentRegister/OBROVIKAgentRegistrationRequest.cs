using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// OBROVIK Agent Request class
    /// </summary>
    [XmlRoot("request")]
    public class OBROVIKAgentRegistrationRequest
    {
        /// <summary>
        /// Agent Details
        /// </summary>
        [XmlElement("agent")]
        public AgentDetails AgentDetails { get; set; }
    }
}
