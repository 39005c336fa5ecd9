/*
 * Counts how many times a gap of a given number of consecutive missing days occurred; for example,
 * two separate three-day gaps give 3 and 2.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "missingInputSummary")]
    public class MissingInputSummary
    {
        [DataMember(Name = "consecutiveDaysMissing")]
        public uint ConsecutiveDaysMissing { get; set; }

        [DataMember(Name = "occurrenceCount")]
        public uint OccurrenceCount { get; set; }
    }
}
