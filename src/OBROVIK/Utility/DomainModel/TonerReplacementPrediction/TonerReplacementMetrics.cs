/*
 * Describes one toner replacement as two BaseMetrics points: the reading before the replacement
 * and the reading at the replacement.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerReplacementMetrics")]
    public class TonerReplacementMetrics
    {
        [DataMember(Name = "metricsBeforeReplacement")]
        public BaseMetrics MetricsBeforeReplacement { get; set; }

        [DataMember(Name = "metricsAtReplacement")]
        public BaseMetrics MetricsAtReplacement { get; set; }
    }
}
