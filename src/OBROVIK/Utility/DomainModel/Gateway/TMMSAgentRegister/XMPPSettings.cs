using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// XMPP Settings
    /// </summary>
    public class XMPPSettings
    {
        /// <summary>
        /// XMPP Server
        /// </summary>
        [XmlElement(ElementName = "xmpp_server")]
        public string XMPPServer { get; set; }

        /// <summary>
        /// XMPP Port
        /// </summary>
        [XmlElement(ElementName = "xmpp_port")]
        public int XMPPPort { get; set; }

        /// <summary>
        /// XMPP Bosch Server
        /// </summary>
        [XmlElement(ElementName = "xmpp_bosh_cm_server")]
        public string XMPPBoschServer { get; set; }

        /// <summary>
        /// XMPP Bosch Time out
        /// </summary>
        [XmlElement(ElementName = "xmpp_bosh_timeout")]
        public int XMPPBoshTimeOut { get; set; }

        /// <summary>
        /// XMPP Agent JID
        /// </summary>
        [XmlElement(ElementName = "agent_jid")]
        public string AgentJID { get; set; }

        /// <summary>
        /// XMPP Manager JID
        /// </summary>
        [XmlElement(ElementName = "manager_jid")]
        public string ManagerJID { get; set; }

        /// <summary>
        /// XMPP Client timeout
        /// </summary>
        [XmlElement(ElementName = "client_timeout")]
        public int ClientTimeout { get; set; }
    }
}
