/*
 * Sealed contract that holds a system name and a password, serialized under the PascalCase names
 * SysName and Password.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
	[DataContract(Name = "authorizationHeaderModel")]
	public sealed class AuthorizationHeaderModel
	{
		[DataMember(Name = "SysName")]
		public string SysName { get; set; }

		[DataMember(Name = "Password")]
		public string Password { get; set; }
	}
}
