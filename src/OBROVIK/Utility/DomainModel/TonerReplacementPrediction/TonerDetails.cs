/*
 * Holds the toner serial number sent with an incremental prediction input.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerDetails")]
    public class TonerDetails
    {
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }
    }
}
