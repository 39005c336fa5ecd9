/*
 * Device registration step, serialized as deviceRegistrationInfo: an IsDirect flag plus a direct
 * registration configuration object.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.RegisterDevice;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "deviceRegistrationInfo")]
    public class DeviceRegistrationConfigurationInfo
    {
        [DataMember(Name = "isDirect")]
        public bool IsDirect { get; set; }

        [DataMember(Name = "directRegistrationInfo")]
        public DirectRegistrationConfiguration DirectRegistrationInfo { get; set; }
    }
}
