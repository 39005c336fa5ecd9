using OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// Capabilities an agent reports when it registers.
    /// </summary>
    public class AgentCapability
    {
        /// <summary>
        /// Gets and sets the Supported Commands.
        /// </summary>
        [XmlElement("supported_command")]
        public List<CommandInfo> SupportedCommand { get; set; }

        /// <summary>
        /// Gets and sets the maximun number of commands.
        /// </summary>
        [XmlElement("max_commands")]
        public int MaxCommands { get; set; }

        /// <summary>
        /// Gets and sets the RealyServer status.
        /// </summary>
        [XmlElement("relay_server")]
        public OnOffType RelayServer { get; set; }

        /// <summary>
        /// Gets and sets the Supported Reports.
        /// </summary>
        [XmlElement("supported_log_type")]
        public List<ReportType> SupportedLogType { get; set; }

        /// <summary>
        /// Gets and sets the Update Feature.
        /// </summary>
        [XmlElement("supported_feature")]
        public List<UpdatedFeatureType> SupportedFeature { get; set; }
    }
}
