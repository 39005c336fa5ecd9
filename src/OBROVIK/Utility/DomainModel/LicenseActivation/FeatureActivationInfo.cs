/*
 * Serializable pair of a feature name and its activation state. The isActivated property keeps a
 * lowercase name.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
	[DataContract(Name = "featureActivationInfo")]
	public class FeatureActivationInfo
	{
		[DataMember(Name = "featureName")]
		public string FeatureName { get; set; }

		[DataMember(Name = "isActivated")]
		public bool isActivated { get; set; }
	}
}
