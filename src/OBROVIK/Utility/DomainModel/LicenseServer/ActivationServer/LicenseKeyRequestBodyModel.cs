/*
 * Base request body with product id, system name and user, which the issue-key request derives
 * from and extends.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
	[DataContract(Name = "licenseKeyRequestBodyModel")]
	public class LicenseKeyRequestBodyModel
	{
		[DataMember(Name = "ProductID")]
		public string ProductID { get; set; }

		[DataMember(Name = "SysName")]
		public string SysName { get; set; }

		[DataMember(Name = "User")]
		public string User { get; set; }
	}
}
