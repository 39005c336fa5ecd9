namespace CALBETIA.Service.Main.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using CALBETIA.Service.Main.Models;
    using CALBETIA.Service.Main.Models.Integration;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json.Linq;
    using OBROVIK.Utility.Communication.Helpers;

    /// <summary>
    /// The local app settings (the "appSettings" section of conf/appsettings.json: the DRS app address,
    /// the country code and the tool's private key) and the calls to the Amazon DRS app.
    /// </summary>
    internal static class DrsHelper
    {
        private static readonly string AppSettingsPath = Path.Combine("conf", "appsettings.json");

        private const string AppSettingsSection = "appSettings";

        /// <summary>
        /// Null when the file or its section is missing.
        /// </summary>
        public static AppSettings GetAppSettings()
        {
            if (!File.Exists(AppSettingsPath))
            {
                return null;
            }

            return JObject.Parse(File.ReadAllText(AppSettingsPath))[AppSettingsSection]?.ToObject<AppSettings>();
        }

        /// <summary>
        /// The tool's RSA private key, base64, that signs its log-in token.
        /// </summary>
        public static string GetToolPrivateKey()
        {
            return GetAppSettings()?.ToolAuthentication;
        }

        /// <summary>
        /// Null when the app cannot be asked.
        /// </summary>
        public static Task<SystemSettings> GetSettings(ILogger logger)
        {
            return GetOrNull<SystemSettings>(AmazonDrsUrl.SystemSettings, logger);
        }

        public static Task<IEnumerable<SupportedModel>> GetSupportedModels(ILogger logger)
        {
            return GetOrNull<IEnumerable<SupportedModel>>(AmazonDrsUrl.SupportedModels, logger);
        }

        public static Task<IEnumerable<string>> GetSupportedFirmwareList(ILogger logger)
        {
            return GetOrNull<IEnumerable<string>>(AmazonDrsUrl.SupportedFirmwares, logger);
        }

        /// <summary>
        /// The registration state that the app keeps for each serial number.
        /// </summary>
        public static async Task<IList<DeviceRegistrationInfo>> GetDeviceRegistrationStatus(IEnumerable<string> serialNumbers, ILogger logger)
        {
            var result = await DrsPostHelper.RequestAsync<List<DeviceRegistrationInfo>>(HttpMethod.Post, AmazonDrsUrl.DeviceRegistrationStatus, serialNumbers);
            logger.LogDebug($"{nameof(GetDeviceRegistrationStatus)}() returned {JsonHelpers.Serialize(result)}");
            return result;
        }

        /// <summary>
        /// Whether DORDALIX holds each device in its Amazon DRS group; throws HttpRequestException when the
        /// request fails.
        /// </summary>
        public static async Task<IEnumerable<DordalixDeviceRegistration>> AreDevicesInAmazonDrsGroup(ILogger logger, IEnumerable<string> deviceIds)
        {
            var result = await DrsPostHelper.RequestAsync<List<DordalixDeviceRegistration>>(HttpMethod.Post, AmazonDrsUrl.IsDeviceRegisteredInDordalixInAmazonGroup, deviceIds);
            logger.LogDebug($"{nameof(AreDevicesInAmazonDrsGroup)}() returned {JsonHelpers.Serialize(result)}");
            return result;
        }

        public static async Task<bool> IsDeviceInAmazonDrsGroup(ILogger logger, string deviceId)
        {
            var result = await AreDevicesInAmazonDrsGroup(logger, new[] { deviceId });
            return result?.Any(x => x.DeviceId == deviceId && x.IsRegistered) == true;
        }

        public static Task<bool> IsDordalixAvailable(ILogger logger)
        {
            return DrsPostHelper.RequestAsync<bool>(HttpMethod.Get, AmazonDrsUrl.IsDordalixAvailable);
        }

        /// <summary>
        /// The link of the firmware package of a model; throws when the app knows none.
        /// </summary>
        public static async Task<string> GetFirmwarePackageUrl(string modelName, ILogger logger)
        {
            var detail = await DrsPostHelper.RequestAsync<FirmwareUpgradeDetail>(HttpMethod.Get,
                $"{AmazonDrsUrl.GetFirmwarePackageUrl}?model={Uri.EscapeDataString(modelName ?? string.Empty)}");
            if (string.IsNullOrEmpty(detail?.Link))
            {
                throw new ArgumentException($"No firmware package for {modelName}");
            }

            logger.LogDebug($"{nameof(GetFirmwarePackageUrl)}({modelName}) returned {detail.Link}");
            return detail.Link;
        }

        private static async Task<T> GetOrNull<T>(string route, ILogger logger)
            where T : class
        {
            try
            {
                return await DrsPostHelper.RequestAsync<T>(HttpMethod.Get, route);
            }
            catch (Exception ex)
            {
                logger.LogError($"GET {route} from the DRS app failed. Exception: {ex.Message}");
                return null;
            }
        }
    }
}
