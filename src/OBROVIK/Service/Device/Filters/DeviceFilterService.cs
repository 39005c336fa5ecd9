/*
 * Decides whether stored devices may take part in operations, and which device functions they
 * support. Each entry point loads filter info for the devices through the data access layer and
 * runs one of the two BaseFilter overloads for the common rejections. It then asks a device
 * controller, chosen by the resolved model name, for the device generation or for individual
 * properties to decide on a specific feature. The single-device validators return null when the
 * device passes and an OperationExecutionResult describing the failure otherwise. The
 * functionality queries fill DeviceSupportedFunctionality objects and share a per-model cache,
 * keyed by lowercased model name, so that devices of the same model can reuse results already
 * computed in the same call.
 */
namespace OBROVIK.Service.Device.Filters
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Worker.Base.Models;
    using Microsoft.Extensions.Logging;
    using OBROVIK.AccessDevice.CertificateController.ModelHandling;
    using ModelHandler = OBROVIK.AccessDevice.CertificateController.ModelHandling.ModelHandler;
    using OBROVIK.Service.Device.Filters.Abstract;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
    using System.Threading.Tasks;
    using OBROVIK.Utility.DomainModel.Device.Filtter;
    using OBROVIK.AccessDevice.DeviceController.Extensions;
    using OBROVIK.AccessDevice.UserController;
    using OBROVIK.AccessDevice.NetworkGroupsController;

    public class DeviceFilterService : IDeviceFilterService
    {
        /// <summary>
        /// The Lazy wrappers are obtained from the IoC container when the service is constructed;
        /// each use of these properties reads their Value, so the logger and data access are
        /// resolved on first use rather than in the constructor.
        /// </summary>
        private ILogger<DeviceFilterService> log => lazyLogger.Value;
        protected IDeviceDataAccess deviceDataAccess => lazyDeviceDataAccess.Value;

        private readonly Lazy<ILogger<DeviceFilterService>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceFilterService>>();
        private readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();


        public DeviceFilterService()
        {
        }

        #region IDeviceFilterService:

        /// <summary>
        /// Returns null when every check passes, otherwise the first error message found.
        /// allowNotJalrovik and allowUSBDevices only matter when isOperation is true, because
        /// BaseFilter skips those checks for non-operations. The ids go to the data access call
        /// before BaseFilter checks them for null, empty or duplicate values.
        /// </summary>
        public string FilterDevices(IEnumerable<string> deviceIds, bool isOperation = false, bool allowNotJalrovik = false, bool allowUSBDevices = false)
        {
            var devices = deviceDataAccess.GetDeviceFilterInfo(deviceIds);
            return BaseFilter(deviceIds, devices, isOperation, allowNotJalrovik, allowUSBDevices);
        }

        /// <summary>
        /// A null result means the device passed both BaseFilter and the optional-function check.
        /// The optional-function check reads the OPFUNCSTATE property and needs an error-free,
        /// non-empty vector. On failure, the message is put into AdditionalParams under the
        /// sub-operation's name, so callers can tell which step rejected the device, and retries
        /// are suppressed.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForOF(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo device = deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult executionResult = BaseFilter(deviceId, device, subOperationType);
            if (executionResult == null)
            {
                var controller = DeviceController.GetController(device.GetResultModelName());
                if (!IsOptionalFunctionalSupported(controller))
                {
                    var errorMessage = $"Optional function is not supported by device = <{device.DeviceId}>";
                    log.LogWarning($"ValidateDevicesForOF(). {errorMessage}");
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.JSONResultDeviceError,
                        OperationOutputResult = new OperationDetailedJSONResult
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                {subOperationType.ToString(), errorMessage}
                            }
                        },

                        IgnoreRetrySettings = true
                    };
                }
            }

            return executionResult;
        }

        /// <summary>
        /// Firmware upgrade is refused only for the Pegasus generation. Unlike the other
        /// validators, the error sets ContinueTargetExecutionChain, so a rejected device does not
        /// stop the remaining chain.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForFU(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo device = deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult executionResult = BaseFilter(deviceId, device, subOperationType);
            if (executionResult == null)
            {
                string modelName = device.GetResultModelName();
                var generation = DeviceController.GetController(modelName).GetDeviceGeneration(modelName, log);
                if (!IsFirmwareUpgradeSupported(generation))
                {
                    var errorMessage = $"FU is not supported by device = <{device.DeviceId}>";
                    log.LogWarning($"FilterDevicesForFU(). {errorMessage}");
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.JSONResultDeviceError,
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true
                    };
                }
            }

            return executionResult;
        }

        /// <summary>
        /// Device settings are allowed when the generation passes the bitmask test in
        /// IsDeviceSettingsSupported. The generation comes from the controller for the resolved
        /// model name.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForDS(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo device = deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult executionResult = BaseFilter(deviceId, device, subOperationType);

            if (executionResult == null)
            {
                string modelName = device.GetResultModelName();
                var generation = DeviceController.GetController(modelName).GetDeviceGeneration(modelName, log);
                if (!IsDeviceSettingsSupported(generation))
                {
                    log.LogWarning("ValidateDevicesForDS id=<{0}>, Device isn't support device settings", deviceId);
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Error,
                        StatusInfo = OperationStatusInfo.JSONResultDeviceError,
                        IgnoreRetrySettings = true
                    };
                }
            }

            return executionResult;
        }

        /// <summary>
        /// The restart check needs the caller's adaptor params because IsRestartDeviceSupported
        /// updates a copy of them with the admin request version read from the device before
        /// checking the version.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForRestart(string deviceId, DeviceAdaptorParams deviceAdaptorParams, SubOperationType subOperationType)
        {
            DeviceFilterInfo device = deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult executionResult = BaseFilter(deviceId, device, subOperationType);

            if (executionResult == null)
            {
                string modelName = device.GetResultModelName();
                var controller = DeviceController.GetController(modelName);
                var generation = controller.GetDeviceGeneration(modelName, log);
                if (!IsRestartDeviceSupported(controller, deviceAdaptorParams, generation))
                {
                    log.LogWarning("ValidateDevicesForDS id=<{0}>, Device isn't support device settings", deviceId);
                    return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.JSONResultDeviceError, "Extraction properties from device was failed. Device isn't support device settings");
                }
            }

            return executionResult;
        }

        /// <summary>
        /// Certificate support is decided from the model name alone, through the certificate model
        /// handler, without querying the device.
        /// </summary>
        public OperationExecutionResult ValidateDevicesForCertificates(string deviceId, SubOperationType subOperationType)
        {
            DeviceFilterInfo device = deviceDataAccess.GetDeviceFilterInfo(deviceId);
            OperationExecutionResult executionResult = BaseFilter(deviceId, device, subOperationType);

            if (executionResult == null)
            {
                string modelName = device.GetResultModelName();
                if (!IsCertificateSupported(modelName))
                {
                    log.LogWarning("ValidateDevicesForCertificates id=<{0}>, Device isn't support certificates", deviceId);
                    return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.JSONResultDeviceError, "Device doesn't support certificates");
                }
            }

            return executionResult;
        }

        /// <summary>
        /// Each device gets its own fresh result, so its flags start false and reflect only that
        /// device. The devices are processed in parallel and collected in a ConcurrentBag, so the
        /// returned list is not guaranteed to follow the order of deviceIds. modelFunctionalities
        /// is shared across threads, which is why it is a ConcurrentDictionary.
        /// </summary>
        public List<DeviceSupportedFunctionality> GetDeviceSupportedFunctionality(IEnumerable<string> deviceIds)
        {
            var filterInfos = deviceDataAccess.GetFullDeviceFilterInfo(deviceIds);

            ConcurrentDictionary<string, DeviceSupportedFunctionality> modelFunctionalities = new ConcurrentDictionary<string, DeviceSupportedFunctionality>();
            ConcurrentBag<DeviceSupportedFunctionality> totalResult = new ConcurrentBag<DeviceSupportedFunctionality>();

            Parallel.ForEach(filterInfos, (device) =>
            {
                var result = new DeviceSupportedFunctionality();

                GetSupportedFunctionalityFor(device, result, modelFunctionalities);

                totalResult.Add(result);
            });

            return totalResult.ToList();
        }

        /// <summary>
        /// One result object accumulates flags from all devices: a flag ends true if any device
        /// supports it. The lock serializes every call into GetSupportedFunctionalityFor because
        /// they all write the same object.
        /// </summary>
        public DeviceSupportedFunctionality GetFunctionalitySupportedByAtLeastOneDevice(IEnumerable<string> deviceIds)
        {
            var filterInfos = deviceDataAccess.GetFullDeviceFilterInfo(deviceIds);

            var modelFunctionalities = new ConcurrentDictionary<string, DeviceSupportedFunctionality>();
            var result = new DeviceSupportedFunctionality();

            Parallel.ForEach(filterInfos, (device) =>
            {
                lock (result)
                {
                    GetSupportedFunctionalityFor(device, result, modelFunctionalities);
                }
            });

            // GetSupportedFunctionalityFor overwrites DeviceId with each device it processes, so
            // after the loop it would hold an arbitrary device's id; it is cleared because the
            // result describes the whole set.
            result.DeviceId = null;

            return result;
        }

        /// <summary>
        /// Offline devices are reported as supported without querying the model, and non-Jalrovik
        /// devices as unsupported.
        /// </summary>
        public Dictionary<string, bool> GetSupportedDeviceSettings(IEnumerable<string> deviceIds, IDeviceController deviceController = null)
        {
            List<DeviceFilterInfo> filterInfos = deviceDataAccess.GetDeviceFilterInfo(deviceIds);

            Dictionary<string, bool> result = new Dictionary<string, bool>();
            foreach (DeviceFilterInfo filterInfo in filterInfos)
            {
                // Offline status is checked first, so an offline device is reported as supported
                // even if it is not Jalrovik.
                if (filterInfo.Status == DeviceStatus.Offline)
                {
                    log.LogWarning("GetSupportedDeviceSettings deviceId={0} device is offline", filterInfo.DeviceId);
                    result.Add(filterInfo.DeviceId, true);
                }
                else if (!filterInfo.IsJalrovik())
                {
                    log.LogWarning("GetSupportedDeviceSettings deviceId={0} device is not Jalrovik", filterInfo.DeviceId);
                    result.Add(filterInfo.DeviceId, false);
                }
                else
                {
                    string modelName = filterInfo.GetResultModelName();
                    if (deviceController == null)
                        deviceController = DeviceController.GetController(modelName);
                    DeviceGeneration generation = deviceController.GetDeviceGeneration(modelName, log);
                    bool isSupported = IsDeviceSettingsSupported(generation);
                    result.Add(filterInfo.DeviceId, isSupported);
                }
            }
            return result;
        }

        /// <summary>
        /// A panel note is supported when reading PANELNOTEVALUES yields a RequestResult with no
        /// error code and at least one vector value. Any other return type, an error, or an empty
        /// or null vector counts as unsupported.
        /// </summary>
        public bool IsPanelNoteSupported(IDeviceController deviceController)
        {
            var result = deviceController.GetProperty(SettingProps.PANELNOTEVALUES) as RequestResult;
            return result != null && result.getError() == (int)RequestResult.CUSTOM_ERROR.NONE &&
                result.VectorValue != null && result.VectorValue.Count > 0;
        }

        /// <summary>
        /// Looks up the single device, takes a controller for its model, and probes the password
        /// policy and account lockout state properties. Each one is supported when it returns an
        /// error-free, non-empty vector.
        /// </summary>
        public SupportedUserAuthenticationSettings GetSupportedAuthenticationSettings(string deviceId)
        {
            SupportedUserAuthenticationSettings deviceSupportedSettings = new SupportedUserAuthenticationSettings();

            DeviceFilterInfo deviceInfo = deviceDataAccess.GetDeviceFilterInfo(new[] { deviceId }).FirstOrDefault();
            IDeviceController controller = DeviceController.GetController(deviceInfo.GetResultModelName());

            deviceSupportedSettings.IsPasswordPolicySupported = IsPropertySupported(
                controller, SettingProps.USERPASSWORDPOLICYSTATE);
            deviceSupportedSettings.IsAccountLockoutSupported = IsPropertySupported(
                controller, SettingProps.USERACCOUNTLOCKOUTSTATE);

            return deviceSupportedSettings;
        }

        #endregion

        #region Private:

        /// <summary>
        /// This public overload derives the generation from the model name held in the adaptor
        /// params and then defers to the private three-argument check.
        /// </summary>
        public bool IsRestartDeviceSupported(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams)
        {
            string modelName = deviceAdaptorParams.GetModelName();
            DeviceGeneration generation = deviceController.GetDeviceGeneration(modelName, log);

            return IsRestartDeviceSupported(deviceController, deviceAdaptorParams, generation);
        }

        /// <summary>
        /// The DOCUMENTBOXDEVICE property is checked first. Stored capabilities are loaded only
        /// when that property contains the case-sensitive substring "Yes", so unsupported devices
        /// cost no capability read.
        /// </summary>
        public bool IsDocumentBoxSupported(string deviceId, IDeviceController deviceController)
        {
            string value = deviceController.GetStringProperty(SettingProps.DOCUMENTBOXDEVICE);
            bool isDocumentBoxSupported = !string.IsNullOrEmpty(value) && value.Contains("Yes");
            if (!isDocumentBoxSupported)
                return false;

            DeviceCapability deviceCapabilities = deviceDataAccess.GetDeviceCapabilities(deviceId);

            return IsDocumentBoxSupported(deviceCapabilities, isDocumentBoxSupported);
        }

        /// <summary>
        /// A document box needs the incoming flag plus at least one storage or fax capability. Each
        /// nullable capability counts as false when it has no value. For example, a null
        /// IsSupportHddSsd, a false IsOptionalHddInstalled and a true IsSupportFax give true when
        /// isDocumentBoxSupported is true.
        /// </summary>
        public bool IsDocumentBoxSupported(DeviceCapability deviceCapabilities, bool isDocumentBoxSupported)
        {
            bool isSupportHddSsd = deviceCapabilities.IsSupportHddSsd.HasValue && deviceCapabilities.IsSupportHddSsd.Value;
            bool isOptionalHddInstalled = deviceCapabilities.IsOptionalHddInstalled.HasValue && deviceCapabilities.IsOptionalHddInstalled.Value;
            bool isSupportFax = deviceCapabilities.IsSupportFax.HasValue && deviceCapabilities.IsSupportFax.Value;

            return isDocumentBoxSupported && (isSupportHddSsd || isOptionalHddInstalled || isSupportFax);
        }

        private bool IsDeviceSettingsSupported(DeviceGeneration generation)
        {
            const int supportedGenerations = 511;
            // The generation is treated as a flag value and passes when it shares any bit with the
            // mask 511, the low nine bits. For example, an integer value of 512 gives 512 & 511 =
            // 0 and is unsupported, while 3 gives 3 and is supported.
            if (((int)generation & supportedGenerations) == 0)
                return false;

            return true;
        }

        private bool IsRestartDeviceSupported(
            IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams, DeviceGeneration devGen)
        {
            // Restart first requires BRAVALIA to be on. Without it, no further property reads are
            // made.
            if (!IsBRAVALIASupported(deviceController))
                return false;

            // The adaptor params are wrapped in a new AdaptorParams so the request version can be
            // set before the version check without going through the caller's DeviceAdaptorParams.
            AdaptorParams adaptorParams = new AdaptorParams(deviceAdaptorParams);

            var result = deviceController.GetProperty(AdminProps.KXWSDEVICEID) as RequestResult;
            if (result.VectorValue != null && result.VectorValue.Count > 0)
            {
                // The first vector element of KXWSDEVICEID is used as the admin service class
                // request version. CheckSystemVersion then compares against that version.
                adaptorParams.AdaptorSoapParams.SetRequestVersion(SoapParams.FeatureList.SERVICECLASS_ADMIN,
                    (string) result.VectorValue[0]);
            }

            bool operationSupported = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.SERVICECLASS_ADMIN);
            // The Fox and Neo generations are accepted even when the version check fails, so those
            // generations support restart whenever BRAVALIA is on.
            if (operationSupported || devGen == DeviceGeneration.Fox || devGen == DeviceGeneration.Neo)
            {
                return true;
            }

            return operationSupported;
        }

        private bool IsBRAVALIASupported(IDeviceController deviceController)
        {
            var result = deviceController.GetProperty(CommonProps.KMWSDLSTATE) as RequestResult;

            // The comparison uppercases the reported state, so "on", "On" and "ON" all count as
            // enabled. A non-RequestResult return counts as disabled.
            return result is not null && result.StringValue.ToUpper() == "ON";
        }

        private bool IsFirmwareUpgradeSupported(DeviceGeneration generation)
        {
            // Only Pegasus is excluded. Every other generation value, including ones added later
            // to the enum, is treated as supporting firmware upgrade.
            if (generation == DeviceGeneration.Pegasus)
                return false;

            return true;
        }

        private bool IsHyPasSupported(IDeviceController deviceController)
        {
            int status = 0;
            // GetIntegerFromVector reads index 0 of HYPASDEVICESTATUS. HyPas counts as supported
            // only when that read succeeds and the value is positive, so a status of 0 or a failed
            // read gives false.
            return deviceController.GetIntegerFromVector(SettingProps.HYPASDEVICESTATUS, 0, out status) && status > 0;
        }

        private bool IsOptionalFunctionalSupported(IDeviceController deviceController)
        {
            RequestResult result = deviceController.GetProperty(SettingProps.OPFUNCSTATE) as RequestResult;
            // The same acceptance rule as the other vector-based probes: an error-free
            // RequestResult with a non-null, non-empty vector. Here the error is tested through
            // isError() rather than comparing getError() to NONE.
            return result is not null && result.isError() == false && result.VectorValue != null  && result.VectorValue.Count > 0;
        }

        private bool IsAddressBookSupported(IDeviceController deviceController)
        {
            string value = deviceController.GetStringProperty(SettingProps.ADDRESSBOOK);
            // Address book support uses a case-sensitive substring test, so any value containing
            // "Yes" passes, and "yes" does not.
            bool isAddressBookSupported = !string.IsNullOrEmpty(value) && value.Contains("Yes");

            if (isAddressBookSupported)
                return true;

            return false;
        }

        private bool IsCertificateSupported(string modelName)
        {
            // A model unknown to the certificate model handler yields null and is treated as
            // unsupported, the same as a known model without BRAVALIA support.
            CertificateManagementModel model = ModelHandler.getInstance().getModel(modelName);
            if (model == null || !model.SupportsBRAVALIA)
                return false;

            return true;
        }

        /// <summary>
        /// Same as the public deviceId overload, but it takes capabilities the caller has already
        /// loaded, so no data access call is made. It is used from GetSupportedFunctionalityFor
        /// with FullDeviceFilterInfo.CapabilityParams.
        /// </summary>
        private bool IsDocumentBoxSupported(DeviceCapability deviceCapabilities, IDeviceController deviceController)
        {
            string value = deviceController.GetStringProperty(SettingProps.DOCUMENTBOXDEVICE);
            bool isDocumentBoxSupported = !string.IsNullOrEmpty(value) && value.Contains("Yes");
            if (!isDocumentBoxSupported)
                return false;

            return IsDocumentBoxSupported(deviceCapabilities, isDocumentBoxSupported);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure's message is returned, and null means
        /// the set passed. For example, ["", ""] is reported as duplicates rather than empty ids,
        /// because the duplicate check comes first.
        /// </summary>
        private string BaseFilter(IEnumerable<string> deviceIds, List<DeviceFilterInfo> devices, bool isOperation, bool allowNotJalrovik, bool allowUSBDevices)
        {
            if (deviceIds == null || !deviceIds.Any())
            {
                string errorMessage = "Device ids are not specified";
                log.LogError($"BaseFilter  {errorMessage}");
                return errorMessage;
            }

            // Distinct uses the default string comparison, so ids differing only in letter case
            // are not treated as duplicates.
            if (deviceIds.Count() != deviceIds.Distinct().Count())
            {
                var errorMessage = $"There are duplicate device ids = <{string.Join(", ", deviceIds)}>";
                log.LogError($"BaseFilter {errorMessage}");
                return errorMessage;
            }

            if (deviceIds.Any(string.IsNullOrWhiteSpace))
            {
                var errorMessage = $"Some device ids are empty = <{string.Join(", ", deviceIds)}>";
                log.LogError($"BaseFilter(). {errorMessage}");
                return errorMessage;
            }

            // Because the ids are known to be distinct at this point, a count mismatch means the
            // data access returned no row for at least one id. The message lists every requested
            // id rather than only the missing ones.
            if (devices.Count() != deviceIds.Count())
            {
                var errorMessage = $"Some devices are not found = <{string.Join(", ", deviceIds)}>";
                log.LogWarning($"BaseFilter(). {errorMessage}");
                return errorMessage;
            }

            // Deleted, locally attached and non-Jalrovik checks apply only to operations. The
            // Jalrovik check fails only when no device is Jalrovik, so a mix of Jalrovik and
            // non-Jalrovik devices passes.
            if (isOperation)
            {
                if (devices.Any(o => o.IsDeleted))
                {
                    var errorMessage = $"Device is deleted = <{string.Join(" ,", deviceIds)}>";
                    log.LogWarning($"BaseFilter(). {errorMessage}");
                    return errorMessage;
                }

                // allowUSBDevices skips only this check; deleted devices are still rejected before
                // it.
                if (!allowUSBDevices && devices.Any(o => o.IsConnectedViaLocalDeviceAgent))
                {
                    var errorMessage = $"One of devices is IsConnectedViaLocalDeviceAgent = <{string.Join(" ,", deviceIds)}>";
                    log.LogWarning($"BaseFilter(). {errorMessage}");
                    return errorMessage;
                }

                if (!allowNotJalrovik && devices.All(o => !o.IsJalrovik()))
                {
                    var errorMessage = $"All devices are not Jalrovik = <{string.Join(" ,", deviceIds)}>";
                    log.LogWarning($"BaseFilter(). {errorMessage}");
                    return errorMessage;
                }
            }

            return null;
        }

        /// <summary>
        /// The single-device counterpart of the list filter, returning null when the device passes.
        /// Unlike the list version, the deleted and local-agent checks always run here. Each
        /// failure carries its own status info: BadInputParams for a missing id or device,
        /// JSONResultDeleted or LocalDeviceAgent otherwise. There is no Jalrovik check in this
        /// overload.
        /// </summary>
        private OperationExecutionResult BaseFilter(string deviceId, DeviceFilterInfo device, SubOperationType subOperationType)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.BadInputParams, "deviceId is null or empty");
            }

            if (device is null)
            {
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.BadInputParams, $"Device with id = {deviceId} not found");
            }

            if (device.IsDeleted)
            {
                log.LogWarning("ExecuteRequestedOperation deviceId=<{0}>, is deleted", deviceId);
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.JSONResultDeleted, "Set device settings was failed. Device is deleted");
            }

            if (device.IsConnectedViaLocalDeviceAgent)
            {
                log.LogWarning("BaseFilter deviceId=<{0}>, IsConnectedViaLocalDeviceAgent", deviceId);
                return TaskResultHelper.GetErrorResult(subOperationType, OperationStatusInfo.LocalDeviceAgent, $"DeviceId=<{deviceId}> Is connected via local device agent");
            }

            return null;
        }

        private bool IsSimpleLoginKeySupported(IDeviceController deviceController)
        {
            RequestResult result = deviceController.GetProperty(SettingProps.SIMPLELOGINKEYSTATE) as RequestResult;
            // Simple login key support uses the same rule as IsPanelNoteSupported: no error code
            // from getError() and at least one vector value.
            return result is not null && result.getError() == (int)RequestResult.CUSTOM_ERROR.NONE && result.VectorValue != null && result.VectorValue.Count > 0;
        }

        private bool IsPropertySupported(IDeviceController controller, Int32 propertyId)
        {
            // The pattern match rejects both null and non-RequestResult returns before the error
            // and vector checks run.
            if (controller.GetProperty(propertyId) is RequestResult result && result.isError() == false && result.VectorValue != null && result.VectorValue.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills result for one device and ORs into any flags it already holds, which is what lets
        /// the aggregate method accumulate across devices. Model-level flags are computed once per
        /// cache key and reused. The restart and document box flags depend on each device's adaptor
        /// params and stored capabilities, so they are evaluated for every device.
        /// </summary>
        private void GetSupportedFunctionalityFor(FullDeviceFilterInfo device, DeviceSupportedFunctionality result, IDictionary<string, DeviceSupportedFunctionality> modelsFunctionalities)
        {
            // DeviceId is set before any early return, so locally attached and non-Jalrovik
            // devices still come back identified.
            result.DeviceId = device.FilterInfo.DeviceId;

            if (device.FilterInfo.IsConnectedViaLocalDeviceAgent)
            {
                log.LogWarning("GetDeviceSupportedFitures deviceId={0} device IsConnectedViaLocalDeviceAgent", device.FilterInfo.DeviceId);
                return;
            }

            // A locally attached device returns above with only DeviceId set. Any other device
            // gets TCP send and home page support, even when it is not Jalrovik.
            result.IsTcpSendDataSupported = true;
            result.IsDeviceHomePageSupported = true;

            if (!device.FilterInfo.IsJalrovik())
            {
                log.LogWarning("GetDeviceSupportedFitures deviceId={0} device is not Jalrovik", device.FilterInfo.DeviceId);
                return;
            }

            string modelName = device.FilterInfo.GetResultModelName();

            // Both Lazy values are local to this call and created with isThreadSafe false. The
            // controller lookup and generation query only happen if a check actually reads them; a
            // cache hit can skip all model-level queries.
            var deviceController = new Lazy<IDeviceController>(() => DeviceController.GetController(modelName), false);

            // A null model name maps to the empty key, and lowercasing makes model names that
            // differ only in case share one cache entry.
            string key = modelName?.ToLower() ?? "";
            var generation = new Lazy<DeviceGeneration>(() => deviceController.Value.GetDeviceGeneration(modelName, log), false);
            // TryGetValue and the later indexer write are separate steps. In the parallel
            // per-device method, two devices of the same model can both miss and compute; the
            // value stored last is the one that stays.
            if (!modelsFunctionalities.TryGetValue(key, out DeviceSupportedFunctionality functionality))
            {
                functionality = new DeviceSupportedFunctionality();

                // Each flag is OR-ed with the current result first, and the short-circuit skips
                // the device query when result already holds true. This happens in the aggregate
                // method once an earlier device has set that flag.
                functionality.IsHyPasSupported = result.IsHyPasSupported || IsHyPasSupported(deviceController.Value);
                functionality.IsAddressBookSupported = result.IsAddressBookSupported ||
                                                               IsAddressBookSupported(deviceController.Value);
                functionality.IsCertificatesSupported = result.IsCertificatesSupported ||
                                                               IsCertificateSupported(modelName);
                functionality.IsOptionalFunctionsSupported = result.IsOptionalFunctionsSupported ||
                                                                    IsOptionalFunctionalSupported(deviceController.Value);
                functionality.IsFirmwareUpgradeSupported = result.IsFirmwareUpgradeSupported ||
                                                                  IsFirmwareUpgradeSupported(generation.Value);
                functionality.IsDeviceSettingsSupported = result.IsDeviceSettingsSupported ||
                                                                 IsDeviceSettingsSupported(generation.Value);
                // Panel note support also requires a generation that passes the device settings
                // mask; otherwise PANELNOTEVALUES is never read.
                functionality.IsPanelNoteSupported = result.IsPanelNoteSupported ||
                                                            (IsDeviceSettingsSupported(generation.Value) && IsPanelNoteSupported(deviceController.Value));
                functionality.IsSimpleLoginKeySupported = result.IsSimpleLoginKeySupported ||
                                                                 IsSimpleLoginKeySupported(deviceController.Value);
                functionality.IsUserListSupported = result.IsUserListSupported ||
                                       UserController.CheckSupportedModel(modelName);
                functionality.IsNetworkGroupSupported = result.IsNetworkGroupSupported ||
                                       SnmpPACController.CheckSupportedModel(modelName);
                functionality.AreAuthenticationSettingsSupported = result.AreAuthenticationSettingsSupported ||
                                       SnmpAuthenticationSettingsController.CheckSupportedModel(modelName);

                modelsFunctionalities[key] = functionality;
            }

            // The cached model flags are merged with OR, so merging never turns a flag that is
            // already true back to false.
            result.IsHyPasSupported |= functionality.IsHyPasSupported;
            result.IsAddressBookSupported |= functionality.IsAddressBookSupported;
            result.IsCertificatesSupported |= functionality.IsCertificatesSupported;
            result.IsOptionalFunctionsSupported |= functionality.IsOptionalFunctionsSupported;
            result.IsFirmwareUpgradeSupported |= functionality.IsFirmwareUpgradeSupported;
            result.IsDeviceSettingsSupported |= functionality.IsDeviceSettingsSupported;
            result.IsPanelNoteSupported |= functionality.IsPanelNoteSupported;
            result.IsSimpleLoginKeySupported |= functionality.IsSimpleLoginKeySupported;
            result.IsUserListSupported |= functionality.IsUserListSupported;
            result.IsNetworkGroupSupported |= functionality.IsNetworkGroupSupported;
            result.AreAuthenticationSettingsSupported |= functionality.AreAuthenticationSettingsSupported;

            // Direct registration is set for every device that got past the local-agent and
            // Jalrovik checks, with no device query.
            result.IsDirectRegistrationSupported = true;
            // These two checks are not cached per model, because restart depends on the device's
            // adaptor params and the document box depends on its stored capabilities. If result
            // already holds true, the short-circuit skips the device query.
            result.IsRestartDeviceSupported = result.IsRestartDeviceSupported ||
                                              IsRestartDeviceSupported(deviceController.Value, device.AdaptorParams, generation.Value);
            result.IsDocumentBoxSupported = result.IsDocumentBoxSupported ||
                                            IsDocumentBoxSupported(device.CapabilityParams, deviceController.Value);
        }

        #endregion
    }
}
