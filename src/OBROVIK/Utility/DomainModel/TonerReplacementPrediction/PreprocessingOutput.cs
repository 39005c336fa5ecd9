/*
 * Holds the result of preprocessing a metrics history: the toner entries judged invalid, each with
 * a timestamp, value and reason, and the preprocessed history as BaseMetrics points.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "preprocessingOutput")]
    public class PreprocessingOutput
    {
        [DataMember(Name = "invalidTonerEntries")]
        public List<InvalidMetric> InvalidTonerEntries { get; set; }

        [DataMember(Name = "preprocessedMetricsHistory")]
        public List<BaseMetrics> PreprocessedMetricsHistory { get; set; }
    }
}
