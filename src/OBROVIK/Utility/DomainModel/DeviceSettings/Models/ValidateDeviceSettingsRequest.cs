/*
 * Validation request pairing target device ids with one settings map. The map is read through
 * DeviceSettingsValues' custom JSON and binding types.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models
{
	[DataContract(Name = "validateDeviceSettingsRequest")]
	public class ValidateDeviceSettingsRequest
	{
		[DataMember(Name = "deviceIds")]
		public string[] DeviceIds { get; set; }
		
		[DataMember(Name = "settings")]
		public DeviceSettingsValues Settings { get; set; }
	}
}
