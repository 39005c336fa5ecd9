using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceSettings
{
    public class GetDeviceSettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            // The settings read from a file, with no constraints and no additional settings.
            return new DeviceSettingsSectionsValues
            {
                DeviceSettings = new DeviceSettingsValues { { 10000, "value" } },
                AdditionalSettings = new Dictionary<int, string>()
            };
        }
    }
}
