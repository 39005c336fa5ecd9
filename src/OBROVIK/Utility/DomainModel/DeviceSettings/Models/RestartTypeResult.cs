/*
 * Per-device restart mode. The RestartType property travels under the key "restartMode", so
 * renaming the property leaves the wire format unchanged.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models
{
	[DataContract]
	public class RestartTypeResult
	{
		public RestartTypeResult(string deviceId, DeviceSettingsRestartMode restartType)
		{
			DeviceId = deviceId;
			RestartType = restartType;
		}

		[DataMember(Name = "deviceId")]
		public string DeviceId { get; set; }

		[DataMember(Name = "restartMode")]
		public DeviceSettingsRestartMode RestartType { get; set; }
	}
}
