/*
 * Validation request that carries the same required company name, PIN and activation key as an
 * activation entry but no feature name.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
	[DataContract(Name = "licenseFeatureValidationRequest")]
	public class LicenseFeatureValidationRequest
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
		/// These fixed get-only values have no DataMember attribute, so only the three properties
		/// above are serialized.
		/// </summary>
		public string EmailAddress => "info@vendor.example";

		public string ProductName => "Net Device Manager";
		#endregion Public
	}
}
