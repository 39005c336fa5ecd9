/*
 * Sealed response body with the same nine string fields as the information response, declared on
 * their own instead of inherited.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
	/// <summary>
	/// Unlike the other models here, this class has no DataContract attribute applied.
	/// </summary>
	public sealed class LicenseKeyResponseBodyModel
	{
		[DataMember(Name = "ProductID")]
		public string ProductID { get; set; }

		[DataMember(Name = "SysName")]
		public string SysName { get; set; }

		[DataMember(Name = "User")]
		public string User { get; set; }

		[DataMember(Name = "ActFnCode")]
		public string ActFnCode { get; set; }

		[DataMember(Name = "ActFnName")]
		public string ActFnName { get; set; }

		[DataMember(Name = "MachineNo")]
		public string MachineNo { get; set; }

		[DataMember(Name = "LicenseKey")]
		public string LicenseKey { get; set; }

		[DataMember(Name = "IssueDate")]
		public string IssueDate { get; set; }

		[DataMember(Name = "IssueFlg")]
		public string IssueFlg { get; set; }
	}
}
