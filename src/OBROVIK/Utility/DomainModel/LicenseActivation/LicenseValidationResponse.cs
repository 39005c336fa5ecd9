/*
 * Response contract that returns a single feature name, serialized as "featureName".
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
	[DataContract(Name = "licenseValidationResponse")]
	public class LicenseValidationResponse
	{
		[DataMember(Name = "featureName")]
		public string FeatureName { get; set; }

	}
}
