/*
 * Wraps one HyPASApplicationTaskModel as the HyPAS step of automatic configuration, serialized as
 * hyPASModel.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.HyPASApplications;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "hyPASConfigurationInfo")]
    public class HyPASConfigurationInfo
    {
        [DataMember(Name = "hyPASModel")] public HyPASApplicationTaskModel HyPASModel { get; set; }
    }
}
