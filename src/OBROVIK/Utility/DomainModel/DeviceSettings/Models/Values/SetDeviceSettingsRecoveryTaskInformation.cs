/*
 * Plain pair of the WsdlSettings string and a reserved task id, with no data contract attributes.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	public class SetDeviceSettingsRecoveryTaskInformation
	{
		public string WsdlSettings { get; set; }
		public string ReservedTaskId { get; set; }
	}
}
