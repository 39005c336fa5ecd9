/*
 * Result of a write to one device: status per property id, the request that was applied, and the
 * device id. The constructor stores all three references as given, without copying.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	public class OperationResultModel
	{
		public OperationResultModel(Dictionary<int, OperationStatusInfo> setValuesResult, SetDeviceSettingsInformation setDeviceSettings, string deviceId)
		{
			Result = setValuesResult;
			SetDeviceSettings = setDeviceSettings;
			DeviceId = deviceId;
		}

		public Dictionary<int, OperationStatusInfo> Result { get; set; }

		public SetDeviceSettingsInformation SetDeviceSettings { get; set; }

		public string DeviceId { get; set; }
	}
}
