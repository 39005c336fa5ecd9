/*
 * Fetches supported models, supported firmware and system settings from DrsHelper in that order.
 * Each result is stored under its own key through ISystemConfigurationDataAccess, and stored
 * values can be read back by key. The fetch stops at the first null result and returns null.
 * Anything saved by earlier steps stays saved, and the later keys keep their previous values. Both
 * dependencies are resolved from the IoC container when the service is constructed.
 */
namespace CALBETIA.Service.Main.Services.Settings
{
    using Microsoft.Extensions.Logging;
    using Models.Integration;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.Ioc;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Implements a logic for working with system settings.
    /// </summary>
    public sealed class SettingsService
    {
        /// <summary>
        /// These keys name the three stored records. GetFromDb callers must use the same key
        /// together with the type saved under it.
        /// </summary>
        public const string DrsSettingsKey = "appToolSettings";
        public const string AmazonDrsSupportedModelsKey = "amazonDrsSupportedModels";
        public const string AmazonDrsSupportedFirmware = "amazonDrsSupportedFirmware";
        private readonly ISystemConfigurationDataAccess _dataAccess = IoC.Instance().Get<ISystemConfigurationDataAccess>();
        private readonly ILogger<SettingsService> logger = IoC.Instance().Get<ILogger<SettingsService>>();

        /// <summary>
        /// To request CALBETIA settings from Amazon DRS app and save to a database.
        /// </summary>
        public async Task<SystemSettings> GetFromAppServiceAndSaveToDb()
        {
            // retrive supported models
            IEnumerable<SupportedModel> supportedModels = await DrsHelper.GetSupportedModels(logger);
            if (supportedModels == null)
            {
                return null;
            }

            // save to DB
            SetToDb(AmazonDrsSupportedModelsKey, supportedModels);
            logger.LogDebug($@"GetFromAppServiceAndSaveToDb() saves supported models to DB: {
                    JsonHelpers.Serialize(supportedModels)}");

            // retrive firmware
            IEnumerable<string> supportedFirmware = await DrsHelper.GetSupportedFirmwareList(logger);
            if (supportedFirmware == null)
            {
                return null;
            }

            // save to DB
            SetToDb(AmazonDrsSupportedFirmware, supportedFirmware);
            logger.LogDebug($@"GetFromAppServiceAndSaveToDb() saves supported models to DB: {
                    JsonHelpers.Serialize(supportedModels)}");

            // retrive system settings
            var systemSettings = await DrsHelper.GetSettings(logger);
            if (systemSettings == null)
            {
                return null;
            }

            // save to DB
            SetToDb(DrsSettingsKey, systemSettings);
            logger.LogDebug($@"GetFromAppServiceAndSaveToDb() saves CALBETIA settings to DB: {
                    JsonHelpers.Serialize(systemSettings)}");

            return systemSettings;
        }

        /// <summary>
        /// Fetches the settings without touching the database, so stored values stay as they were.
        /// </summary>
        public async Task<SystemSettings> GetFromAppService()
        {
            // retrive system settings
            return await DrsHelper.GetSettings(logger);
        }

        /// <summary>
        /// T should be the type saved under the key, for example SystemSettings for DrsSettingsKey.
        /// </summary>
        public T GetFromDb<T>(string key)
           where T : class
        {
            return _dataAccess.GetValue<T>(key);
        }

        /// <summary>
        /// Used only by GetFromAppServiceAndSaveToDb to overwrite the value stored under key.
        /// </summary>
        private void SetToDb<T>(string key, T value)
            where T : class
        {
            _dataAccess.SetValue<T>(key, value);
        }
    }
}
