/*
 * Optional functions step, a sealed holder for a list of ActivationInfo entries serialized as
 * activationInfo.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.OptionalFunctions;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "optionalFunctionsConfigurationInfo")]
    public sealed class OptionalFunctionsConfigurationInfo
    {
        [DataMember(Name = "activationInfo")]
        public List<ActivationInfo> ActivationInfo { get; set; }
    }
}
