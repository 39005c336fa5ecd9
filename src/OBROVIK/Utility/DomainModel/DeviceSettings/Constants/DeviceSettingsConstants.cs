/*
 * Holds fixed strings shared by device-settings code: cassette names, ON/OFF forms for the API and
 * the UI, feeder names, command names, root tag names, constraint type tags, output bin names and
 * namespace strings. It also holds enum value lists that are built once when the type is
 * initialised. From those lists it builds a map from each UI category to its sections, which the
 * GetSections extension reads.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
	public static class DeviceSettingsConstants
	{
		/// <summary>
		/// Seven names in fixed order, from "Cassette 1" to "Cassette 7".
		/// </summary>
		public static readonly IReadOnlyList<string> AllCassettes = new[]
		{"Cassette 1", "Cassette 2", "Cassette 3", "Cassette 4", "Cassette 5", "Cassette 6", "Cassette 7"};

		public const string ScanBasicCustom1 = "Custom 1";
		public const string ScanBasicCustom2 = "Custom 2";

		/// <summary>
		/// The API uses the upper-case pair and the UI uses the mixed-case pair, so any conversion
		/// between them has to map both directions.
		/// </summary>
		public const string OnApiValue = "ON";
		public const string OffApiValue = "OFF";
		public const string OnUiValue = "On";
		public const string OffUiValue = "Off";

		public const string MPTray = "MP Tray";
		public const string EnvelopeFeeder = "Envelope Feeder";
		public const string BulkFeeder = "Bulk Feeder";

		public const string GetDeviceSettingsCommand = "get_device_setting";
		public const string SetDeviceSettingsCommand = "set_device_setting";

		public const string MsteRootTagNameDefault = "DeviceDefaultSettings_v5_2";
		public const string MsteRootTagNameNetwork = "DeviceNetworkSettings_v5_2";
		public const string MsteRootTagNameSystem = "DeviceSystemSettings_v5_2";
		public const string MsteRootTagNameAdvanced = "DeviceAdvancedSettings_v5_2";

		public const string PropertyConstraintTypeUint = "uint";
		public const string PropertyConstraintTypeDecimal = "decimals";
		public const string PropertyConstraintTypeUintString = "uintstring";
		public const string PropertyConstraintTypeEmail = "email";
		public const string PropertyConstraintTypeServerName = "server-name";
		public const string PropertyConstraintTypeIPv4Address = "ipv4-address";
		public const string PropertyConstraintTypeIPv4SubnetMask = "ipv4-subnet-mask";
		public const string PropertyConstraintTypeTime = "time";

		public const string SupportedParameterStub = "[[STUB]]";

		public const string OutputBin_FINISHER_TRAY_LEFT = "FINISHER_TRAY_LEFT";
		public const string OutputBin_FINISHER_TRAY_A = "FINISHER_TRAY_A";

		public const string Kmdevset = "kmdevset";
		public const string Kmpanelset = "kmpanelset";
		public const string KmdevsetXmlns = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting";
		public const string KmpanelsetXmlns = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting";

		/// <summary>
		/// The GetValues call is Enum.GetValues reached through the enum type. It returns the
		/// values sorted by their underlying number, not by declaration order.
		/// </summary>
		public static readonly IReadOnlyList<DeviceSettingsCategory> AllDeviceCategories = ((DeviceSettingsCategory[])
			DeviceSettingsCategory.GetValues(typeof(DeviceSettingsCategory))).ToArray();
		public static readonly IReadOnlyList<DeviceSettingsUICategory> AllUICategories = ((DeviceSettingsUICategory[])
			DeviceSettingsUICategory.GetValues(typeof(DeviceSettingsUICategory))).ToArray();
		public static readonly IReadOnlyList<DeviceSettingsUISection> AllUISections = ((DeviceSettingsUISection[])
			DeviceSettingsUISection.GetValues(typeof(DeviceSettingsUISection))).ToArray();
		/// <summary>
		/// Static initializers run in textual order, so this field must stay below AllUICategories
		/// and AllUISections. Moved above them, it would read null lists and type initialisation
		/// would fail. A section belongs to a category when the section's enum name starts with the
		/// category's name. If one category's name is a prefix of another's, sections of the longer
		/// one also land under the shorter.
		/// </summary>
		private static readonly Dictionary<DeviceSettingsUICategory, DeviceSettingsUISection[]> UiCategorySections =
			AllUICategories.ToDictionary(category => category, category =>
				AllUISections.Where(section => section.ToString().StartsWith(category.ToString())).ToArray());

		/// <summary>
		/// Every defined category is a key in the map, so the empty-array fallback is reached only
		/// for values cast from numbers the enum does not define. The returned array is the shared
		/// cached one.
		/// </summary>
		public static IReadOnlyList<DeviceSettingsUISection> GetSections(this DeviceSettingsUICategory category)
		{
			if(UiCategorySections.TryGetValue(category, out var sections))
			{
				return sections;
			}

			return new DeviceSettingsUISection[0];
		}
	}
}
