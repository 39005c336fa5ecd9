/*
 * Declares storage for per-device settings values, which are kept in two parallel sets: standard
 * and advanced. Each set has its own insert and get pair. It also declares a batch lookup of
 * settings information over an array of device ids.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDeviceSettingsDataAccess
    {
        void InsertSettings(string deviceId, DeviceSettingsValues properties);
        /// <summary>
        /// Counterpart of InsertSettings for the advanced set; GetAdvancedSettings reads back what
        /// this stores.
        /// </summary>
        void InsertAdvancedSettings(string deviceId, DeviceSettingsValues properties);
        DeviceSettingsValues GetSettings(string deviceId);
        DeviceSettingsValues GetAdvancedSettings(string deviceId);
        List<DeviceSettingsPropertiesInformation> GetDeviceInformation(string[] deviceIds);
    }
}
