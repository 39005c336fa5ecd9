/*
 * Holds one device's identifiers and three optional 64-bit counter totals under camelCase data
 * contract keys; it defines no ToString override.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "highestDeviceCountersPerModel")]
    public sealed class HighestDeviceCountersPerModel
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// All three counters are long?, so a missing key leaves null, which callers can tell apart
        /// from a real 0.
        /// </summary>
        [DataMember(Name = "total")]
        public long? Total { get; set; }

        [DataMember(Name = "bw")]
        public long? BlackAndWhite { get; set; }

        [DataMember(Name = "color")]
        public long? Color { get; set; }
    }
}
