/*
 * Holds the toner-low threshold used for prediction; null leaves it unset.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerPredictionSettings")]
    public class PredictionSettings
    {
        [DataMember(Name = "tonerLow")]
        public uint? TonerLow { get; set; }
    }
}
