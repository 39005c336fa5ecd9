/*
 * Request wrapper that carries a list of per-feature activation entries, so one request can hold
 * several features.
 */
using System.Collections.Generic;
using System.Reflection.PortableExecutable;
using System.Runtime.Serialization;


namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
	[DataContract(Name = "licenseFeatureActivationRequest")]
	public class LicenseFeatureActivationRequest
	{
		[DataMember(Name = "licenseFeatureActivation")]
		public List<LicenseFeatureActivation> LicenseFeatureActivation { get; set; }
	}
}
