/*
 * Extends the base scheduling request with target device ids and the settings to write.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	[DataContract(Name = "scheduleTaskDeviceSettingsRequest")]
	public class ScheduleTaskDeviceSettingsRequest : ScheduleTaskUiRequest
	{
		[DataMember(Name = "deviceIds")]
		public string[] DeviceIds { get; set; }

		[DataMember(Name = "params")]
		public SetDeviceSettingsInformation Params { get; set; }

		/// <summary>
		/// Returns false when Params, its Values, or an empty Values map is found. DeviceIds is not
		/// checked, so an empty device list still passes.
		/// </summary>
		public bool IsValid()
		{
			if (Params == null || Params.Values == null || !Params.Values.Any())
			{
				return false;
			}

			return true;
		}
	}
}
