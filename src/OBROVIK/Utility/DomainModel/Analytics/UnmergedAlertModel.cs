/*
 * Carries one device alert as received. Under data contract serialization only members marked
 * DataMember are written, under the camel-case names shown. DeviceId, CodeDecoded, TotalPages,
 * SysUpTime and Status have no DataMember and are left out.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.DomainModel.Analytics
{
    [DataContract(Name = "currentDeviceAlert")]
    public class UnmergedAlertModel
    {
        public string DeviceId { get; set; }

        [DataMember(Name = "receiveTime")] public DateTime ReceiveTime { get; set; }

        [DataMember(Name = "severityLevel")] public AlertSeverityLevel SeverityLevel { get; set; }

        [DataMember(Name = "trainingLevel")] public AlertTrainingLevel TrainingLevel { get; set; }

        [DataMember(Name = "group")] public AlertGroup Group { get; set; }

        [DataMember(Name = "groupIndex")] public int GroupIndex { get; set; }

        [DataMember(Name = "location")] public int Location { get; set; }

        [DataMember(Name = "code")] public AlertCode Code { get; set; }

        /// <summary>
        /// Sits beside the raw Code but is not part of the serialized contract.
        /// </summary>
        public DecodedAlert CodeDecoded { get; set; }

        [DataMember(Name = "description")] public string Description { get; set; }
        
        public long TotalPages { get; set; }
        
        public int SysUpTime { get; set; }
        
        public DeviceStatus Status { get; set; }
    }
}
