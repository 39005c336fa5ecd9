/*
 * Schedules firmware work for devices through a task manager and stores downloaded firmware
 * packages. UpgradeFirmware looks up device records, requires one shared base model, resolves that
 * model's package URL and schedules an immediate firmware-upgrade task for the given ids.
 * CreateDownloadFirmwareTask schedules a task carrying serialized download parameters.
 * DownloadFirmwarePackageHandler takes that parameter type and streams the package into file
 * storage. GetUniqueFileIdentifier reads a task's result JSON to recover the identifier of a
 * stored file.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CALBETIA.Service.Main.Assets.DataAccess.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CALBETIA.Service.Main.Assets;
using CALBETIA.Service.Main.Models;
using CALBETIA.Service.Main.Services.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.DomainModel.Service;

namespace CALBETIA.Service.Main.Services
{
    public sealed class DrsFirmwareUpgradeService : IDrsFirmwareUpgradeService
    {
        /// <summary>
        /// Matches any character that is not a letter, digit, dot, underscore or hyphen, ignoring
        /// case; in "fw v1.2", only the space matches.
        /// </summary>
        public static readonly Regex RegExpression =
            new Regex("[^A-Z0-9._\\-]", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private readonly IFileStorage _fileStorage;

        private readonly IRegistryClient _serviceRegistry;

        private readonly ICalbetiaMainDataAccess _calbetiaMainDataAccess;

        private readonly ILogger<DrsFirmwareUpgradeService> _logger;

        private readonly ITaskManagerClient _taskManagerClient;

        public DrsFirmwareUpgradeService(
            IFileStorage fileStorage,
            IRegistryClient serviceRegistry,
            ICalbetiaMainDataAccess calbetiaMainDataAccess,
            ITaskManagerClient taskManagerClient,
            ILogger<DrsFirmwareUpgradeService> logger)
        {
            _fileStorage = fileStorage;
            _serviceRegistry = serviceRegistry;
            _calbetiaMainDataAccess = calbetiaMainDataAccess;
            _taskManagerClient = taskManagerClient;
            _logger = logger;
        }

        public async Task<int> UpgradeFirmware(IReadOnlyCollection<string> deviceIds)
        {
            // Materialized once so that Any, First and All below work over the same list instead
            // of enumerating the source again.
            var devicesInformation = _calbetiaMainDataAccess.GetDeviceInformation(deviceIds).ToList();

            if (!devicesInformation.Any())
            {
                throw new ArgumentException("No device information from data base");
            }

            var baseModelName = devicesInformation.First().BaseModelName;
            // Only records that were found are compared, but every requested id is still passed to
            // the task below. Records with models "A" and "B" throw.
            if (!devicesInformation.All(x => x.BaseModelName == baseModelName))
            {
                throw new ArgumentException("Base model names are different");
            }

            // The URL string itself becomes the operation's Parameters in the scheduled task.
            var firmwarePackageUrl = await DrsHelper.GetFirmwarePackageUrl(baseModelName,_logger);

            var taskResult = await CreateFirmwareUpgradeTaskAsync(deviceIds, firmwarePackageUrl);

            _logger.LogDebug($"{nameof(UpgradeFirmware)}() returned {taskResult}");

            return taskResult;
        }

        public async Task<int> CreateFirmwareUpgradeTaskAsync(
            IReadOnlyCollection<string> deviceIds,string jsonParameters)
        {
            // The creator is always recorded as "admin" on this path.
            var scheduleTaskRequest = CreateScheduleTaskRequest(deviceIds, jsonParameters, "admin");

            return await _taskManagerClient.ScheduleTask(scheduleTaskRequest);
        }

        public static ScheduleTaskRequest CreateScheduleTaskRequest(
            IEnumerable<string> deviceIds,
            string jsonParameters,
            string createdBy)
        {
            // Each id becomes one Device target, and duplicates are kept. The query is deferred
            // until ToList builds the request.
            var operationTargets = deviceIds.Select(deviceId => new OperationTarget
            {
                Target = deviceId,
                TargetType = TargetType.Device
            });

            var operation = new Operation
            {
                Type = OperationType.DeviceFirmwareUpgrade,
                Parameters = jsonParameters,
            };

            // The request has an empty name and description, runs immediately, and is persistent
            // and on-demand. All targets share the single operation.
            return new ScheduleTaskRequest
            {
                TaskName = string.Empty,
                Description = string.Empty,
                Schedule = TaskTrigger.Immediately,
                Persistent = true,
                TaskType = TaskType.OnDemand,
                Targets = operationTargets.ToList(),
                Operations = new List<Operation> { operation },
                CreatedBy = createdBy,
            };
        }

        public async Task<int> CreateDownloadFirmwareTask(string modelName)
        {
            // Null, empty or whitespace-only names are rejected before any URL lookup.
            if (string.IsNullOrWhiteSpace(modelName))
            {
                throw new ArgumentException("Invalid model name");
            }

            var firmwarePackageUrl = await DrsHelper.GetFirmwarePackageUrl(modelName,_logger);

            var firmwareDownloadParams = new FirmwareDownloadParams
            {
                Url = firmwarePackageUrl,
                BaseModelName = modelName
            };

            // Unlike UpgradeFirmware, this path wraps the URL and model name in JSON before
            // building the request.
            var jsonFirmwareDownloadParams = JsonHelpers.Serialize(firmwareDownloadParams);

            var taskRequest = Util.CreateFirmwareUpgradeTaskParameters(modelName, jsonFirmwareDownloadParams);

            var taskResult = await _taskManagerClient.ScheduleTask(taskRequest);

            _logger.LogDebug($"UpdateFirmware() returned {taskResult}");

            return taskResult;
        }

        public async Task<string> GetUniqueFileIdentifier(int taskId)
        {
            // Zero and negative ids are rejected before any call to the task manager.
            if (taskId <= 0)
            {
                throw new ArgumentException("Task id should be greater than 0");
            }

            // Asks the task manager to include operation results, which the parsing below depends
            // on.
            var query = new Dictionary<string, string>
            {
                {"includeResult", "true"}
            };

            var result = await _taskManagerClient.GetTaskDetails(taskId, query);

            if (result == null)
            {
                return null;
            }

            // Takes the first device operation and the first of its details. First() throws if a
            // present detail list is empty.
            var operationResult = result.DeviceOperations
                .FirstOrDefault()?.OperationDetails?.First()?.ResultJson;

            // The result is nested JSON: AdditionalParams["Result"] holds a second JSON string,
            // which is parsed as a StoreFileResult to reach UniqueFileIdentifier.
            var storeFileResult = JsonHelpers
                .CreateFromJsonString<OperationDetailedJSONResult>(operationResult)?.AdditionalParams["Result"];

            return JsonHelpers
                    .CreateFromJsonString<StoreFileResult>(storeFileResult)?
                    .UniqueFileIdentifier;
        }

        public async Task<StoreFileResult> DownloadFirmwarePackageHandler(FirmwareDownloadParams downloadParams)
        {
            // Stays null on any failure, so callers see null instead of an exception.
            StoreFileResult result = null;

            try
            {
                // A null parameter object or an empty URL throws here. The catch below then turns
                // that into a logged null result.
                if (string.IsNullOrEmpty(downloadParams?.Url))
                {
                    throw new ArgumentException($"Invalid download firmware parameters. {nameof(downloadParams)} is null or empty");
                }

                var fileStream = await Util.GetStreamAsync(downloadParams.Url);

                // The stream is disposed only after StoreFile has finished with it.
                using (fileStream)
                {
                    // Every package is stored with the same friendly name, "firmware.zip",
                    // whatever the model.
                    result = await _fileStorage.StoreFile(new FileDescriptor
                    {
                        FileStream = fileStream,
                        FileType = FileType.Firmware,
                        FriendlyFileName = "firmware.zip",
                    });
                }
            }
            catch (Exception e)
            {
                // Every exception, including invalid parameters, is logged and swallowed.
                _logger.LogError($"{nameof(DownloadFirmwarePackageHandler)}() failed. Exception occurred during downloading firmware package. Details: {e}");
            }
            finally
            {
                // Runs on success and on failure, so a failed download logs a serialized null.
                _logger.LogDebug($"{nameof(DownloadFirmwarePackageHandler)}() returned {JsonHelpers.Serialize(result)}");
            }

            return result;
        }
    }
}
