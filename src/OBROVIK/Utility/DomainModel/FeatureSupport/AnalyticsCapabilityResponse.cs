/*
 * Response contract with one boolean, serialized as "IsEnabled", that says whether analytics is
 * enabled.
 */
namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    using System.Runtime.Serialization;

    [DataContract]
    public class AnalyticsCapabilityResponse
    {
        [DataMember(Name = "IsEnabled")]
        public bool IsEnabled { get; set; }
    }
}
