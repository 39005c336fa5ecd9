using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition
{
    /// <summary>
    /// Root element is "request", the same as the counters request. The payload sits inside
    /// &lt;all_consumable&gt;.
    /// </summary>
    [XmlRoot("request")]
    public class PostConsumablesRequest
    {
        /// <summary>
        /// Get or set ConsumableDetails data
        /// </summary>
        [XmlElement("all_consumable")]
        public ConsumableDetails ConsumableDetails { get; set; }
    }
}
