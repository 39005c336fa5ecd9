/*
 * Describes what a device allows for network user properties. It holds a nullable flag for
 * obtaining them, DataConstraint limits for the server name, two name fields and the email
 * address, and plain flags for port, timeout, encryption and LDAP authentication type. The key
 * "ldapEcryption" is spelled exactly as the property is.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
	[DataContract(Name = "networkUserPropertiesCapabilities")]
	public sealed class NetworkUserPropertiesCapabilities
	{
		/// <summary>
		/// Nullable, so a missing key stays null rather than false.
		/// </summary>
		[DataMember(Name = "obtainNetworkUserProperty")]
		public bool? ObtainNetworkUserProperty { get; set; }

		[DataMember(Name = "ldapServerName")]
		public DataConstraint LDAPServerName { get; set; }

		[DataMember(Name = "ldapPortNumber")]
		public bool LDAPPortNumber { get; set; }

		[DataMember(Name = "searchTimeout")]
		public bool SearchTimeout { get; set; }

		[DataMember(Name = "ldapEcryption")]
		public bool LDAPEcryption { get; set; }

		[DataMember(Name = "isLdapAuthenticationTypeAllowed")]
		public bool IsLdapAuthenticationTypeAllowed { get; set; }

		[DataMember(Name = "name1")]
		public DataConstraint Name1 { get; set; }

		[DataMember(Name = "name2")]
		public DataConstraint Name2 { get; set; }

		[DataMember(Name = "emailAddress")]
		public DataConstraint EmailAddress { get; set; }
	}
}
