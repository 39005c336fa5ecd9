/*
 * Holds the integer low and high bounds of a prediction's confidence interval; nothing here
 * enforces that Low is at most High.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "confidenceInterval")]
    public class ConfidenceInterval
    {
        [DataMember(Name = "low")]
        public int Low
        {
            get;
            set;
        }

        [DataMember(Name = "high")]
        public int High
        {
            get;
            set;
        }
    }
}
