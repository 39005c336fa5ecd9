/*
 * Represents one full metrics sample for toner prediction, combining the toner fields of
 * TonerMetrics with an optional device counter under the same data-contract names.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "fullMetrics")]
    public class FullMetrics
    {
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "tonerName")]
        public string TonerName { get; set; }

        [DataMember(Name = "tonerSerialNumber")]
        public string TonerSerialNumber { get; set; }

        [DataMember(Name = "tonerLevel")]
        public ushort TonerLevel { get; set; }

        [DataMember(Name = "tonerCapacity")]
        public uint TonerCapacity { get; set; }

        [DataMember(Name = "tonerCoverage")]
        public double TonerCoverage { get; set; }

        /// <summary>
        /// Only the counter is nullable, so a sample without a counter reading can still carry its
        /// toner data.
        /// </summary>
        [DataMember(Name = "deviceCounter")]
        public uint? DeviceCounter { get; set; }
    }
}
