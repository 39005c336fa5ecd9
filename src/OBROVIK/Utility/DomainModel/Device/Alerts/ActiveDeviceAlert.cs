/*
 * Extends DeviceAlert with string fields for the active alert code, message title, body, advice
 * and coordinates, which ActiveDeviceAlertViewModel copies one for one into its own serialized
 * properties.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    public class ActiveDeviceAlert : DeviceAlert
    {
        [DataMember]
        public string ActiveAlertCode { get; set; }

        [DataMember]
        public string MessageTitle { get; set; }

        [DataMember]
        public string MessageBody { get; set; }

        [DataMember]
        public string MessageAdvice { get; set; }

        [DataMember]
        public string Coordinates { get; set; }
    }
}
