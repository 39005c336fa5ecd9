/*
 * Response body that holds product, machine, system and user identifiers, an activation function
 * code and name, a license key, and an issue date and flag. Every field is a string with a
 * PascalCase name.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
	[DataContract(Name = "getInformationResponseBodyModel")]
	public class GetInformationResponseBodyModel
	{
		[DataMember(Name = "ProductID")]
		public string ProductID { get; set; }

		[DataMember(Name = "MachineNo")]
		public string MachineNo { get; set; }

		[DataMember(Name = "SysName")]
		public string SysName { get; set; }

		[DataMember(Name = "User")]
		public string User { get; set; }

		[DataMember(Name = "ActFnCode")]
		public string ActFnCode { get; set; }

		[DataMember(Name = "ActFnName")]
		public string ActFnName { get; set; }

		[DataMember(Name = "LicenseKey")]
		public string LicenseKey { get; set; }

		/// <summary>
		/// IssueDate is kept as a string, so deserialization does no date parsing.
		/// </summary>
		[DataMember(Name = "IssueDate")]
		public string IssueDate { get; set; }

		[DataMember(Name = "IssueFlg")]
		public string IssueFlg { get; set; }
	}
}
