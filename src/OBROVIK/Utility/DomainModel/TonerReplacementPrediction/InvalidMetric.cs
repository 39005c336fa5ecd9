/*
 * Records one rejected metric with its timestamp, its value kept as a string and a reason string,
 * so values of any numeric type fit one shape.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "invalidMetric")]
    public class InvalidMetric
    {
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }

        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }
}
