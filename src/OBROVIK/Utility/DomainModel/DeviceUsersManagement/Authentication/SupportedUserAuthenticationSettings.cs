/*
 * Reports whether password policy and account lockout are supported, plus general authentication
 * capabilities.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
	[DataContract(Name = "supportedUserAuthenticationSettings")]
	public sealed class SupportedUserAuthenticationSettings
	{
		[DataMember(Name = "isPasswordPolicySupported")]
		public bool IsPasswordPolicySupported { get; set; }

		[DataMember(Name = "isAccountLockoutSupported")]
		public bool IsAccountLockoutSupported { get; set; }

		/// <summary>
		/// The wire key here is PascalCase, unlike this class's other camelCase keys.
		/// </summary>
		[DataMember(Name = "GeneralAuthenticationSettingsCapabilities")]
		public DeviceAuthenticationSettingsCapabilities GeneralAuthenticationSettingsCapabilities { get; set; }
	}
}
