/*
 * XML-mapped toner levels. Black is a plain int and is always written, while cyan, magenta and
 * yellow are nullable.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class TonerLevel
    {
        [XmlElement("black")]
        public int Black { get; set; }
        [XmlElement("cyan")]
        public int? Cyan { get; set; }
        [XmlElement("magenta")]
        public int? Magenta { get; set; }
        [XmlElement("yellow")]
        public int? Yellow { get; set; }
    }
}
