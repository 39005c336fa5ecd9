using OBROVIK.Utility.DomainModel.TaskUi;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    /// <summary>
    /// Upgrade task request; scheduling fields come from ScheduleTaskUiRequest.
    /// </summary>
    [DataContract(Name = "taskRequest")]
    public class FirmwareUpgradeRequest : ScheduleTaskUiRequest
    {
        /// <summary>
        /// List of device ids
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// Firmware package id
        /// </summary>
        [Required]
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        /// <summary>
        /// flag to apply unsupported device setting
        /// </summary>
        [DataMember(Name = "acknowledgeRisks")]
        public bool AcknowledgeRisks { get; set; }
    }
}
