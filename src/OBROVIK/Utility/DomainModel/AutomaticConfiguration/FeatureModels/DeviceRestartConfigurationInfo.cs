/*
 * Wraps a single RestartType choice as the device restart step, serialized as deviceRestart.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Restart.Enums;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "deviceRestartConfigurationInfo")]
    public class DeviceRestartConfigurationInfo
    {
        [DataMember(Name = "deviceRestart")]
        public RestartType DeviceRestart { get; set; }
    }
}
