/*
 * Wraps a device history as a single data string.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    public class DeviceHistoryCsv
    {
        [DataMember(Name = "data")]
        public string Data { get; set; }
    }
}
