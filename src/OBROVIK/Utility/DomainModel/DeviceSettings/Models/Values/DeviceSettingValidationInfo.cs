/*
 * Validation outcome for one setting id: a success flag plus its errors. The ErrorMessages
 * property is serialized under the shorter key "errors".
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	[DataContract]
	public class DeviceSettingValidationInfo
	{
		[DataMember(Name = "setting")]
		public int Setting { get; set; }

		[DataMember(Name = "isSuccess")]
		public bool IsSuccess { get; set; }

		[DataMember(Name = "errors")]
		public DeviceSettingError[] ErrorMessages { get; set; }
	}
}
