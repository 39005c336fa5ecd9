/*
 * Summarizes the history fed into a prediction: its first and last metric points, a decimal noise
 * ratio and data point density, and a list that groups gaps by how many consecutive days were
 * missing and how often.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "inputSummary")]
    public class InputSummary
    {
        [DataMember(Name = "initialMetrics")]
        public BaseMetrics InitialMetrics { get; set; }

        [DataMember(Name = "lastMetrics")]
        public BaseMetrics LastMetrics { get; set; }

        [DataMember(Name = "noiseRatio")]
        public decimal NoiseRatio { get; set; }

        [DataMember(Name = "dataPointDensity")]
        public decimal DataPointDensity { get; set; }

        [DataMember(Name = "missingDataPointSummary")]
        public List<MissingInputSummary> MissingDataPointSummary { get; set; }
    }
}
