/*
 * Sealed request body that extends the base key request (product, system, user) with a machine
 * number and a force flag string.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
	[DataContract(Name = "issueLicenseKeyRequestBodyModel")]
	public sealed class IssueLicenseKeyRequestBodyModel : LicenseKeyRequestBodyModel
	{
		[DataMember(Name = "MachineNo")]
		public string MachineNo { get; set; }

		[DataMember(Name = "ForceFlg")]
		public string ForceFlg { get; set; }
	}
}
