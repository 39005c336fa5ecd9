/*
 * Data contract for the result of a firmware package check: whether the package is valid, its
 * release type and id, the devices that conflict with it, and its firmware details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "packageValidationResult")]
    public class PackageValidationResult
    {
        /// <summary>
        /// Serialized as isValid, so the wire name differs from the property name.
        /// </summary>
        [DataMember(Name = "isValid")]
        public bool IsPackageValid { get; set; }

        [DataMember(Name = "packageReleaseType")]
        public FirmwareVersionReleaseType PackageReleaseType { get; set; }

        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "conflictDevices")]
        public List<FirmwareUpgradeDeviceInfoWithStatus> ConflictDevices { get; set; }

        [DataMember(Name = "firmwareDetails")]
        public List<FirmwareDetails> FirmwareDetails { get; set; }
    }
}
