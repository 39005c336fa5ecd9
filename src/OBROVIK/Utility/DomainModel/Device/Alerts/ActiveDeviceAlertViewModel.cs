/*
 * Builds the serialized view of an active device alert from an ActiveDeviceAlert and the device's
 * brand name. The constructor decides, by brand, whether the alert description becomes PJL or
 * marks the message as already localized. It then copies the timestamps with their Kind forced to
 * UTC, along with the message fields and the source object's hash code. The parameterless
 * constructor leaves every property at its default.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.Device.Filtter;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    [DataContract(Name = "activeDeviceAlertViewModel")]
    public class ActiveDeviceAlertViewModel : DeviceAlertViewModel
    {
        /// <summary>
        /// For Jalrovik devices, only alerts with these codes have their description passed on as
        /// PJL.
        /// </summary>
        private HashSet<AlertCode> _codesForPasingDescription = new HashSet<AlertCode>() { AlertCode.SubunitUnrecoverableFailure };

        /// <summary>
        /// Leaves all properties at their defaults, with no brand or description logic applied.
        /// </summary>
        public ActiveDeviceAlertViewModel()
        {

        }

        /// <summary>
        /// The outcome is one of three cases: a Jalrovik device with a listed code gives PJL =
        /// Description and IsLocalizedMessage = false; a Jalrovik device with any other code gives
        /// empty PJL and false; a non-Jalrovik device with a non-empty description gives empty PJL
        /// and true. The two flags are never both set. The code set used here is filled by its
        /// field initializer before this body runs.
        /// </summary>
        public ActiveDeviceAlertViewModel(ActiveDeviceAlert deviceAlert, string deviceBrandName)
        {
            var pjl = string.Empty;
            var isLocalizedMessage = false;

            // A non-empty description on a non-Jalrovik device is treated as an already-localized
            // message.
            if (!DeviceFilterInfo.IsJalrovik(deviceBrandName) && !string.IsNullOrEmpty(deviceAlert.Description))
            {
                isLocalizedMessage = true;
            }

            // For Jalrovik devices the description goes to PJL, and only for listed codes; in every
            // other case PJL stays empty.
            if (DeviceFilterInfo.IsJalrovik(deviceBrandName) && _codesForPasingDescription.Contains(deviceAlert.Code))
            {
                pjl = deviceAlert.Description;
            }

            IsCompleted = deviceAlert.IsCompleted;

            // SpecifyKind only relabels the Kind and does not shift the clock, so 10:00
            // Unspecified becomes 10:00 Utc.
            ReceiveTime = DateTime.SpecifyKind(deviceAlert.ReceiveTime, DateTimeKind.Utc);

            // When the source has no end time, EndTime is not assigned and keeps whatever default
            // the base type gives it.
            if (deviceAlert.EndTime != null)
            {
                EndTime = DateTime.SpecifyKind(deviceAlert.EndTime.Value, DateTimeKind.Utc);
            }

            PJL = pjl;
            IsLocalizedMessage = isLocalizedMessage;
            ActiveAlertCode = deviceAlert.ActiveAlertCode;
            MessageTitle = deviceAlert.MessageTitle;
            MessageBody = deviceAlert.MessageBody;
            MessageAdvice = deviceAlert.MessageAdvice;
            Coordinates = deviceAlert.Coordinates;
            // Takes whatever the source alert's GetHashCode returns.
            HashCode = deviceAlert.GetHashCode();
        }

        /// <summary>
        /// The wire name "alertCode" differs from the property name.
        /// </summary>
        [DataMember(Name ="alertCode")]
        public string ActiveAlertCode { get; set; }

        [DataMember(Name ="messageTitle")]
        public string MessageTitle { get; set; }

        [DataMember(Name ="messageBody")]
        public string MessageBody { get; set; }

        [DataMember(Name ="messageAdvice")]
        public string MessageAdvice { get; set; }

        [DataMember(Name ="coordinates")]
        public string Coordinates { get; set; }

        [DataMember(Name ="hashCode")]
        public int HashCode { get; set; }
    }
}
