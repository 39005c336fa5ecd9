/*
 * Holds the device model name sent with an incremental prediction input.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "deviceDetails")]
    public class DeviceDetails
    {
        [DataMember(Name = "model")]
        public string Model { get; set; }
    }
}
