/*
 * Builds the copy of a DeviceAlert that the client receives. The constructor copies the alert's
 * identifying fields and levels, marks its times as UTC, and routes the description by brand. When
 * DeviceFilterInfo.IsJalrovik accepts the brand name, the description becomes PJL. Otherwise it
 * becomes Description.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.Device.Filtter;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// An alert as the client shows it. On Jalrovik devices the description is the PJL text;
    /// on others a description is a message the device has already localized.
    /// </summary>
    [DataContract(Name = "deviceAlertViewModel")]
    public class DeviceAlertViewModel
    {
        /// <summary>
        /// Leaves every property at its default.
        /// </summary>
        public DeviceAlertViewModel()
        {
        }

        /// <summary>
        /// deviceAlert is read without a null check, so it must not be null. TotalPageCount and
        /// SysUpTime are not carried over.
        /// </summary>
        public DeviceAlertViewModel(DeviceAlert deviceAlert, string deviceBrandName)
        {
            var isJalrovik = DeviceFilterInfo.IsJalrovik(deviceBrandName);

            Code = deviceAlert.Code;
            DecodedCode = deviceAlert.DecodedCode;
            AlertMessageParameter = deviceAlert.AlertMessageParameter;
            Group = deviceAlert.Group;
            GroupIndex = deviceAlert.GroupIndex;
            Location = deviceAlert.Location;
            SeverityLevel = deviceAlert.SeverityLevel;
            TrainingLevel = deviceAlert.TrainingLevel;
            IsCompleted = deviceAlert.IsCompleted;
            // SpecifyKind only relabels the value and does not convert it. For example, 10:00 with
            // Kind Unspecified becomes 10:00 UTC, so the stored time must already be UTC.
            ReceiveTime = DateTime.SpecifyKind(deviceAlert.ReceiveTime, DateTimeKind.Utc);
            // An alert without an end time leaves EndTime null.
            if (deviceAlert.EndTime != null)
            {
                EndTime = DateTime.SpecifyKind(deviceAlert.EndTime.Value, DateTimeKind.Utc);
            }

            // For a Jalrovik brand, PJL gets the description, with null turned into an empty
            // string. For any other brand, PJL is empty, so PJL is never null here.
            PJL = isJalrovik ? deviceAlert.Description ?? string.Empty : string.Empty;
            // Set before Description because the next line reads it. It is true only for a
            // non-Jalrovik brand with a non-empty description.
            IsLocalizedMessage = !isJalrovik && !string.IsNullOrEmpty(deviceAlert.Description);
            // Example: a non-Jalrovik alert with description "" gets IsLocalizedMessage false,
            // Description null and PJL "", so the client receives no text at all.
            Description = IsLocalizedMessage ? deviceAlert.Description : null;
        }

        [DataMember(Name = "code")]
        public AlertCode Code { get; set; }

        [DataMember(Name = "decodedCode")]
        public DecodedAlert DecodedCode { get; set; }

        [DataMember(Name = "alertMessageParameter")]
        public string AlertMessageParameter { get; set; }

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

        [DataMember(Name = "isCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember(Name = "receiveTime")]
        public DateTime ReceiveTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime? EndTime { get; set; }

        [DataMember(Name = "pjl")]
        public string PJL { get; set; }

        [DataMember(Name = "isLocalizedMessage")]
        public bool IsLocalizedMessage { get; set; }
    }
}
