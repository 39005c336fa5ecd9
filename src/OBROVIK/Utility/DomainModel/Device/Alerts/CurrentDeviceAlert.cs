/*
 * Carries one active alert's code, description, group, index, location, levels and receive time as
 * a data contract. CurrentDeviceAlertWithCounters derives from it and adds the decoded code and
 * three counters. It has no Equals override and does not derive from DeviceAlert, so two instances
 * compare by reference.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// An alert that is active on the device now, as the device reported it.
    /// </summary>
    [DataContract(Name = "currentDeviceAlert")]
    public class CurrentDeviceAlert
    {
        [DataMember(Name = "code")]
        public AlertCode Code { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "group")]
        public AlertGroup Group { get; set; }

        [DataMember(Name = "groupIndex")]
        public int GroupIndex { get; set; }

        [DataMember(Name = "location")]
        public int Location { get; set; }

        [DataMember(Name = "severityLevel")]
        public AlertSeverityLevel SeverityLevel { get; set; }

        [DataMember(Name = "trainingLevel")]
        public AlertTrainingLevel TrainingLevel { get; set; }

        /// <summary>
        /// Nothing here sets the DateTime Kind, unlike DeviceAlertViewModel, which marks its times
        /// as UTC.
        /// </summary>
        [DataMember(Name = "receiveTime")]
        public DateTime ReceiveTime { get; set; }
    }
}
