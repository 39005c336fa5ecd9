/*
 * Shape of the notification_event element in a posted alert: one device's detected errors and
 * events, toner state and acquisition time, bound by XmlSerializer through the element names
 * given. PostAlertRequest wraps it as its notification_event child.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class AlertDetails
    {
        [XmlElement("device_id")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Each detected_errors element, repeated without a container, adds one AlertInformation;
        /// detected_event and toner_information are read the same way.
        /// </summary>
        [XmlElement("detected_errors")]
        public List<AlertInformation> DetectedErrors { get; set; }

        [XmlElement("detected_event")]
        public List<EventType> DetectedEvent { get; set; }

        [XmlElement("current_toner_level")]
        public TonerLevel CurrentTonerLevel { get; set; }

        [XmlElement("acquired_time")]
        public long AcquiredTime { get; set; }

        [XmlElement("panel_message")]
        public string PanelMessage { get; set; }

        [XmlElement("toner_information")]
        public List<TonerConfiguration> TonerConfiguration { get; set; }
    }
}
