/*
 * Maps the alert_information XML element onto properties for XmlSerializer, with each property
 * bound to the element name given in its attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class AlertDetailInformation
    {
        [XmlElement("status_identifier")]
        public string StatusIndentifier { get; set; }

        [XmlElement("type")]
        public AlertType AlertType { get; set; }

        [XmlElement("priority")]
        public int Priority { get; set; }

        [XmlElement("alert_code_name")]
        public string AlertCodeName { get; set; }

        [XmlElement("alert_description")]
        public string AlertDescription { get; set; }

        /// <summary>
        /// Each repeated alert_optional_information element becomes one item in this list, with no
        /// enclosing container element.
        /// </summary>
        [XmlElement("alert_optional_information")]
        public List<AlertOptionalInformation> AlertOptionalInformation { get; set; }
    }
}
