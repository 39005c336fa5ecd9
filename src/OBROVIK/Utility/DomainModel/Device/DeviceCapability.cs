/*
 * Describes a device's capabilities as a set of flags that a DataContract serializer reads and
 * writes under the lower-camel-case names given in each attribute. The flags split into serialized
 * and in-memory-only groups.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// The contract name, not the class name, is what serialized data carries, so renaming the
    /// class leaves the wire format unchanged.
    /// </summary>
    [DataContract(Name = "deviceCapability")]
    public class DeviceCapability
    {
        /// <summary>
        /// Nullable flags can carry a third state, null, distinct from true and false.
        /// </summary>
        [DataMember(Name = "isColor")]
        public bool? IsColor { get; set; }
        [DataMember(Name = "isSupportDuplex")]
        public bool? IsSupportDuplex { get; set; }
        [DataMember(Name = "isSupportHddSsd")]
        public bool? IsSupportHddSsd { get; set; }
        [DataMember(Name = "isSupportScanner")]
        public bool? IsSupportScanner { get; set; }
        [DataMember(Name = "isSupportFax")]
        public bool? IsSupportFax { get; set; }
        [DataMember(Name = "isOptionalHddInstalled")]
        public bool? IsOptionalHddInstalled { get; set; }
        [DataMember(Name = "isSupportStaple")]
        public bool? IsSupportStaple { get; set; }
        [DataMember(Name = "isSupportPunch")]
        public bool? IsSupportPunch { get; set; }
        [DataMember(Name = "isSupportAddressBook")]
        public bool? IsSupportAddressBook { get; set; }
        [DataMember(Name = "isSupportDocumentBox")]
        public bool? IsSupportDocumentBox { get; set; }
        [DataMember(Name = "isSupportUserList")]
        public bool? IsSupportUserList { get; set; }
        [DataMember(Name = "isSupportJobLog")]
        public bool? IsSupportJobLog { get; set; }
        [DataMember(Name = "isSslSupported")]
        public bool? IsSslSupported { get; set; }
        [DataMember(Name = "isSslEnabled")]
        public bool? IsSslEnabled { get; set; }
        /// <summary>
        /// These two flags are not nullable, so a payload that omits them deserializes as false.
        /// </summary>
        [DataMember(Name = "isLocationWritable")]
        public bool IsLocationWritable { get; set; }
        [DataMember(Name = "isAssetNumberWritable")]
        public bool IsAssetNumberWritable { get; set; }
        /// <summary>
        /// Members marked with IgnoreDataMember are never written or read by the serializer and
        /// exist only in memory.
        /// </summary>
        [IgnoreDataMember]
        public bool IsScanExtensionActivated { get; set; }
        [IgnoreDataMember]
        public bool IsPdfSearchable { get; set; }
        [IgnoreDataMember]
        public bool IsWifiConnected { get; set; }
        /// <summary>
        /// Unlike its ignored neighbours, this in-memory flag can also be null.
        /// </summary>
        [IgnoreDataMember]
        public bool? IsMFPSupported { get; set; }
    }
}
