using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    /// <summary>
    /// Root element is "request", so the XML must begin with &lt;request&gt;. The counters sit
    /// inside &lt;all_counter&gt;.
    /// </summary>
    [XmlRoot("request")]
    public class PostCountersRequest
    {
        /// <summary>
        /// Get or set AllCounterDetails data
        /// </summary>
        [XmlElement("all_counter")]
        public AllCounterDetails AllCounterDetails { get; set; }
    }
}
