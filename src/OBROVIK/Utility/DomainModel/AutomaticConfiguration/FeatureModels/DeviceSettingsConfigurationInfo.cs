/*
 * Device settings step of automatic configuration: a settings value object, extra settings keyed
 * by integer, per-UI-section constraint values, and restart and source-file flags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "deviceSettingsConfigurationInfo")]
    [Bind("DeviceSetting")]
    public class DeviceSettingsConfigurationInfo
    {
        [DataMember(Name = "deviceSetting")]
        public DeviceSettingsValues DeviceSetting { get; set; }

        [DataMember(Name = "additionalSettings")]
        public Dictionary<int, string> AdditionalSettings { get; set; }

        [DataMember(Name = "constrains")]
        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> Constrains { get; set; }

        [DataMember(Name = "isRestartAutomatic")]
        public bool? IsRestartAutomatic { get; set; }

        /// <summary>
        /// Instances created with new start at false.
        /// </summary>
        [DataMember(Name = "isFromSourceFile")]
        public bool IsFromSourceFile { get; set; } = false;
    }
}
