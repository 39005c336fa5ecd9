using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister
{
    /// <summary>
    /// IP Range
    /// </summary>
    public class IPRange
    {
        /// <summary>
        /// Start IP
        /// </summary>
        [XmlElement(ElementName = "start_ip")]
        public string StartIP { get; set; }

        /// <summary>
        /// End IP
        /// </summary>
        [XmlElement(ElementName = "end_ip")]
        public string EndIP { get; set; }
    }
}
