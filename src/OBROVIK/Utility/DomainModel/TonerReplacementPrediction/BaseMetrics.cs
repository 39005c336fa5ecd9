/*
 * Holds one reduced metrics point: a timestamp, a toner level, an optional device counter and the
 * toner's identity, serialized under the contract name partialMetrics. InputSummary and
 * TonerReplacementMetrics use it to mark points in the history.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "partialMetrics")]
    public class BaseMetrics
    {
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "tonerLevel")]
        public ushort TonerLevel { get; set; }

        [DataMember(Name = "deviceCounter")]
        public uint? DeviceCounter { get; set; }

        [DataMember(Name = "tonerName")]
        public string TonerName { get; set; }

        [DataMember(Name = "tonerSerialNumber")]
        public string TonerSerialNumber { get; set; }
    }
}
