/*
 * Holds a timestamped device counter reading; unlike BaseMetrics and FullMetrics, the counter here
 * is not nullable.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "deviceMetrics")]
    public class DeviceMetrics
    {
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "deviceCounter")]
        public uint DeviceCounter { get; set; }
    }
}
