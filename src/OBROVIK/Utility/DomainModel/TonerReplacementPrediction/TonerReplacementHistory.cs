/*
 * Holds a list of replacement records, each pairing the metrics before a toner replacement with
 * those at it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerReplacementHistory")]
    public class TonerReplacementHistory
    {
        [DataMember(Name = "replacementMetrics")]
        public List<TonerReplacementMetrics> ReplacmentMetrics { get; set; }
    }
}
