/*
 * Data contract, named deviceInfo on the wire, that describes one device and how its firmware
 * compares; PackageValidationResult uses it for its conflicting devices.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "deviceInfo")]
    public class FirmwareUpgradeDeviceInfoWithStatus
    {
        /// <summary>
        /// Only DeviceId is marked required for data-annotation validation, so the other fields may
        /// be left null.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "firmwareComparisonStatus")]
        public FirmwareComparisonStatus FirmwareComparisonStatus { get; set; }
    }
}
