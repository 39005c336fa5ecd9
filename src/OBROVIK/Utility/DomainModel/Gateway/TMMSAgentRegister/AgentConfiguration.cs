using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Configuration block of an agent registration; each list is written as repeated flat
    /// elements.
    /// </summary>
    public class AgentConfiguration
    {
        /// <summary>
        /// Gets and sets XMPP settings.
        /// </summary>
        [XmlElement("xmpp_setting")]
        public XMPPSettings XMPPSettings { get; set; }

        /// <summary>
        /// Gets and sets Discovery settings.
        /// </summary>
        [XmlElement("discovery_setting")]
        public List<DiscoverySetting> DiscoverySetting { get; set; }

        /// <summary>
        /// Gets and sets LogSubmission settings.
        /// </summary>
        [XmlElement("log_submission")]
        public List<LogSubmission> LogSubmission { get; set; }

        /// <summary>
        /// Gets and sets Customization settings.
        /// </summary>
        [XmlElement("customization_setting")]
        public CustomizationSetting CustomizationSetting { get; set; }

        /// <summary>
        /// Gets and sets Group Information.
        /// </summary>
        [XmlElement("group_information")]
        public GroupInformation GroupInformation { get; set; }
    }
}
