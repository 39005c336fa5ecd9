/*
 * Data contract for one firmware upgrade: target model, version, type, category, comparison logic,
 * status, raw bytes, the file names involved, and the package and reserved task ids. Its data
 * members have no names set, so they serialize under their property names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract]
    public class FirmwareUpgradeInfo
    {
        [DataMember]
        public string Model { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public string CompLogic { get; set; }
        /// <summary>
        /// Status is a plain int and not an enum, so the type does not limit which values it can
        /// take.
        /// </summary>
        [DataMember]
        public int Status { get; set; }
        /// <summary>
        /// The raw bytes are serialized with the rest of the contract, so any copy of this object
        /// carries their full size.
        /// </summary>
        [DataMember]
        public byte[] RawData { get; set; }
        [DataMember]
        public string FirmwareFileInfoName { get; set; }
        [DataMember]
        public string FirmwareFileInfoFullName { get; set; }
        [DataMember]
        public string FirmwareUploadedFilename { get; set; }
        [DataMember]
        public string FirmwareBinaryFileInfoName { get; set; }
        [DataMember]
        public string ResetVersion { get; set; }
        [DataMember]
        public string Optional { get; set; }
        [DataMember]
        public bool UpgradeConflictedDevices { get; set; }
        [DataMember]
        public IEnumerable<string> SkippedConflictedDeviceIds { get; set; }
        [DataMember]
        public string PackageId { get; set; }
        [DataMember]
        public string ReservedTaskId { get; set; }
    }
}
