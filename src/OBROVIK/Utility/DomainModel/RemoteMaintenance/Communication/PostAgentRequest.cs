/*
 * Describes the agent registration body sent to the remote maintenance server as XML. Each agent
 * entry carries an id and properties with its type, version entries, capabilities and time zone.
 * The base type GenericRequestType includes this type with XmlInclude, so XmlSerializer can write
 * it where the base is declared.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// The agents posted to the remote maintenance server.
    /// </summary>
    public class PostAgentRequest : GenericRequestType
    {
        /// <summary>
        /// XmlElement on an array writes each entry as its own repeated agent element, with no
        /// element wrapped around the array.
        /// </summary>
        [XmlElement("agent")]
        public AGENT_ENTRY[] agent { get; set; }
    }

    public class AGENT_ENTRY
    {
        public string agent_id { get; set; }

        public AGENT_PROPERTIES_ENTRY agent_properties { get; set; }
    }

    public class AGENT_PROPERTIES_ENTRY
    {
        public AGENT_TYPE agent_type { get; set; }

        [XmlElement("version_information")]
        public AGENT_VERSION_ENTRY[] version_information { get; set; }

        public AGENT_CAPABILITIES_ENTRY capabilities { get; set; }

        public int time_zone { get; set; }
    }

    public class AGENT_VERSION_ENTRY
    {
        public AGENT_VERSION_INFORMATION_TYPE type { get; set; }

        public string version { get; set; }
    }

    public class AGENT_CAPABILITIES_ENTRY
    {
        public int max_commands { get; set; }
    }

    public enum AGENT_TYPE
    {
        DRD_TOOL
    }

    public enum AGENT_VERSION_INFORMATION_TYPE
    {
        NOT_SPECIFIED
    }
}
