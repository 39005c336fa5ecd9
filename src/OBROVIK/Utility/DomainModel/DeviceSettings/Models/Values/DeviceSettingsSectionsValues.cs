/*
 * Combines per-section constraints keyed by UI section with the current setting values and extra
 * string values keyed by id. The constraint map's wire key is spelled "constrains".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	[DataContract]
	public class DeviceSettingsSectionsValues
	{
		[DataMember(Name = "constrains")]
		public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> Constrains { get; set; }

		[DataMember(Name = "settings")]
		public DeviceSettingsValues DeviceSettings { get; set; }

		[DataMember(Name = "additionalSettings")]
		public Dictionary<int, string> AdditionalSettings { get; set; }
	}
}
