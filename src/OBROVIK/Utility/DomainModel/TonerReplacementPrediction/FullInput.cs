/*
 * Carries a complete prediction input: the device model, an optional toner-low setting and the
 * whole metrics history as a list. The wire key for the setting is spelled tonerLowSeting, and
 * senders must match it exactly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "fullInput")]
    public class FullInput
    {
        [DataMember(Name = "deviceModel")]
        public string DeviceModel { get; set; }

        [DataMember(Name = "tonerLowSeting")]
        public ushort? TonerLowSetting { get; set; }

        [DataMember(Name = "deviceHistory")]
        public List<FullMetrics> DeviceHistory { get; set; }
    }
}
