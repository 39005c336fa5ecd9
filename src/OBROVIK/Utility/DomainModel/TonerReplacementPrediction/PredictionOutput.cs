/*
 * Carries the result of a toner replacement prediction: predicted dates and pages until empty, a
 * confidence interval, the replacement history with statistics over past replacements, and a
 * summary of the input data, all named for data-contract serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "predictionOutput")]
    public class PredictionOutput
    {
        [DataMember(Name = "result")]
        public string Result { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// DateOfEmpty and DateOfLow are not nullable, so an object that never sets them carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Name = "dateOfEmpty")]
        public DateTime DateOfEmpty { get; set; }

        [DataMember(Name = "dateOfLow")]
        public DateTime DateOfLow { get; set; }

        [DataMember(Name = "pagesToEmpty")]
        public int PagesToEmpty { get; set; }

        [DataMember(Name = "confidenceInterval")]
        public ConfidenceInterval ConfidenceInterval { get; set; }

        /// <summary>
        /// Unlike the two predicted dates, this one is nullable, so it can stay null when no
        /// replacement is known.
        /// </summary>
        [DataMember(Name = "lastTonerReplacementDate")]
        public DateTime? LastTonerReplacementDate { get; set; }

        [DataMember(Name = "tonerReplacementHistory")]
        public List<TonerReplacementMetrics> TonerReplacementHistory { get; set; }

        /// <summary>
        /// The three Statistics members share one type holding count, minimum, maximum, mean, SD
        /// and median.
        /// </summary>
        [DataMember(Name = "statsOfLevelBeforeReplacements")]
        public Statistics StatsOfLevelBeforeReplacements { get; set; }

        [DataMember(Name = "statsOfDaysBetweenReplacements")]
        public Statistics StatsOfDaysBetweenReplacements { get; set; }

        [DataMember(Name = "statsOfPagesBetweenReplacements")]
        public Statistics StatsOfPagesBetweenReplacements { get; set; }
        
        [DataMember(Name = "inputSummary")]
        public InputSummary InputSummary { get; set; }
    }
}
