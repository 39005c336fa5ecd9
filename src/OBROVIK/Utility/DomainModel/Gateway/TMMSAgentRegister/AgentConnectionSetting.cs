/*
 * Carries the XMPP connection mode for an agent as one XML element, using an enum value.
 */
using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    public class AgentConnectionSetting
    {
        [XmlElement("xmpp_connection_mode")]
        public XMPPConnectionType XMPPConnectionMode { get; set; }
    }
}
