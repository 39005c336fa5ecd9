using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// A current alert with its decoded message and the device counters read with it.
    /// </summary>
    [DataContract(Name = "currentDeviceAlertWithCounters")]
    public class CurrentDeviceAlertWithCounters : CurrentDeviceAlert
    {
        [DataMember(Name = "codeDecoded")]
        public DecodedAlert CodeDecoded { get; set; }

        [DataMember(Name = "colorLifeCountTotal")]
        public long? ColorLifeCountTotal { get; set; }

        [DataMember(Name = "lifeCountTotal")]
        public long? LifeCountTotal { get; set; }

        [DataMember(Name = "totalTotal")]
        public long? TotalTotal { get; set; }
    }
}
