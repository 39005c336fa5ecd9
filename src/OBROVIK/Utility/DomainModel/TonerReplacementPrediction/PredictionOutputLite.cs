/*
 * Holds a reduced prediction result. It repeats the dates, pages, confidence interval and
 * replacement history of PredictionOutput, but drops the replacement statistics and carries two
 * figures at the top level in place of the nested input summary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    public class PredictionOutputLite
    {
        [DataMember(Name = "result")]
        public string Result { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "dateOfEmpty")]
        public DateTime DateOfEmpty { get; set; }

        [DataMember(Name = "dateOfLow")]
        public DateTime DateOfLow { get; set; }

        [DataMember(Name = "pagesToEmpty")]
        public int PagesToEmpty { get; set; }

        [DataMember(Name = "confidenceInterval")]
        public ConfidenceInterval ConfidenceInterval { get; set; }

        [DataMember(Name = "lastTonerReplacementDate")]
        public DateTime? LastTonerReplacementDate { get; set; }

        [DataMember(Name = "tonerReplacementHistory")]
        public List<TonerReplacementMetrics> TonerReplacementHistory { get; set; }

        /// <summary>
        /// These two decimals match InputSummary's NoiseRatio and DataPointDensity by name and
        /// type.
        /// </summary>
        [DataMember(Name = "noiseRatio")]
        public decimal NoiseRatio { get; set; }

        [DataMember(Name = "dataPointDensity")]
        public decimal DataPointDensity { get; set; }
    }
}
