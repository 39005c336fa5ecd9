/*
 * Root XML element request for posting an alert, wrapping one notification_event.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    [XmlRoot("request")]
    public class PostAlertRequest
    {
        [XmlElement("notification_event")]
        public AlertDetails AlertDetails { get; set; }
    }
}
