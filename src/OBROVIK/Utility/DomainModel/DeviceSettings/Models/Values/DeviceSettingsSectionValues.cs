/*
 * Constraints for one UI section: the supported-settings model and the ids of settings that need a
 * restart. The constructor stores both references as given, without copying. The parameterless
 * constructor leaves them null for deserialization or initializers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
	[DataContract]
	public class DeviceSettingsSectionValues
	{
		public DeviceSettingsSectionValues() { }

		public DeviceSettingsSectionValues(SupportedSettingsModel supportedSettings, IReadOnlyList<int> requiresRestart)
		{
			SupportedSettings = supportedSettings;
			RequiresRestart = requiresRestart;
		}

		[DataMember(Name = "supportedSettings")]
		public SupportedSettingsModel SupportedSettings { get; set; }

		[DataMember(Name = "requiresRestart")]
		public IReadOnlyList<int> RequiresRestart { get; set; }
	}
}
