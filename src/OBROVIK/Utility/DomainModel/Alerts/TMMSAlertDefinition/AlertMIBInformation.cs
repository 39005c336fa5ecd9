/*
 * MIB-style numeric fields of one alert, bound to XML elements; every property is nullable, so an
 * element missing from the payload leaves its value null instead of zero.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class AlertMIBInformation
    {
        [XmlElement("alert_severity_level")]
        public int? AlertSeverityLevel { get; set; }

        [XmlElement("alert_training_level")]
        public int? AlertTrainingLevel { get; set; }

        [XmlElement("alert_group")]
        public int? AlertGroup { get; set; }

        [XmlElement("alert_group_index")]
        public int? AlertGroupIndex { get; set; }

        [XmlElement("alert_location")]
        public int? AlertLocation { get; set; }

        [XmlElement("alert_code")]
        public int? AlertCode { get; set; }
    }
}
