/*
 * Validates uploaded firmware packages against target devices, stores accepted packages, builds
 * scheduled upgrade tasks from stored packages, and cleans up once those tasks finish. Each
 * package read unpacks the zip into a temporary directory, reads firmware metadata through the
 * firmware controller, and deletes the directory again. Device checks look up the device service
 * endpoint in the registry and then compare each device's firmware with the package. Task creation
 * retrieves the stored file by package ID and reads it again, then serializes a
 * FirmwareUpgradeInfo into a single UpgradeFirmware operation. When a task finishes, the service
 * schedules a property refresh for each upgraded device, stops the file server and removes the
 * extracted package directories.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.DeviceList.Exceptions;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Ioc;
using IAccessDeviceFwUpgradeService = OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.IFirmwareUpgradeService;
using TaskManager = OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Service.FirmwareUpgrade.Services
{
    public class FirmwareUpgradeService : IFirmwareUpgradeService
    {
        private readonly IFirmwareUpgradeDataAccess _firmwareDataAccess;
        private readonly IDeviceDataAccess _deviceDataAccess;
        private readonly IViewDataAccess _viewDataAccess;
        private readonly ILocalFirmwareExtractor _localExtractor;
        private readonly IFileStorage _fileStorage;
        private readonly ILogger<FirmwareUpgradeService> _logger;
        private readonly IRegistryClient _registryClient;
        private readonly ITaskManagerClient _taskManagerClient;
        private readonly IFirmwareController _firmwareController;
        private readonly IAccessDeviceFwUpgradeService _accessDeviceFwUpgrade;

        public FirmwareUpgradeService(IFirmwareUpgradeDataAccess firmwareDataAccess, IDeviceDataAccess deviceDataAccess, 
            IViewDataAccess viewDataAccess, ILocalFirmwareExtractor localExtractor, IFileStorage fileStorage, 
            ILogger<FirmwareUpgradeService> logger, IRegistryClient registryClient, ITaskManagerClient taskManagerClient, IFirmwareController firmwareController,
            IAccessDeviceFwUpgradeService accessDeviceFwUpgrade)
        {
            _firmwareDataAccess = firmwareDataAccess;
            _deviceDataAccess = deviceDataAccess;
            _viewDataAccess = viewDataAccess;
            _localExtractor = localExtractor;
            _fileStorage = fileStorage;
            _logger = logger;
            _registryClient = registryClient;
            _taskManagerClient = taskManagerClient;
            _firmwareController = firmwareController;
            _accessDeviceFwUpgrade = accessDeviceFwUpgrade;
        }

        public async Task<PackageValidationResult> UploadPackageForView(IFormFile package, int viewId)
        {
            // The feature set used for the view lookup is resolved from the IoC container on every
            // call, not injected.
            var view = _viewDataAccess.GetView(viewId, IoC.Instance().Get<IOptions<AppSettings>>().Value.FeatureSet);
            if (view == null)
            {
                throw new ViewNotFoundException(viewId);
            }

            // An unknown or empty view is rejected before the package stream is opened, so no file
            // is stored for it. View uploads pass no device IDs on, so no conflict check is made
            // for them.
            var deviceIds = _deviceDataAccess.GetDeviceIdsForView(view);
            if (!deviceIds.Any())
            {
                throw new EmptyViewException(viewId);
            }

            return await UploadPackage(package);
        }

        public async Task<PackageValidationResult> UploadPackageForDevices(IFormFile package, IReadOnlyCollection<string> deviceIds)
        {
            // An empty collection is rejected with the same ArgumentNullException as a null one.
            if (deviceIds == null || deviceIds.Count == 0)
            {
                throw new ArgumentNullException(nameof(deviceIds));
            }

            return await UploadPackage(package, deviceIds);
        }

        /// <summary>
        /// deviceIds is null for view uploads, and conflict checking is then skipped.
        /// </summary>
        private async Task<PackageValidationResult> UploadPackage(IFormFile package, IReadOnlyCollection<string> deviceIds = null)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            _logger.LogInformation($"Uploading firmware package: {package.FileName}");

            Firmware firmware;
            // The form file is opened twice, here for extraction and again for storage, so each
            // reader starts at the beginning of the data.
            using (var firmwareZip = package.OpenReadStream())
            {
                try
                {
                    firmware = TemporaryExtractPackageZipAndGetInfo(firmwareZip);
                }
                catch (InvalidDataException exception)
                {
                    // Only a corrupt archive, surfacing as InvalidDataException, is turned into an
                    // empty result; any other exception propagates to the caller.
                    _logger.LogError($"Exception while extracting firmare package {package.FileName}", exception);
                    return new PackageValidationResult();
                }
            }

            if (firmware == null || !firmware.IsValid)
            {
                _logger.LogInformation($"Firmware package is not valid: {package.FileName}");
                return new PackageValidationResult();
            }

            // With null deviceIds the lifted comparison null > 0 is false, so ConflictDevices
            // stays null instead of an empty list.
            var conflictDevices = deviceIds?.Count > 0 
                ? await ValidateDevicesFirmware(deviceIds, firmware) 
                : null;

            // For example, version "V1:V2" with category "System:Engine" yields two entries,
            // giving systemversion "V1" and engineversion "V2".
            var versionWithCategory = GetFirmwareDetails(firmware.Version, firmware.Category);
            var systemversion = versionWithCategory.FirstOrDefault(fw => fw.Category == "System")?.Version;
            var engineversion = versionWithCategory.FirstOrDefault(fw => fw.Category == "Engine")?.Version;
            var releaseType= GetReleaseType(systemversion, engineversion);

            StoreFileResult storeResult;
            // The package is stored only after it has been read and found valid, so rejected
            // packages never reach file storage.
            using (var firmwareStream = package.OpenReadStream())
            {
                storeResult  = await _fileStorage.StoreFile(new FileDescriptor { FileStream = firmwareStream, FileType = FileType.FirmwarePackage, FriendlyFileName = package.FileName });
            }

            return new PackageValidationResult
            {
                ConflictDevices = conflictDevices,
                IsPackageValid = true,
                PackageId = storeResult.UniqueFileIdentifier,
                FirmwareDetails = versionWithCategory,
                PackageReleaseType = releaseType
            };
        }


        public async Task<int> CreateFirmwareUpgradeTaskAsync(IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTask = await CreateFirmwareUpgradeTaskParameters(deviceIds, taskModel, createdBy);
            // The value returned is whatever the task manager returns for the new scheduled task.
            return await _taskManagerClient.ScheduleTask(scheduleTask);
        }

        public async Task<int> CreateFirmwareUpgradeTaskAsync(int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTask = await CreateFirmwareUpgradeTaskParameters(viewId, upgradeConflictedDevices, taskModel, createdBy);
            return await _taskManagerClient.ScheduleTask(scheduleTask);
        }

        public async Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTask = await CreateFirmwareUpgradeTaskParameters(deviceIds, taskModel, createdBy);
            // The parameters are rebuilt from the current package and devices before the task is
            // edited or resubmitted.
            return await EditOrResubmitScheduledTask(taskId, scheduleTask);
        }

        public async Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var scheduleTask = await CreateFirmwareUpgradeTaskParameters(viewId, upgradeConflictedDevices, taskModel, createdBy);
            return await EditOrResubmitScheduledTask(taskId, scheduleTask);
        }

        public async Task<int> EditOrResubmitScheduledTask(int taskId, ScheduleTaskRequest request)
        {
            var task = await _taskManagerClient.GetTaskDetails(taskId);
            // A task whose status counts as completed is resubmitted with the new request; any
            // other task has its parameters edited in place.
            return ((TaskManager.Enum.Status)task.TaskDetails.StatusId.Value).IsCompletedStatus()
                ? await _taskManagerClient.ResubmitTask(taskId, request) 
                : await _taskManagerClient.EditTaskParameters(taskId, request);
        }

        /// <summary>
        /// Reads a package stored earlier by its ID again, instead of a fresh upload, and returns
        /// the same kind of result as the upload path.
        /// </summary>
        public async Task<PackageValidationResult> ValidateUploadedPackage(UploadedPackageValidationModel uploadedPackageValidationModel)
        {
            var originalFile = await _fileStorage.RetrieveFile(uploadedPackageValidationModel.PackageId);
            if (originalFile == null)
            {
                throw new FileNotFoundException($"A firmware package is not found by \"{uploadedPackageValidationModel.PackageId}\" package ID");
            }

            Firmware firmware;
            try
            {
                firmware = TemporaryExtractPackageZipAndGetInfo(originalFile.FileStream);
            }
            catch (InvalidDataException exception)
            {
                _logger.LogError("Exception while extracting firmare package", exception);
                return new PackageValidationResult();
            }

            if (firmware == null || !firmware.IsValid)
            {
                return new PackageValidationResult();
            }

            // When a view ID is given, conflict checking is skipped; otherwise the model's device
            // IDs are checked against the package.
            var conflictedDevices = uploadedPackageValidationModel.ViewId > 0
                ? null
                : await ValidateDevicesFirmware(uploadedPackageValidationModel.DeviceIds, firmware);

            var versionWithCategory = GetFirmwareDetails(firmware.Version, firmware.Category);
            var systemversion = versionWithCategory.FirstOrDefault(fw => fw.Category == "System")?.Version;
            var engineversion = versionWithCategory.FirstOrDefault(fw => fw.Category == "Engine")?.Version;
            var releaseType = GetReleaseType(systemversion, engineversion);

            return new PackageValidationResult
            {
                ConflictDevices = conflictedDevices,
                IsPackageValid = true,
                PackageId = uploadedPackageValidationModel.PackageId,
                FirmwareDetails = versionWithCategory,
                PackageReleaseType = releaseType
            };
        }

        /// <summary>
        /// When a package ID is supplied, the upgrade info is rebuilt from the stored file with no
        /// device check; otherwise the info already in the configuration is serialized as it is.
        /// </summary>
        public async Task<IEnumerable<Operation>> GetFirmwareUpgradeOperationDefinition(FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo)
        {
            var packageId = firmwareUpgradeConfigurationInfo.PackageId;
            var upgradeConflictedDevices = firmwareUpgradeConfigurationInfo.UpgradeConflictedDevices;
            FirmwareUpgradeInfo firmwareUpgradeInfo;

            if (!string.IsNullOrEmpty(packageId))
            {
                firmwareUpgradeInfo = await GetFirmwareUpgradeInfo(packageId, upgradeConflictedDevices);
            }
            else
            {
                firmwareUpgradeInfo = firmwareUpgradeConfigurationInfo.FirmwareUpgradeInfo;
            }

            Operation operation = new Operation
            {
                Type = OperationType.UpgradeFirmware,
                Parameters = JsonHelpers.Serialize(firmwareUpgradeInfo)
            };

            return new List<Operation> { operation };
        }

        public void HandleTaskFinish(ApplicationEvent applicationEvent)
        {
            // The event arguments carry the ID of the finished task as JSON.
            var eventArgs = JsonHelpers.CreateFromJsonString<PersisTaskFinishedEventModel>(applicationEvent.EventArgs.Value);

            // The includeResult filter is passed so the task details carry operation results,
            // which ResultJson is read from below.
            var filterByResult = new Dictionary<string, string> { { "includeResult", "true" } };
            var taskDetails = _taskManagerClient.GetTaskDetails(eventArgs.TaskId, filterByResult).Result;
            // isRemoved makes sure at most one server is stopped per event: the server type from
            // the first operation that has agent info decides which one.
            bool isRemoved = false;

            foreach (var deviceOperation in taskDetails.DeviceOperations)
            {
                foreach (var operation in deviceOperation.OperationDetails)
                {
                    if (operation.OperationType == OperationType.UpgradeFirmware)
                    {
                        // A refresh is scheduled for every UpgradeFirmware operation, whether or
                        // not its result carries agent info.
                        RefreshProperties(deviceOperation.DeviceId);
                        var serverAgentInfo = DeserializeAgentInfo(operation.ResultJson);
                        if (serverAgentInfo != null)
                        {
                            if (!isRemoved)
                            {
                                StopServer(serverAgentInfo.ServerType);
                                isRemoved = true;
                            }

                            // Each operation that has agent info gets its package directory
                            // removed, while the server is stopped only once.
                            RemovePackageDirectory(serverAgentInfo.FilePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schedules a one-off task that runs now, is not persistent and has no retries, so that
        /// the properties of a device are read again after its upgrade.
        /// </summary>
        private void RefreshProperties(string deviceId)
        {
            _logger.LogDebug("Creating of a task for device properties refresh after firmware upgrade");
            ScheduleTaskRequest request = new ScheduleTaskRequest
            {
                TaskName = OperationType.RefreshProperties.ToString(),
                Persistent = false,
                TaskType = TaskManager.Enum.TaskType.DeviceOperation,
                Schedule = TaskManager.Enum.TaskTrigger.OnTimeRunNow,
                Retries = 0,
                Operations = new List<Operation>
                {
                    new Operation {Type = OperationType.RefreshProperties,}
                },
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        Target = deviceId,
                        TargetType = TaskManager.Enum.TargetType.Device
                    }
                }
            };

            // Errors caught here are logged and not rethrown.
            try
            {
                _taskManagerClient.ScheduleTask(request);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Failed to create of a task for device properties refresh after firmware upgrade, ex: {ex}");
            }
        }

        /// <summary>
        /// ResultJson is parsed into an OperationDetailedJSONResult. The value of its first
        /// AdditionalParams entry is itself JSON for a ServerAgentInfo. A blank result or a blank
        /// value gives null.
        /// </summary>
        private ServerAgentInfo DeserializeAgentInfo(string operationResult)
        {
            if (string.IsNullOrWhiteSpace(operationResult))
            {
                return null;
            }

            var details = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(operationResult);
            var serializedAgentInfo = details?.AdditionalParams?.FirstOrDefault().Value;

            if (string.IsNullOrWhiteSpace(serializedAgentInfo))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<ServerAgentInfo>(serializedAgentInfo);
        }

        private void StopServer(ServerType serverType)
        {
            // The server agent is picked by type from its factory. An unrecognized type is only
            // logged and no server is stopped.
            switch (serverType)
            {
                case ServerType.Http:
                    var server = (IServerAgent)HttpServerAgentFactory.GetHttpServerAgent();
                    server.StopServer();
                    break;
                case ServerType.Tftp:
                    var tftpServer = (IServerAgent)TftpServerAgentFactory.GetTftpServerAgent();
                    tftpServer.StopServer();
                    break;
                default:
                    _logger.LogError("Invalid Firmware upgrade server type");
                    break;
            }
        }

        private void RemovePackageDirectory(string filePath)
        {
            // Everything up to and including the first '/' is dropped, so "files/pkg1/a.nwdl"
            // becomes "pkg1/a.nwdl". A path with no '/' gives IndexOf -1, then Substring(0), and
            // is kept whole.
            var directoryName = _localExtractor.GetDirectoryPath(filePath.Substring(filePath.IndexOf('/') + 1));
            // Deletion happens only when the directory exists, so a second call for the same
            // directory does nothing.
            if (Directory.Exists(directoryName))
            {
                var directory = new DirectoryInfo(directoryName);
                _localExtractor.DeleteExtractedPackage(directory);
            }
        }

        /// <summary>
        /// Builds a persistent device-operation task with one Device target per ID.
        /// upgradeConflictedDevices is always true here, and passing deviceIds makes any
        /// NotSupported device abort creation.
        /// </summary>
        private async Task<ScheduleTaskRequest> CreateFirmwareUpgradeTaskParameters(IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy
        )
        {
            // The caller-supplied createdBy is kept. Only a missing value is recorded under this
            // name.
            createdBy = createdBy ?? "admin";

            // The Select is lazy and is turned into a list only when the targets are assigned
            // below.
            var targets = deviceIds.Select(id => new OperationTarget { Target = id, TargetType = TaskManager.Enum.TargetType.Device });

            var firmwareUpgradeInfo = await GetFirmwareUpgradeInfo(taskModel.PackageId, true, deviceIds);

            // The fields set below overwrite whatever Convert produced for them.
            ScheduleTaskRequest scheduleTask = taskModel.Convert();
            Operation operation = new Operation
            {
                Type = OperationType.UpgradeFirmware,
                Parameters = JsonHelpers.Serialize(firmwareUpgradeInfo)
            };

            scheduleTask.CreatedBy = createdBy;
            scheduleTask.Persistent = true;
            scheduleTask.TaskType = TaskManager.Enum.TaskType.DeviceOperation;
            scheduleTask.Operations = new List<Operation>
            {
                operation
            };
            scheduleTask.Targets = targets.ToList();

            scheduleTask.SendNotification = taskModel.IsNotified;

            return scheduleTask;
        }

        /// <summary>
        /// The view is targeted as a single View target by its ID as a string. No device check is
        /// made, because no device IDs are passed, and createdBy is used as given, without the
        /// default applied in the device overload.
        /// </summary>
        private async Task<ScheduleTaskRequest> CreateFirmwareUpgradeTaskParameters(int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy)
        {
            var target = new OperationTarget { Target = viewId.ToString(), TargetType = TaskManager.Enum.TargetType.View };

            var firmwareUpgradeInfo = await GetFirmwareUpgradeInfo(taskModel.PackageId, upgradeConflictedDevices, null);

            ScheduleTaskRequest scheduleTask = taskModel.Convert();
            Operation operation = new Operation
            {
                Type = OperationType.UpgradeFirmware,
                Parameters = JsonHelpers.Serialize(firmwareUpgradeInfo)
            };

            scheduleTask.CreatedBy = createdBy;
            scheduleTask.Persistent = true;
            scheduleTask.TaskType = TaskManager.Enum.TaskType.DeviceOperation;
            scheduleTask.Operations = new List<Operation>
            {
                operation
            };

            scheduleTask.Targets = new List<OperationTarget>(){
                target
            };

            scheduleTask.SendNotification = taskModel.IsNotified;

            return scheduleTask;
        }

        private async Task<FirmwareUpgradeInfo> GetFirmwareUpgradeInfo(string packageId, bool upgradeConflictedDevices, IReadOnlyCollection<string> deviceIds = null)
        {
            // The stored package is retrieved and read again on every call, so task creation does
            // not rely on any earlier validation result.
            var originalFile = await _fileStorage.RetrieveFile(packageId);
            if (originalFile == null)
            {
                throw new FileNotFoundException($"A firmware package is not found by \"{packageId}\" package ID");
            }

            // An InvalidDataException from a corrupt archive is not caught here and reaches the
            // caller.
            var firmware = TemporaryExtractPackageZipAndGetInfo(originalFile.FileStream);
            if (deviceIds != null)
            {
                var modelsSupportedDeviceIds = await ValidateDevicesFirmware(deviceIds, firmware);

                // Only the first NotSupported device is named in the exception. Devices of the
                // Arnold generation are marked NotSupported during validation, so they also block
                // task creation.
                var deviceWithNotSupportedModel = modelsSupportedDeviceIds.Where(device => device.FirmwareComparisonStatus == FirmwareComparisonStatus.NotSupported)
                                                           .Select(device => device.DeviceId).FirstOrDefault();
                if (!string.IsNullOrEmpty(deviceWithNotSupportedModel))
                {
                    throw new NotSupportedException($"Firmware upgrade task can not be created for not supported device: {deviceWithNotSupportedModel}");
                }
            }

            return new FirmwareUpgradeInfo
            {
                Model = firmware.Model,
                Version = firmware.Version,
                Type = firmware.Type,
                Category = firmware.Category,
                CompLogic = firmware.CompLogic,
                Status = (int)firmware.Status,
                RawData = firmware.RawData,
                FirmwareFileInfoName = firmware.FirmwareFileInfoName,
                FirmwareFileInfoFullName = firmware.FirmwareFileInfoFullName,
                FirmwareUploadedFilename = originalFile.FriendlyFileName,
                FirmwareBinaryFileInfoName = firmware.FirmwareBinaryFileInfoName,
                ResetVersion=firmware.ResetVersion,
                Optional=firmware.Optional,
                UpgradeConflictedDevices = upgradeConflictedDevices,
                PackageId = packageId
            };
        }

        /// <summary>
        /// The extracted copy exists only while the metadata is read. The finally block deletes it
        /// even when GetFirmware throws. If ExtractPackage itself throws, extractedDirectory is
        /// still null and there is nothing to delete.
        /// </summary>
        private Firmware TemporaryExtractPackageZipAndGetInfo(Stream firmwareZip)
        {
            var extractedDirectory = default(DirectoryInfo);
            try
            {
                extractedDirectory = _localExtractor.ExtractPackage(firmwareZip);
                var nwdlFilePath = _localExtractor.GetNwdlFilePath(extractedDirectory.FullName);
                return _firmwareController.GetFirmware(new UpgradeSource(nwdlFilePath));
            }
            finally
            {
                if (extractedDirectory != null)
                {
                    _localExtractor.DeleteExtractedPackage(extractedDirectory);
                }
            }
        }

        private async Task<string> GetServiceEndpoint(ServiceName serviceName)
        {
            // The device service address is looked up on each call. A missing registration throws
            // InvalidOperationException.
            var serviceDefinition = await _registryClient.GetService(serviceName);
            if (serviceDefinition == null)
            {
                throw new InvalidOperationException($"{serviceName} wasn't found");
            }

            return serviceDefinition.ServiceEndpoint.ToString();
        }

        private async Task<List<FirmwareUpgradeDeviceInfoWithStatus>> ValidateDevicesFirmware(IReadOnlyCollection<string> deviceIds, Firmware firmware)
        {
            var modelsSupportedDeviceIds = new List<FirmwareUpgradeDeviceInfoWithStatus>();

            string deviceServiceEndpoint = await GetServiceEndpoint(ServiceName.DeviceService);
            var getPropertyUrl = DeviceRoutes.DeviceRouteHelper(deviceServiceEndpoint, "devices/properties");
            // Properties of all the requested devices are fetched in one call through the device
            // service route "devices/properties".
            var deviceInfos = await _accessDeviceFwUpgrade.GetDevicesFirmwareInfo(deviceIds, getPropertyUrl);

            foreach (var device in deviceInfos)
            {
                try
                {
                        // A failure while working out the generation is logged, and the device
                        // then goes through the normal firmware comparison.
                        var deviceGeneration = _accessDeviceFwUpgrade.GetDeviceGeneration(device.ModelName, device.IpAddress);
                        // Arnold-generation devices are marked NotSupported and skip the firmware
                        // comparison through continue.
                        if (deviceGeneration == DeviceGeneration.Arnold)
                        {
                            var besNotSupportedDevice = new FirmwareUpgradeDeviceInfoWithStatus
                            {
                                DeviceId = device.DeviceId,
                                ModelName = device.ModelName,
                                Description = device.Description,
                                IpAddress = device.IpAddress,
                                SerialNumber = device.SerialNumber,
                                FirmwareComparisonStatus = FirmwareComparisonStatus.NotSupported
                            };
                            modelsSupportedDeviceIds.Add(besNotSupportedDevice);
                            continue;
                        }
                }
                catch(Exception ex)
                {
                    _logger.LogError("Exception while getting Device Generation", ex);
                }

                _logger.LogDebug("InformationStepControl: DEV_MODELNAME = " + device.ModelName);
                var supportStatus = CheckDeviceFirmware(device, firmware);

                // A null status means the package is older than the device firmware, and such
                // devices are left out of the returned list entirely.
                if (supportStatus.HasValue)
                {
                    var supportedDevice = new FirmwareUpgradeDeviceInfoWithStatus
                    {
                        DeviceId = device.DeviceId,
                        ModelName = device.ModelName,
                        Description = device.Description,
                        IpAddress = device.IpAddress,
                        SerialNumber = device.SerialNumber,
                        FirmwareComparisonStatus = supportStatus.Value
                    };
                    modelsSupportedDeviceIds.Add(supportedDevice);
                }
            }

            return modelsSupportedDeviceIds;
        }

        private FirmwareComparisonStatus? CheckDeviceFirmware(FirmwareUpgradeModel device, Firmware firmware)
        {
            // The status starts as NotSupported, and that is the result for any other brand, for a
            // model that does not match the package, or when the comparison is skipped.
            FirmwareComparisonStatus supportStatus = FirmwareComparisonStatus.NotSupported;
            try
            {
                // The brand is matched case-insensitively by upper-casing it. A null BrandName
                // throws here and ends as Failed through the general catch.
                if (device.BrandName.ToUpper() == "JALROVIK")
                {
                    var deviceVersion = _deviceDataAccess.GetDeviceFirmwares(device.DeviceId);
                    string activeFwVersionFromDevice;
                    if (_accessDeviceFwUpgrade.IsDeviceMatchesWithFirmware(device, firmware, out activeFwVersionFromDevice, deviceVersion))
                    {
                        // A device already running a non-Normal release type, for example one
                        // whose version has 'T' at index 9, is reported as Excluded before any
                        // version comparison.
                        if (GetReleaseType(deviceVersion.SystemFirmware, deviceVersion.EngineFirmware) !=
                            FirmwareVersionReleaseType.Normal)
                        {
                            return FirmwareComparisonStatus.Excluded;
                        }
                        string firmwareVersionFromPackage = firmware.Version;

                        // For this dual-fax category the package version is rewritten first, so
                        // the comparison below uses the adjusted value.
                        if (firmware.Category.Equals("Fax:Fax"))
                        {
                            GenerateDeviceVersionForDualFax(ref activeFwVersionFromDevice, ref firmwareVersionFromPackage);
                        }

                        // When the package version ends with its ResetVersion, no comparison is
                        // made and the status stays NotSupported.
                        if (string.IsNullOrEmpty(firmware.ResetVersion) ||
                            !firmware.Version.EndsWith(firmware.ResetVersion))
                        {
                            int fwCompareResult = _accessDeviceFwUpgrade.CompareFirmwareVersion(
                                firmware.CompLogic, activeFwVersionFromDevice ?? string.Empty,
                                firmwareVersionFromPackage);
                            // A result of 0 gives EqualVersion and a positive result gives
                            // SupportedUpgrade. A negative result returns null, which makes the
                            // caller drop the device.
                            if (fwCompareResult == 0)
                                supportStatus = FirmwareComparisonStatus.EqualVersion;
                            else if (fwCompareResult > 0)
                                supportStatus = FirmwareComparisonStatus.SupportedUpgrade;
                            else
                                return null;
                        }
                    }
                }
            }
            catch (ConnectException ex)
            {
                // A ConnectException is kept apart as NotConnected. Any other exception, including
                // failures inside the dual-fax helper, gives Failed.
                supportStatus = FirmwareComparisonStatus.NotConnected;
                _logger.LogError($"Device {device.DeviceId} firmware validation failed (NotConnected): {ex}");
            }
            catch (Exception ex)
            {
                supportStatus = FirmwareComparisonStatus.Failed;
                _logger.LogError($"Device {device.DeviceId} firmware validation failed (Failed): {ex}");
            }

            return supportStatus;
        }

        /// <summary>
        /// Only firmwareVersion is changed, although both values are passed by ref. Each fax part
        /// is matched on its first five characters. For example, device "AAAAA1:BBBBB2" with
        /// package "AAAAA3:BBBBB4" first gives "AAAAA3:AAAAA3", which is then overwritten by
        /// "BBBBB4:BBBBB4", so fax2 wins when both parts match.
        /// </summary>
        private static void GenerateDeviceVersionForDualFax(ref string deviceVersion, ref string firmwareVersion)
        {
            string[] deviceVersions = deviceVersion.Split(':');
            string[] firmwareVersions = firmwareVersion.Split(':');

            // Values that do not split into exactly two parts are left unchanged.
            if (deviceVersions.Length != 2 || firmwareVersions.Length !=2)
            {
                return;
            }

            // fax1
            if (deviceVersions[0].Substring(0, 5).Equals(firmwareVersions[0].Substring(0, 5)))
            {
                firmwareVersion = firmwareVersions[0] + ":" + firmwareVersions[0];
            }

            //fax2
            if (deviceVersions[1].Substring(0, 5).Equals(firmwareVersions[1].Substring(0, 5)))
            {
                firmwareVersion = firmwareVersions[1] + ":" + firmwareVersions[1];
            }
        }

        /// <summary>
        /// Pairs version and category parts by index and stops at the shorter list. "V1:V2:V3" with
        /// "System:Engine" gives two entries, and a blank input gives an empty list.
        /// </summary>
        private List<FirmwareDetails> GetFirmwareDetails(string version, string category)
        {
            List<FirmwareDetails> details = new List<FirmwareDetails>();

            if (string.IsNullOrWhiteSpace(version) || string.IsNullOrWhiteSpace(category)) return details;

            string[] versions = version.Split(':');
            string[] categories = category.Split(':');

            for (int i = 0; i < versions.Length && i < categories.Length; i++)
            {
                var firmwareDetails = new FirmwareDetails {Version = versions[i], Category = categories[i]};
               details.Add(firmwareDetails);
            }

            return details;
        }

        /// <summary>
        /// The main version decides when it is present, otherwise the engine version does. When
        /// both are blank the result is Normal.
        /// </summary>
        private static FirmwareVersionReleaseType GetReleaseType(string mainFirmwareVersion, string engineFirmwareVersion)
        {
            if(!string.IsNullOrWhiteSpace(mainFirmwareVersion))
            {
                return GetReleaseType(mainFirmwareVersion);
            }
            else if(!string.IsNullOrWhiteSpace(engineFirmwareVersion))
            {
                return GetReleaseType(engineFirmwareVersion);
            }

            return FirmwareVersionReleaseType.Normal;
        }

        private static FirmwareVersionReleaseType GetReleaseType(string firmwareVersion)
        {
            // The release type is the character at index 9, the tenth one. A version shorter than
            // ten characters yields '\0' and falls to Unknow.
            char releaseTypeChar = (firmwareVersion.Length >= 10 ? firmwareVersion[9] : '\0');

            switch (releaseTypeChar)
            {
                // 0 - Normal version
                case '0':
                    return FirmwareVersionReleaseType.Normal;

                // T - AWS version
                case 'T':
                    return FirmwareVersionReleaseType.AWS;

                // X - USA version
                case 'X':
                    return FirmwareVersionReleaseType.USA;

                // E - ERROR version
                case 'E':
                    return FirmwareVersionReleaseType.Error;

                default:
                    return FirmwareVersionReleaseType.Unknow;
            }
        }
    }
}
