/*
 * Represents one toner reading with its timestamp, name, serial number, level, capacity and
 * coverage. It has the same members and wire names as FullMetrics, apart from the device counter.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerMetrics")]
    public class TonerMetrics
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
    }
}
