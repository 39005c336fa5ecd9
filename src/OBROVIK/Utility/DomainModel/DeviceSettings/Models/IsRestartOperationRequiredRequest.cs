/*
 * Request naming devices and property ids for a restart check. The PropertyIds set drops duplicate
 * ids, and the wire keys come from DataMember names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models
{
	[DataContract(Name = "IsRestartOperationRequired")]
	public class IsRestartOperationRequiredRequest
	{
		[DataMember(Name = "deviceIds")]
		public IEnumerable<string> DeviceIds { get; set; }

		[DataMember(Name = "propertyIds")]
		public HashSet<int> PropertyIds { get; set; }
	}
}
