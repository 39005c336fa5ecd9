/*
 * Summary of licensed features: an integer count of features available for activation and a list
 * of per-feature activation states. Both property names start in lowercase.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
	[DataContract(Name = "getAllLicensedFeaturesInfo")]
	public class GetAllLicensedFeaturesInfo
	{
		[DataMember(Name = "numberLicensedFeaturesForActivation")]
		public int numberLicensedFeaturesForActivation { get; set; }

		[DataMember(Name = "featureActivationInfo")]
		public List<FeatureActivationInfo> featureActivationInfo { get; set;}
	}
}
