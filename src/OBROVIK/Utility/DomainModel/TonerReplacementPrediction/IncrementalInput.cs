/*
 * Bundles one new metrics sample with the device model, the toner serial number and the toner-low
 * setting. Unlike FullInput, which carries a whole history list, it holds a single sample.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "incrementalInput")]
    public class IncrementalInput
    {
        [DataMember(Name = "deviceDetails")]
        public DeviceDetails DeviceDetails { get; set; }

        [DataMember(Name = "tonerDetails")]
        public TonerDetails TonerDetails { get; set; }

        [DataMember(Name = "predictionSettings")]
        public PredictionSettings PredictionSettings { get; set; }

        [DataMember(Name = "metrics")]
        public FullMetrics Metrics { get; set; }
    }
}
