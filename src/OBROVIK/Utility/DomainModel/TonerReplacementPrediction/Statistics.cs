/*
 * Holds summary statistics over a set of values: an integer count plus decimal minimum, maximum,
 * mean, SD and median. PredictionOutput and its debug subclass use it for replacement and daily
 * change figures.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "statistics")]
    public class Statistics
    {
        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "minimum")]
        public decimal Minimum { get; set; }

        [DataMember(Name = "maximum")]
        public decimal Maximum { get; set; }

        [DataMember(Name = "mean")]
        public decimal Mean { get; set; }

        [DataMember(Name = "sd")]
        public decimal SD { get; set; }

        [DataMember(Name = "median")]
        public decimal Median { get; set; }
    }
}
