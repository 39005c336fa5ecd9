/*
 * Works out a registration state for each requested device. It combines the device records from
 * the main data access and the supported models and firmware from stored settings. It adds the
 * registration states that DrsHelper returns for the serial numbers of supported models, and, in
 * the first public method, the registration URL read from each device. Devices are screened in
 * order: unsupported model, engine or system error, firmware too old or customized, then the
 * registration lookup. The first method holds back devices whose URL matches the configured
 * DORDALIX for one batched group check after its loop, while the second asks about group
 * membership per device and skips the URL. CacheHelper entries, looked up by serial number, are
 * shared by the URL reads and the group checks.
 */
using CALBETIA.Service.Main.Assets;
using CALBETIA.Service.Main.Assets.DataAccess.Abstract;
using CALBETIA.Service.Main.Models;
using CALBETIA.Service.Main.Models.Enums;
using CALBETIA.Service.Main.Models.Integration;
using CALBETIA.Service.Main.Services.Abstract;
using CALBETIA.Service.Main.Services.Settings;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Communication.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace CALBETIA.Service.Main.Services
{
    /// <summary>
    /// The device details info service.
    /// </summary>
    public sealed class DeviceDetailsInfoService : IDeviceDetailsInfoService
    {
        /// <summary>
        /// Bare scheme prefixes with no host; a registration URL equal to either of them, compared
        /// case-insensitively, is treated as no URL at all.
        /// </summary>
        private const string Http = "http://";

        private const string Https = "https://";

        /// <summary>
        /// The device data access.
        /// </summary>
        private readonly IDeviceDataAccess _deviceDataAccess;

        /// <summary>
        /// The amazon device registration data access.
        /// </summary>
        private readonly ICalbetiaMainDataAccess _calbetiaMainDataAccess;

        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILogger<DeviceDetailsInfoService> _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDetailsInfoService"/> class.
        /// </summary>
        /// <param name="deviceDataAccess">The device data access.</param>
        /// <param name="calbetiaMainDataAccess">The amazon device registration data access.</param>
        public DeviceDetailsInfoService(
            IDeviceDataAccess deviceDataAccess,
            ICalbetiaMainDataAccess calbetiaMainDataAccess,
            ILogger<DeviceDetailsInfoService> logger)
        {
            _deviceDataAccess = deviceDataAccess;
            _calbetiaMainDataAccess = calbetiaMainDataAccess;
            _logger = logger;
        }

        /// <summary>
        /// The get device details info.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>The <see cref="List{T}"/>.</returns>
        public async Task<IEnumerable<DeviceInformationDetails>> GetDeviceDetailsInfo(List<string> deviceIds)
        {
            _logger.LogDebug($"GetDeviceDetailsInfo({JsonHelpers.Serialize(deviceIds)}) started");

            // Every requested device is kept for the result; only the subset whose model is in the
            // supported-model setting supplies serial numbers for the registration lookup and for
            // the isSupported test in the loop.
            var deviceInfoList = _calbetiaMainDataAccess.GetDeviceInformation(deviceIds);
            var deviceInfoListSupported = GetSupportedDevices(deviceInfoList);

            var serialNumbers = deviceInfoListSupported.Select(x => x.SerialNumber).ToList();

            // One lookup for all supported serial numbers; each device is matched to its entry
            // later by ordinal serial comparison.
            var registrationInfoList = await DrsHelper.GetDeviceRegistrationStatus(serialNumbers, _logger);

            var settingService = new SettingsService();
            // IsFirmwareSupported treats a null or empty list as unsupported, so with no such
            // setting every supported-model device ends as FirmwareIsOutdated or NotSupported.
            var supportedFirmwares = settingService.GetFromDb<List<string>>("amazonDrsSupportedFirmware");
            // These settings supply DORDALIXUri, the value the device registration URL is compared
            // with; the Decrypt call below runs before any use of them.
            var systemSettings = await settingService.GetFromAppService();

            //Decrypting password
            EncryptorHelper.Decrypt(systemSettings);

            // One details object per requested device, in the order of deviceInfoList; each loop
            // pass sets its DeviceState, and these same objects are returned.
            var result =
                deviceInfoList
                    .Select(deviceInfo => new DeviceInformationDetails(deviceInfo))
                    .ToList();

            _logger.LogDebug(
                "GetDeviceDetailsInfo(). Detailed objects info:" +
                "deviceInfoList={0}. " +
                "serialNumbers={1}. " +
                "registrationInfoList={2}",
                JsonHelpers.Serialize(deviceInfoList),
                JsonHelpers.Serialize(serialNumbers),
                JsonHelpers.Serialize(registrationInfoList));
            // Logs the whole cache before the loop, showing entries that GetDeviceRegistrationUrl
            // and AreDevicesRegisteredInTargetDordalix may reuse instead of asking the device or
            // service again.
            _logger.LogDebug($"GetCachedDataString()={CacheHelper.GetCachedDataString()}");

            // Filled by the loop with devices whose URL equals DORDALIXUri; their final state is
            // set by CheckDevicesAreInAmazonGroup.
            var registeredDevicesOnTargetDordalix = new List<DeviceInformationDetails>();

            // The finally block runs on every continue too, so each device gets one log line with
            // its state and elapsed time. An exception caught here leaves DeviceState as last
            // assigned, which is New once the registration lookup has run.
            foreach (var model in result)
            {
                var isSupported = serialNumbers.Contains(model.SerialNumber);
                string url = null;
                var inRegisteredOnTargetDordalix = false;

                // just to see how long it will take to assign the DeviceRegistrationStatus to every single model
                // the actual assignment is done in the following methods
                Stopwatch sw = Stopwatch.StartNew();

                // first we find out all supported devices which had been added to the AmazonDrs serivce
                // the others will be marked as not supported
                try
                {
                    if (!isSupported)
                    {
                        model.DeviceState = DeviceRegistrationStatus.NotSupported;
                        continue;
                    }

                    // Device errors are decided before firmware, so a faulty device with old
                    // firmware reports DeviceError.
                    if (model.Status == DeviceStatus.EngineError || model.Status == DeviceStatus.SystemError)
                    {
                        model.DeviceState = DeviceRegistrationStatus.DeviceError;
                        continue;
                    }

                    bool isEngineFirmwareCustomized;
                    // Unsupported firmware becomes NotSupported when the engine firmware (second
                    // segment starting with a letter) or the system firmware is customized, and
                    // FirmwareIsOutdated otherwise.
                    if (!IsFirmwareSupported(model.EngineFirmware, supportedFirmwares, out isEngineFirmwareCustomized))
                    {
                        var isSystemFirmwareCustomized = Util.IsFirmwareCustumized(model.SystemFirmware);
                        _logger.LogDebug(
                            $"IsFirmwareSupported('{model.EngineFirmware}') returned false for {Util.ToString(model)}. " +
                            $"isEngineFirmwareCustomized={isEngineFirmwareCustomized}, isSystemFirmwareCustomized={isSystemFirmwareCustomized}.");
                        if (isEngineFirmwareCustomized || isSystemFirmwareCustomized)
                        {
                            model.DeviceState = DeviceRegistrationStatus.NotSupported;
                        }
                        else
                        {
                            model.DeviceState = DeviceRegistrationStatus.FirmwareIsOutdated;
                        }

                        continue;
                    }

                    var registrationInfo = registrationInfoList.FirstOrDefault(x => string.CompareOrdinal(x.SerialNumber, model.SerialNumber) == 0);

                    // New is set before the null test, so a supported device with no registration
                    // entry, or with a state other than the three listed below, stays New.
                    model.DeviceState = DeviceRegistrationStatus.New;

                    if (registrationInfo == null)
                    {
                        continue;
                    }

                    if (registrationInfo.RegistrationState == DeviceRegistrationState.Unregistered ||
                        registrationInfo.RegistrationState == DeviceRegistrationState.Registered ||
                        registrationInfo.RegistrationState == DeviceRegistrationState.Partial_RegisteredInDORDALIX)
                    {
                        // Only a connection failure maps to DeviceError; authentication and
                        // unknown failures, including a registration mode other than On, leave the
                        // device New. A failure stored in the cache is returned and mapped the
                        // same way.
                        OperationDetails operationDetails = GetDeviceRegistrationUrl(model, out url);
                        if (operationDetails != OperationDetails.Success)
                        {
                            model.DeviceState = operationDetails == OperationDetails.FailedConnectionError
                                ? DeviceRegistrationStatus.DeviceError
                                : DeviceRegistrationStatus.New;
                            _logger.LogDebug(
                                $"GetDeviceDetailsInfo() failed to retrieve registration url from {Util.ToString(model)}. " +
                                $"registrationInfo.RegistrationState={registrationInfo.RegistrationState}.");

                            continue;
                        }

                        // the registration url shows where the device has been previously registered
                        // if the device is already registered to the service another dordalix may not return the url
                        // the device has not been registered before or
                        // it could be already registered to the target DORDALIX
                        // we have to mark this device as "New"
                        if (!IsCorrectUrl(url))
                        {
                            model.DeviceState = DeviceRegistrationStatus.New;
                            continue;
                        }

                        // Exact ordinal comparison: a URL that differs from DORDALIXUri only by
                        // letter case or a trailing slash counts as another DORDALIX and ends
                        // InRemoteService.
                        inRegisteredOnTargetDordalix = string.CompareOrdinal(systemSettings.DORDALIXUri, url) == 0;
                        _logger.LogDebug(
                            $"GetDeviceDetailsInfo(). {Util.ToString(model)}. " +
                            $"Registered on target DORDALIX={inRegisteredOnTargetDordalix}. Registration url='{url}'");

                        if (!inRegisteredOnTargetDordalix)
                        {
                            // here we mark the device as "Registered to another DORDALIX"
                            model.DeviceState = DeviceRegistrationStatus.InRemoteService;
                            continue;
                        }

                        // Devices that point at this DORDALIX keep the New state for now. Their final
                        // state is set in one batched group check after the loop.
                        registeredDevicesOnTargetDordalix.Add(model);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError($"GetDeviceDetailsInfo() failed. Exception: {ex}");
                }
                finally
                {
                    _logger.LogDebug(
                        $"GetDeviceDetailsInfo(). Assigned \"{model.DeviceState}\" state for {Util.ToString(model)}. Registration url='{url}'. " +
                        $"isRegisteredOnTargetDordalix={inRegisteredOnTargetDordalix}. Execution time={sw.ElapsedMilliseconds} ms.");
                }
            }

            // This must run after the loop, because only the loop fills the list with devices that
            // report this DORDALIX as their registration URL.
            await CheckDevicesAreInAmazonGroup(registrationInfoList, registeredDevicesOnTargetDordalix);

            _logger.LogDebug(
                $"GetDeviceDetailsInfo() returned {JsonHelpers.Serialize(result)}");
            // Devices in registeredDevicesOnTargetDordalix are the same objects as in result, so
            // the states set by the batched check appear here.
            return result;
        }

        /// <summary>
        /// The get device details info without dordalix url checks.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>The <see cref="List{T}"/>.</returns>
        public async Task<IEnumerable<DeviceInformationDetails>> GetDeviceDetailsInfoWithoutDordalixUrlChecks(List<string> deviceIds)
        {
            // Same screening as GetDeviceDetailsInfo up to the registration lookup, but the
            // registration URL is never read: group membership is asked per device, and there is
            // no batched step after the loop.
            _logger.LogDebug($"GetDeviceDetailsInfoWithoutDordalixUrlChecks({JsonHelpers.Serialize(deviceIds)}) started");

            var deviceInfoList = _calbetiaMainDataAccess.GetDeviceInformation(deviceIds);
            var deviceInfoListSupported = GetSupportedDevices(deviceInfoList);

            var serialNumbers = deviceInfoListSupported.Select(x => x.SerialNumber).ToList();

            var registrationInfoList = await DrsHelper.GetDeviceRegistrationStatus(serialNumbers, _logger);

            var settingService = new SettingsService();
            var systemSettings = await settingService.GetFromAppService();

            var supportedFirmwares = settingService.GetFromDb<List<string>>("amazonDrsSupportedFirmware");

            //Decrypting password
            EncryptorHelper.Decrypt(systemSettings);

            var result =
                deviceInfoList
                    .Select(deviceInfo => new DeviceInformationDetails(deviceInfo))
                    .ToList();

            _logger.LogDebug(
                "GetDeviceDetailsInfoWithoutDordalixUrlChecks(). Detailed objects info:" +
                "deviceInfoList={0}. " +
                "serialNumbers={1}. " +
                "registrationInfoList={2}",
                JsonHelpers.Serialize(deviceInfoList),
                JsonHelpers.Serialize(serialNumbers),
                JsonHelpers.Serialize(registrationInfoList));

            foreach (var model in result)
            {
                var isSupported = serialNumbers.Contains(model.SerialNumber);
                string url = null;
                // true - device has been registered to Amazon DRS and dordalix's regstration mode has been switched to ON
                var isInAmazonDrsGroup = false;

                // just to see how long it will take to assign the DeviceRegistrationStatus to every single model
                // the actual assignment is done in the following methods
                Stopwatch sw = Stopwatch.StartNew();

                // first we find out all supported devices which had been added to the AmazonDrs serivce
                // the others will be marked as not supported
                try
                {
                    if (!isSupported)
                    {
                        model.DeviceState = DeviceRegistrationStatus.NotSupported;
                        continue;
                    }

                    if (model.Status == DeviceStatus.EngineError || model.Status == DeviceStatus.SystemError)
                    {
                        model.DeviceState = DeviceRegistrationStatus.DeviceError;
                        continue;
                    }

                    bool isEngineFirmwareCustomized;
                    if (!IsFirmwareSupported(model.EngineFirmware, supportedFirmwares, out isEngineFirmwareCustomized))
                    {
                        var isSystemFirmwareCustomized = Util.IsFirmwareCustumized(model.SystemFirmware);
                        _logger.LogDebug(
                            $"IsFirmwareSupported('{model.EngineFirmware}') returned false for {Util.ToString(model)}. " +
                            $"isEngineFirmwareCustomized={isEngineFirmwareCustomized}, isSystemFirmwareCustomized={isSystemFirmwareCustomized}.");
                        if (isEngineFirmwareCustomized || isSystemFirmwareCustomized)
                        {
                            model.DeviceState = DeviceRegistrationStatus.NotSupported;
                        }
                        else
                        {
                            model.DeviceState = DeviceRegistrationStatus.FirmwareIsOutdated;
                        }

                        continue;
                    }

                    var registrationInfo = registrationInfoList.FirstOrDefault(x => string.CompareOrdinal(x.SerialNumber, model.SerialNumber) == 0);

                    if (registrationInfo == null)
                    {
                        model.DeviceState = DeviceRegistrationStatus.New;
                        continue;
                    }

                    model.DeviceState = DeviceRegistrationStatus.New;

                    // Unregistered, Registered and partial states are checked against the group;
                    // any other state keeps the New set above.
                    if (registrationInfo.RegistrationState == DeviceRegistrationState.Unregistered ||
                        registrationInfo.RegistrationState == DeviceRegistrationState.Registered ||
                        registrationInfo.RegistrationState == DeviceRegistrationState.Partial_RegisteredInDORDALIX)
                    {
                        _logger.LogDebug($"GetDeviceDetailsInfoWithoutDordalixUrlChecks(). {Util.ToString(model)}");

                        // One request per device, awaited in turn, so total time grows with the
                        // number of devices in these states.
                        isInAmazonDrsGroup = await DrsHelper.IsDeviceInAmazonDrsGroup(_logger, model.DeviceId);

                        _logger.LogDebug(
                            $"GetDeviceDetailsInfoWithoutDordalixUrlChecks(). {Util.ToString(model)}. " +
                            $"isInAmazonDrsGroup={isInAmazonDrsGroup}. registrationInfo.RegistrationState={registrationInfo.RegistrationState}");

                        // In the group, Registered and partial states map to their statuses while
                        // Unregistered keeps New; out of the group the device is New, not
                        // InRemoteService as in the batched path.
                        if (isInAmazonDrsGroup)
                        {
                            if (registrationInfo.RegistrationState == DeviceRegistrationState.Registered)
                            {
                                model.DeviceState = DeviceRegistrationStatus.Registered;
                            }
                            else if (registrationInfo.RegistrationState == DeviceRegistrationState.Partial_RegisteredInDORDALIX)
                            {
                                model.DeviceState = DeviceRegistrationStatus.PartiallyRegistered;
                            }
                        }
                        else
                        {
                            model.DeviceState = DeviceRegistrationStatus.New;
                        }
                    }
                }
                catch (HttpRequestException ex)
                {
                    // this method is mainly for getting the registered devices
                    // when this exception is raised - it is likely because of the device which was unplugged,
                    // so the device will be skipped here
                    _logger.LogError($"GetDeviceDetailsInfoWithoutDordalixUrlChecks() failed. HttpRequestException: {ex}");

                    // Only HTTP failures mark DeviceError; other exceptions are logged and leave
                    // the state as last assigned.
                    model.DeviceState = DeviceRegistrationStatus.DeviceError;
                }
                catch (Exception ex)
                {
                    _logger.LogError($"GetDeviceDetailsInfoWithoutDordalixUrlChecks() failed. Exception: {ex}");
                }
                finally
                {
                    sw.Stop();
                    _logger.LogDebug(
                        $"GetDeviceDetailsInfoWithoutDordalixUrlChecks(). Assigned \"{model.DeviceState.ToString()}\" state for {Util.ToString(model)}. Registration url={url} " +
                        $"isInAmazonDrsGroup={isInAmazonDrsGroup}. Execution time={sw.ElapsedMilliseconds} ms.");
                }
            }

            _logger.LogDebug(
                $"GetDeviceDetailsInfoWithoutDordalixUrlChecks() returned {JsonHelpers.Serialize(result)}");
            return result;
        }

        private static bool IsCorrectUrl(string url)
        {
            return !string.IsNullOrEmpty(url)
                   && !url.Equals(Http, StringComparison.OrdinalIgnoreCase)
                   && !url.Equals(Https, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the URL and outcome from CacheHelper when an entry exists for the serial number;
        /// otherwise reads the device and maps exceptions to a failure result with the URL left
        /// null. The finally block also runs on the cached return, so AddOrUpdateCache is called on
        /// both paths, rewriting a cached entry with its own values.
        /// </summary>
        private OperationDetails GetDeviceRegistrationUrl(DeviceInformationDetails model, out string registrationUrl)
        {
            OperationDetails result = OperationDetails.Success;
            registrationUrl = null;

            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                DeviceInfoCache deviceInfoCache;
                var hasBeenCached = CacheHelper.TryGetDeviceInfoCache(model.SerialNumber, out deviceInfoCache);

                if (hasBeenCached)
                {
                    registrationUrl = deviceInfoCache.RegistrationUrl;
                    result = deviceInfoCache.OperationDetails;
                    return result;
                }

                registrationUrl = GetDeviceRegistrationUrl(model.DeviceId);
                result = OperationDetails.Success;
            }
            catch (DeviceControllerAuthenticationException ex)
            {
                result = OperationDetails.FailedAuthenticationError;
                _logger.LogError($"GetDeviceRegistrationUrl() failed to retrieve registration url from {Util.ToString(model)}. AuthenticationException: {ex}");
            }
            catch (DeviceControllerException dex)
            {
                result = OperationDetails.FailedConnectionError;
                _logger.LogError($"GetDeviceRegistrationUrl() failed to retrieve registration url from {Util.ToString(model)}. DeviceControllerException: {dex}");
            }
            catch (Exception ex)
            {
                result = OperationDetails.FailedUnknownError;
                _logger.LogError($"GetDeviceRegistrationUrl() failed to retrieve registration url from {Util.ToString(model)}. Exception: {ex}");
            }
            finally
            {
                sw.Stop();

                CacheHelper.AddOrUpdateCache(model, registrationUrl, result);
                _logger.LogDebug($"GetDeviceRegistrationUrl() returned {result}. Registration url \"{registrationUrl}\" for {Util.ToString(model)}. Execution time {sw.ElapsedMilliseconds}");
            }

            return result;
        }

        /// <summary>
        /// Opens a controller from the stored adaptor parameters and reads two numeric properties:
        /// the first is used as the registration mode and must read On, and the second holds the
        /// URL. Both are read before either is checked, and each failure throws a plain Exception,
        /// which the caller maps to FailedUnknownError.
        /// </summary>
        private string GetDeviceRegistrationUrl(string deviceId)
        {
            var adaptorParams = _deviceDataAccess.GetDeviceAdaptorParams(deviceId);
            var taskController = DeviceController.GetController(adaptorParams);

            var regModeResult = taskController.GetProperty(60024) as OBROVIK.AccessDevice.DeviceController.RequestResult;
            var result = taskController.GetProperty(60025) as OBROVIK.AccessDevice.DeviceController.RequestResult;

            if (regModeResult == null || regModeResult.isError())
            {
                throw new Exception($"Can not retrieve device registration mode. Error string: {regModeResult?.ErrorString}");
            }

            // Case-insensitive: "on" passes, while "Off" throws even when the URL property read
            // succeeded.
            if (string.Compare(regModeResult.StringValue, "On", StringComparison.OrdinalIgnoreCase) != 0)
            {
                throw new Exception($"Not expected \"{regModeResult.StringValue}\" registration mode.");
            }

            if (result == null || result.isError())
            {
                throw new Exception($"Can not retrieve device registration url. Error string: {result?.ErrorString}");
            }

            _logger.LogDebug($"GetDeviceRegistrationUrl({deviceId}) returned \"{result.StringValue}\". Registration mode: \"{regModeResult.StringValue}\"");

            return result.StringValue;
        }

        /// <summary>
        /// Keeps devices whose model name ordinally equals a ModelName in the
        /// amazonDrsSupportedModels setting, copying that entry's AmazonDrsModelId onto the device
        /// object itself, so the input objects are changed. The first matching entry wins when
        /// names repeat.
        /// </summary>
        private IEnumerable<DeviceInformation> GetSupportedDevices(IEnumerable<DeviceInformation> deviceInfoList)
        {
            var settingsService = new SettingsService();
            var supportedModels = settingsService.GetFromDb<IEnumerable<SupportedModel>>("amazonDrsSupportedModels");
            var result = new List<DeviceInformation>();

            foreach (var deviceInformation in deviceInfoList)
            {
                var supportedModel = supportedModels.FirstOrDefault(x => string.CompareOrdinal(x.ModelName, deviceInformation.ModelName) == 0);
                if (supportedModel != null)
                {
                    deviceInformation.AmazonDrsModelId = supportedModel.AmazonDrsModelId;
                    result.Add(deviceInformation);
                }
            }

            return result;
        }

        /// <summary>
        /// The device firmware must have exactly three dot-separated parts. The first six
        /// characters of the first part select the first supported entry containing them. Parts two
        /// and three are then compared numerically in order, the first difference decides, and
        /// equal versions count as supported.
        /// </summary>
        private static bool IsFirmwareSupported(string deviceFirmware, IEnumerable<string> supportedFirmwares, out bool isCustumizedFirmware)
        {
            isCustumizedFirmware = false;
            if (string.IsNullOrEmpty(deviceFirmware) || supportedFirmwares == null || !supportedFirmwares.Any())
            {
                return false;
            }

            var supportedArray = deviceFirmware.Split('.');
            if (supportedArray.Length != 3)
            {
                return false;
            }

            // Example: device "ABCDEF1.03.10" against supported "ABCDEF1.03.08": code "ABCDEF"
            // matches, 3 equals 3, then 10 > 8 returns true; device "ABCDEF1.02.99" returns false
            // at 2 < 3.
            var firmwareCode = supportedArray[0].Substring(0, 6);
            var firmware = supportedFirmwares.FirstOrDefault(s => s.Contains(firmwareCode));
            // Set from the second part before the match test, so the flag is reported even when no
            // supported entry matches; the earlier returns leave it false.
            isCustumizedFirmware = char.IsLetter(supportedArray[1].ElementAt(0));
            if (string.IsNullOrEmpty(firmware))
            {
                return false;
            }

            var firmwareArray = firmware.Split('.');
            for (int i = 1; i < 3; i++)
            {
                var deviceVersion = supportedArray[i];
                var version = firmwareArray[i];

                if (i == 1)
                {
                    if (isCustumizedFirmware)
                    {
                        // A customized second part such as "X03" drops its leading letter and
                        // compares as 3.
                        deviceVersion = deviceVersion.Remove(0, 1);
                    }
                }

                int deVersion, fVersion;
                // A non-numeric part on either side makes the firmware unsupported.
                if (!int.TryParse(deviceVersion, out deVersion) || !int.TryParse(version, out fVersion))
                {
                    return false;
                }

                if (deVersion != fVersion)
                {
                    return deVersion > fVersion;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the final state of devices that report this DORDALIX as their registration URL. Any HTTP
        /// failure of the batch request marks all of them DeviceError. After that, each device is
        /// handled on its own.
        /// </summary>
        private async Task CheckDevicesAreInAmazonGroup(
            IList<DeviceRegistrationInfo> registrationInfoList,
            List<DeviceInformationDetails> registeredDevicesOnTargetDordalix)
        {
            // Nothing to ask when no device pointed at this DORDALIX.
            if (!registeredDevicesOnTargetDordalix.Any())
            {
                return;
            }

            IList<DordalixDeviceRegistration> dordalixDeviceRegistrationList;
            try
            {
                // the request is time consuming
                dordalixDeviceRegistrationList = await AreDevicesRegisteredInTargetDordalix(registeredDevicesOnTargetDordalix);
            }
            catch(HttpRequestException ex)
            {
                // Only HttpRequestException from the batch is handled here; any other exception
                // leaves this method and reaches the caller of GetDeviceDetailsInfo.
                _logger.LogError($"CheckDevicesAreInAmazonGroup() failed. FailedHttpResponseException: {ex}");

                registeredDevicesOnTargetDordalix.ForEach(model => model.DeviceState = DeviceRegistrationStatus.DeviceError);
                return;
            }

            foreach (var model in registeredDevicesOnTargetDordalix)
            {
                Stopwatch sw = Stopwatch.StartNew();

                var isInAmazonDrsGroup = false;
                try
                {
                    // the error can occure if the device has been registered to another dordalix
                    var dordalixDeviceRegistration = dordalixDeviceRegistrationList.FirstOrDefault(x => string.CompareOrdinal(x.DeviceId, model.DeviceId) == 0);

                    // returns info about only one device
                    var amazonDrsRegistrationInfo = registrationInfoList.FirstOrDefault(x => string.CompareOrdinal(x.SerialNumber, model.SerialNumber) == 0);

                    // A device missing from the DORDALIX response is treated as not in the group, which
                    // ends as InRemoteService.
                    isInAmazonDrsGroup = dordalixDeviceRegistration != null && dordalixDeviceRegistration.IsRegistered;

                    // Each device here passed the non-null registration lookup in the loop, so its
                    // entry is found; any exception still ends the device as InRemoteService.
                    AssignRegistrationStatusFor(model, isInAmazonDrsGroup, amazonDrsRegistrationInfo.RegistrationState);
                }
                catch (Exception ex)
                {
                    model.DeviceState = DeviceRegistrationStatus.InRemoteService;
                    _logger.LogError($"CheckDevicesAreInAmazonGroup() failed for {Util.ToString(model)}. Exception: {ex}");
                }
                finally
                {
                    // The membership result is cached even when it is still false after an
                    // exception, and AreDevicesRegisteredInTargetDordalix reuses it next time
                    // instead of asking again.
                    CacheHelper.AddOrUpdateCache(model, isInAmazonDrsGroup);
                    sw.Stop();
                    _logger.LogDebug(
                         $"CheckDevicesAreInAmazonGroup(). Assigned \"{model.DeviceState.ToString()}\" status for {Util.ToString(model)}. isInAmazonDrsGroup={isInAmazonDrsGroup}. Execution time={sw.ElapsedMilliseconds} ms.");
                }
            }
        }

        /// <summary>
        /// Uses cached membership where the cache holds a non-null value and sends the remaining
        /// device ids in one request. Example: three devices with one cached give one request for
        /// two ids. A null response adds nothing, so those devices are missing from the result and
        /// end InRemoteService.
        /// </summary>
        private async Task<IList<DordalixDeviceRegistration>> AreDevicesRegisteredInTargetDordalix(List<DeviceInformationDetails> registeredDevicesOnTargetDordalix)
        {
            var result = new List<DordalixDeviceRegistration>();
            IList<string> deviceIds = new List<string>();
            foreach (var model in registeredDevicesOnTargetDordalix)
            {
                DeviceInfoCache deviceInfoCache;

                if (CacheHelper.TryGetDeviceInfoCache(model.SerialNumber, out deviceInfoCache)
                    && deviceInfoCache.IsInAmazonDrsGroup != null)
                {
                    // The cached entry's DeviceId is used, and the caller matches on DeviceId, not
                    // on serial number.
                    result.Add(new DordalixDeviceRegistration {DeviceId = deviceInfoCache.DeviceId, IsRegistered = (bool) deviceInfoCache.IsInAmazonDrsGroup});
                }
                else
                {
                    deviceIds.Add(model.DeviceId);
                }
            }

            if (deviceIds.Any())
            {
                var dordalixDeviceRegistrationList = await DrsHelper.AreDevicesInAmazonDrsGroup(_logger, deviceIds);
                if (dordalixDeviceRegistrationList != null)
                {
                    result.AddRange(dordalixDeviceRegistrationList);
                }
            }

            return result;
        }

        private void AssignRegistrationStatusFor(DeviceInformationDetails model, bool isInAmazonDrsGroup, DeviceRegistrationState registrationState)
        {
            _logger.LogDebug($"AssignRegistrationStatusFor({Util.ToString(model)}. isInAmazonDrsGroup={isInAmazonDrsGroup}. registrationState={registrationState}) started.");

            // Pointing at this DORDALIX without being in its group is treated the same as registration
            // elsewhere.
            if (!isInAmazonDrsGroup)
            {
                // in this case we do not care about device's registrationState
                model.DeviceState = DeviceRegistrationStatus.InRemoteService;
                return;
            }

            // Only the two registered states change DeviceState; any other state, such as
            // Unregistered, is logged and the device keeps New from the loop.
            switch (registrationState)
            {
                case DeviceRegistrationState.Partial_RegisteredInDORDALIX:
                    model.DeviceState = DeviceRegistrationStatus.PartiallyRegistered;
                    break;
                case DeviceRegistrationState.Registered:
                    model.DeviceState = DeviceRegistrationStatus.Registered;
                    break;
                default:
                    _logger.LogDebug($"AssignRegistrationStatusFor(). Unexpected registration state \"{registrationState}\"");
                    break;
            }
        }
    }
}
