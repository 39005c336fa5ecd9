/*
 * One typed key and string value pair, carried in an alert's repeated alert_optional_information
 * elements and bound by XmlSerializer.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class AlertOptionalInformation
    {
        [XmlElement("optional_information_type")]
        public AlertOptionalInformationType OptionalInformationType { get; set; }

        [XmlElement("optional_information_value")]
        public string OptionalInformationValue { get; set; }
    }
}
