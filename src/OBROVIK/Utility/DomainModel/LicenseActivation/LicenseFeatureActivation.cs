/*
 * Activation input for one licensed feature. Company name, PIN and activation key are marked
 * Required, and the feature name is optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
	[DataContract(Name = "licenseFeatureActivation")]
	public class LicenseFeatureActivation
	{
		#region Public

		[DataMember(Name = "companyName")]
		[Required]
		public string CompanyName { get; set; }

		[DataMember(Name = "pin")]
		[Required]
		public string PIN { get; set; }

		[DataMember(Name = "activationKey")]
		[Required]
		public string ActivationKey { get; set; }

		/// <summary>
		/// The email address and product name are fixed get-only values with no DataMember
		/// attribute, so the data contract leaves them out.
		/// </summary>
		public string EmailAddress => "info@vendor.example";

		public string ProductName => "Net Device Manager";

		[DataMember(Name = "featureName")]
		public string FeatureName { get; set; }

		#endregion Public
	}
}
