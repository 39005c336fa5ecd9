/*
 * Sealed response body that inherits every information-response field and adds a force flag
 * string.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
	[DataContract(Name = "issueLicenseKeyResponseBodyModel")]
	public sealed class IssueLicenseKeyResponseBodyModel : GetInformationResponseBodyModel
	{
		[DataMember(Name = "ForceFlg")]
		public string ForceFlg { get; set; }
	}
}
