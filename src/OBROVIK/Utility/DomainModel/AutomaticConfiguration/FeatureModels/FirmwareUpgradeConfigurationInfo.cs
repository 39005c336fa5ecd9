/*
 * Firmware upgrade step: a package id, whether devices with conflicts are upgraded, ids of
 * conflicted devices to skip, and further upgrade details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "FirmwareUpgradeConfigurationInfo")]
    public class FirmwareUpgradeConfigurationInfo
    {
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "upgradeConflictedDevices")]
        public bool UpgradeConflictedDevices { get; set; }

        [DataMember(Name = "skippedConflictedDeviceIds")]
        public IEnumerable<string> SkippedConflictedDeviceIds { get; set; }

        /// <summary>
        /// Serialized as firmwareUpgradeInfo, the same key the template uses for this whole block.
        /// </summary>
        [DataMember(Name = "firmwareUpgradeInfo")]
        public FirmwareUpgradeInfo FirmwareUpgradeInfo { get; set; }
    }
}
