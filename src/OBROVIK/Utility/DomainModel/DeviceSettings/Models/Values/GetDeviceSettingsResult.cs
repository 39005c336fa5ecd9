/*
 * Result of reading settings. The constructor starts it with an empty map and
 * OperationStatusInfo.Empty, so neither property is null unless a caller sets it.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	public class GetDeviceSettingsResult
	{
		public GetDeviceSettingsResult()
		{
			Settings = new DeviceSettingsValues();
			Status = OperationStatusInfo.Empty;
		}

		public DeviceSettingsValues Settings { get; set; }

		public OperationStatusInfo Status { get; set; }
	}
}
