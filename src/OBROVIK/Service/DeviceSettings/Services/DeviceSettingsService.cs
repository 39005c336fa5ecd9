/*
 * Serves the device-settings API by combining stored settings, device-model constraints, MSTE file
 * conversion and task-manager scheduling. Read paths load values from data access and blank out
 * every property the property map marks as a password before returning them. Constraint paths
 * fetch per-device model info, fold several devices into one with Merge, and regroup the result by
 * UI section. Task paths build or forward ScheduleTaskRequest objects to the task-manager client,
 * deciding between resubmit and edit from the task's status. A separate secret-key check compares
 * a key against hashed day footprints within a fixed window around the current date.
 */
namespace OBROVIK.Service.DeviceSettings.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Internal;
    using Microsoft.Extensions.Logging;

    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.Service.DeviceSettings.Services.Abstract;
    using OBROVIK.Utility.Common.Email.Abstract;
    using OBROVIK.Utility.Communication.Clients.Abstract;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.DomainModel.TaskManager.Util;
    using OBROVIK.Utility.Ioc;

    using Newtonsoft.Json;

    using OBROVIK.Worker.DeviceSettings.Services.Mste.Abstract;
    using OBROVIK.Worker.DeviceSettings.Services.Mste.Exceptions;
    using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
    using OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract;

    /// <summary>
    /// Keeps no per-call state; every collaborator is held in a Lazy resolved from the IoC
    /// container, so building the service resolves nothing until a member first reads one of the
    /// properties below.
    /// </summary>
    public class DeviceSettingsService : IDeviceSettingsService
    {
        /// <summary>
        /// Field initializers call IoC.Instance().GetLazy at construction, but the wrapped instance
        /// is only created when its Value is read through the matching property.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> lazyTaskClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        private readonly Lazy<IDeviceSettingsDataAccess> lazyDataAccess = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();
        private readonly Lazy<IDeviceSettingsDeviceInfoService> lazyDeviceSettingsInfo = IoC.Instance().GetLazy<IDeviceSettingsDeviceInfoService>();
        private readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IValuesValidator> lazyValueValidator = IoC.Instance().GetLazy<IValuesValidator>();
        private readonly Lazy<IMsteValuesConverter> lazyMsteValuesConvertor = IoC.Instance().GetLazy<IMsteValuesConverter>();
        /// <summary>
        /// Unlike the other dependencies this one has no wrapper property and is read through
        /// .Value directly in GetErrorFileMessage.
        /// </summary>
        private readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();
        private readonly Lazy<IPropertyMapManager> lazyPropertyMap = IoC.Instance().GetLazy<IPropertyMapManager>();
        private readonly Lazy<ILogger<DeviceSettingsService>> lazyLog = IoC.Instance().GetLazy<ILogger<DeviceSettingsService>>();

        private IDeviceSettingsDataAccess dataAccess => this.lazyDataAccess.Value;

        private IDeviceSettingsDeviceInfoService deviceSettingsInfo => this.lazyDeviceSettingsInfo.Value;

        private IDeviceDataAccess deviceDataAccess => this.lazyDeviceDataAccess.Value;

        private ITaskManagerClient taskClient => this.lazyTaskClient.Value;

        private IValuesValidator valueValidator => this.lazyValueValidator.Value;

        private IMsteValuesConverter msteValuesConvertor => this.lazyMsteValuesConvertor.Value;

        private IPropertyMapManager propertyMap => this.lazyPropertyMap.Value;

        private ILogger<DeviceSettingsService> log => this.lazyLog.Value;

        /// <summary>
        /// Obtain current device settings.
        /// </summary>
        /// <param name="deviceId">Device's id for settings obtain.</param>
        /// <returns>Device settings, else Null.</returns>
        public DeviceSettingsValues GetCurrentDeviceSettings(string deviceId)
        {
            // The values come back from data access and are then changed in place by the next
            // call, so password entries reach the caller as null.
            var values = this.dataAccess.GetSettings(deviceId);
            // Uses the general common property map, whereas GetAdvancedDeviceSettings and
            // HideDeviceSettingsPasswords use the advanced and basic maps, so which keys count as
            // passwords depends on the map picked here.
            var propertyMap = this.propertyMap.GetGeneralCommonPropertyInfos();

            this.HideDeviceSettingsPasswordInformation(propertyMap, values);

            return values;
        }

        /// <summary>
        /// Obtain device settings constraints.
        /// </summary>
        /// <param name="deviceIds">Device's ids array for constraints obtain.</param>
        /// <returns>Device settings constraints, else Null.</returns>
        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetAllConstraints(string[] deviceIds)
        {
            // Passes true so the merged constraints include advanced settings;
            // GetMergedConstraints leaves the default false.
            var mergedInfo = this.MergeConstraints(deviceIds, true);
            return this.GetGroupedDeviceSettingsInfo(mergedInfo);
        }

        /// <summary>
        /// Create Set device settings task
        /// </summary>
        /// <param name="taskParams">ScheduleTaskRequest object</param>
        /// <returns>Identifier of Set device settings task</returns>
        public async Task<int?> CreateSetDeviceSettingsTask(ScheduleTaskRequest taskParams)
        {
            return await this.taskClient.ScheduleTask(taskParams);
        }

        /// <summary>
        /// Edit scheduled task or resubmit completed task
        /// </summary>
        /// <param name="taskId">Task Identifier</param>
        /// <param name="taskParams">>ScheduleTaskRequest object</param>
        /// <returns>Taks Identifier</returns>
        public async Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams)
        {
            // Status is read first because it decides whether the existing task can still be
            // edited or must be run again.
            TaskDetailsResult task = await this.taskClient.GetTaskDetails(taskId);

            // Succeed, Cancelled and Failed are the finished states; such a task is resubmitted
            // with the new parameters, while any other status, such as one still scheduled, has
            // its parameters edited in place.
            if (task.TaskDetails.StatusId == (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Succeed
                || task.TaskDetails.StatusId == (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Cancelled
                || task.TaskDetails.StatusId == (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Failed)
            {
                return await this.taskClient.ResubmitTask(taskId, taskParams);
            }
            else
            {
                return await this.taskClient.EditTaskParameters(taskId, taskParams);
            }
        }

        /// <summary>
        /// Create Get device settings task
        /// </summary>
        /// <param name="deviceId">Device Identifier</param>
        /// <param name="createdByUserLogin">User Login which is setting current settings operation</param>
        /// <returns>Get device settings task Identifier</returns>
        public async Task<int?> CreateGetDeviceSettingsTask(string deviceId, string createdByUserLogin)
        {
            // A single device target; the task manager runs the operation against this one device.
            var targets = new List<OperationTarget>
                          {
                              new OperationTarget
                              {
                                  Target = deviceId,
                                  TargetType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.Device
                              }
                          };

            // Runs once immediately with zero retries, so a failed read is not repeated
            // automatically.
            var scheduleTaskParameters =
                new ScheduleTaskRequest
                {
                    TaskName = OperationType.GetSettings.ToString(),
                    Schedule = TaskTrigger.Immediately,
                    TaskType = TaskType.Addon,
                    Targets = targets,
                    CreatedBy = createdByUserLogin,
                    RetryInterval = 0,
                    Retries = 0,
                    Operations = new List<Operation>
                                 {
                                     new Operation
                                     {
                                         Type = OperationType.GetSettings
                                     }
                                 }
                };

            return await this.taskClient.ScheduleTask(scheduleTaskParameters);
        }

        /// <summary>
        /// Create Get advanced settings task
        /// </summary>
        /// <param name="deviceId">Device Identifier</param>
        /// <param name="createdByUserLogin">User Login which is setting current settings operation</param>
        /// <returns>Get advanced settings task Identifier</returns>
        public async Task<int?> CreateGetAdvancedSettings(string deviceId, string createdByUserLogin)
        {
            var targets = new OperationTarget { Target = deviceId, TargetType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.Device };
            var operation = new Operation { Type = OperationType.GetAdvancedSettings };
            // The task name is the GetSettings string even though the operation type is
            // GetAdvancedSettings, and Retries and RetryInterval are not set, so they keep the
            // request type's defaults.
            var scheduleTaskParameters = new ScheduleTaskRequest
                                       {
                                           TaskName = OperationType.GetSettings.ToString(),
                                           Schedule = TaskTrigger.Immediately,
                                           TaskType = TaskType.Addon,
                                           CreatedBy = createdByUserLogin,
                                           Targets = new List<OperationTarget> { targets },
                                           Operations = new List<Operation> { operation },
                                       };
            return await this.taskClient.ScheduleTask(scheduleTaskParameters);
        }

        /// <summary>
        /// Create MSTE source file.
        /// </summary>
        /// <param name="values">Device settings values.</param>
        /// <returns>Source file result.</returns>
        public MsteFileResult CreateSourceFile(DeviceSettingsValues values)
        {
            var result = this.msteValuesConvertor.Serialize(values);
            return result;
        }

        /// <summary>
        /// Deserialize source file.
        /// </summary>
        /// <param name="file">MSTE file.</param>
        /// <returns>Deserialized settings with their constraints.</returns>
        public DeviceSettingsSectionsValues DeserializelizeSourceFile(string[] deviceIds, FormFile file)
        {
            // Takes the text after the last dot, so "site.backup.xml" gives "xml"; a name with no
            // dot yields the whole name, which is then rejected unless it is exactly "zip" or
            // "xml".
            var extension = file.FileName.Split('.').LastOrDefault();
            // Matching is case-sensitive, so "SETTINGS.XML" returns null and is rejected as a bad
            // request.
            var fileFormat = this.GetMsteTypeByFileExtension(extension);

            if (fileFormat == null)
            {
                this.log.LogError($" DeserializelizeSourceFile(). Invalid file format - {extension}");
                throw new MsteBadRequest();
            }

            DeviceSettingsValues values;
            Dictionary<int, string> additionalSettings = null;
            DeviceSettingsDeviceInfo deviceInfo;
            List<KeyValuePair<int, DeviceSettingError>> errors;

            // Any exception from opening or parsing the stream is logged and turned into
            // MsteBadRequest, so callers see one failure type for every unreadable file.
            try
            {
                // The stream is disposed before validation starts, so only the deserialized values
                // are used afterwards.
                using (var fileData = file.OpenReadStream())
                {
                    values = this.msteValuesConvertor.Deserialize(fileData, fileFormat.Value, out additionalSettings);
                }
            }
            catch (Exception e)
            {
                this.log.LogError($"DeserializelizeSourceFile() occurred error = {e}");
                throw new MsteBadRequest();
            }

            // A file that parses but yields no settings is treated the same as an unreadable one.
            if (!values.Any())
            {
                this.log.LogError("DeserializelizeSourceFile() file is empty");
                throw new MsteBadRequest();
            }

            // With more than one device the constraints are merged across all of them; with one
            // device that device's model info is used directly.
            if (deviceIds.Count() > 1)
            {
                deviceInfo = this.MergeConstraints(deviceIds);
            }
            else
            {
                deviceInfo = this.deviceSettingsInfo.GetDeviceModelInfo(deviceIds.FirstOrDefault());
            }

            // Validation does not stop the import: settings with errors are dropped below and the
            // rest are returned.
            bool isValid = this.valueValidator.Validate(values, deviceInfo, out errors);
            var resultDeviceSettings = new DeviceSettingsValues();

            if (!isValid)
            {
                // Error entries are keyed by setting id, and one setting may carry several errors,
                // hence Distinct.
                var invalidSettings = errors.Select(err => err.Key).Distinct();

                // Copies every value whose key has no error, e.g. values {1,2,3} with errors on 2
                // give {1,3}.
                foreach (var valuesItem in values)
                {
                    if (invalidSettings.Contains(valuesItem.Key))
                    {
                        continue;
                    }

                    resultDeviceSettings.Add(valuesItem.Key, valuesItem.Value);
                }
            }
            else
            {
                // When everything is valid the deserialized instance itself is returned rather
                // than a copy.
                resultDeviceSettings = values;
            }

            var result = new DeviceSettingsSectionsValues();
            result.DeviceSettings = resultDeviceSettings;
            // Settings the converter returned outside the typed values are passed through without
            // validation.
            result.AdditionalSettings = additionalSettings;
            // The constraints are returned with the values so the caller can show them against the
            // same device info they were validated with.
            result.Constrains = this.GetGroupedDeviceSettingsInfo(deviceInfo);

            return result;
        }

        /// <summary>
        /// Merges basic constraints only, because MergeConstraints is called with
        /// getAdvancedSettings left false.
        /// </summary>
        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetMergedConstraints(string[] deviceIds)
        {
            DeviceSettingsDeviceInfo mergedInfo = this.MergeConstraints(deviceIds);
            return this.GetGroupedDeviceSettingsInfo(mergedInfo);
        }

        /// <summary>
        /// Returns one entry per device id, and for each device one info per submitted setting,
        /// either marked successful or carrying its error list.
        /// </summary>
        public IDictionary<string, IEnumerable<DeviceSettingValidationInfo>> ValidateDeviceSettings(string[] deviceIds, DeviceSettingsValues settingsValues)
        {
            var result = new Dictionary<string, IEnumerable<DeviceSettingValidationInfo>>();

            // Model info for all devices is fetched in one call and matched to ids below; a device
            // id that appears twice in the array makes Dictionary.Add throw.
            var deviceInfos = this.deviceSettingsInfo.GetDeviceModelInfo(deviceIds, false);

            foreach (string deviceId in deviceIds)
            {
                var deviceInfo = deviceInfos.FirstOrDefault(info => info.Device.DeviceId == deviceId);

                if (deviceInfo == null)
                {
                    // in case if deviceInfo wasn't found return settings validation as "all is invalid"
                    var infos = new List<DeviceSettingValidationInfo>();
                    // Every submitted setting is marked Invalid for a device with no model info,
                    // so the caller still gets a full per-setting result.
                    foreach (var valueItem in settingsValues)
                    {
                        var info = new DeviceSettingValidationInfo
                        {
                            Setting = valueItem.Key,
                            ErrorMessages = new[] { DeviceSettingError.Invalid }
                        };
                        infos.Add(info);
                    }
                    
                    result.Add(deviceId, infos);
                }
                else
                {
                    // The boolean result is ignored; the per-setting errors list alone decides
                    // success below.
                    this.valueValidator.Validate(settingsValues, deviceInfo, out List<KeyValuePair<int, DeviceSettingError>> errors);

                    var infos = new List<DeviceSettingValidationInfo>();
                    foreach (var settingValue in settingsValues)
                    {
                        // Collects every error message for this setting, e.g. two errors on key 7
                        // give an info with both messages.
                        var validationErrors = errors.Where(error => error.Key == settingValue.Key).Select(error => error.Value);
                        if (validationErrors.Any())
                        {
                            infos.Add(
                                new DeviceSettingValidationInfo
                                {
                                    Setting = settingValue.Key,
                                    ErrorMessages = validationErrors.ToArray()
                                });
                        }
                        else
                        {
                            infos.Add(new DeviceSettingValidationInfo
                            {
                                Setting = settingValue.Key,
                                IsSuccess = true
                            });
                        }
                    }

                     result.Add(deviceId, infos);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets advanced device settings values
        /// </summary>
        /// <param name="deviceId">Uniquiee id of the device (from db).</param>
        /// <returns>Actual settings of the device</returns>
        public DeviceSettingsValues GetAdvancedDeviceSettings(string deviceId)
        {
            var values = this.dataAccess.GetAdvancedSettings(deviceId);

            // Advanced values are checked against the advanced property map, so only properties
            // marked as passwords there are blanked.
            var propertyMap = this.propertyMap.GetAdvancedPropertyInfos();

            this.HideDeviceSettingsPasswordInformation(propertyMap, values);

            return values;
        }

        /// <summary>
        /// Hides passwords, cryptographic keys and certificate files in specific running task
        /// </summary>
        /// <param name="taskId">Task Identifier to hide passwords, cryptographic keys and certificate files</param>
        public async Task<TaskDetailsResult> HideDeviceSettingsPasswords(int taskId)
        {
            // Works on the task definition stored as JSON in the task details: it is parsed,
            // edited and written back into the same details object.
            var taskDetails = await this.taskClient.GetTaskDetails(taskId);

            var jsonTaskDefinitions = taskDetails.TaskDetails.JsonDefinitions;

            var taskParams = JsonConvert.DeserializeObject<ScheduleTaskRequest>(jsonTaskDefinitions);

            // Only the first SetDeviceSettings operation is cleaned; any later operation of that
            // type keeps its values.
            var operation = taskParams.Operations.FirstOrDefault(
                op => op.Type == OperationType.SetDeviceSettings);

            // A task with no such operation is returned unchanged, after logging.
            if (operation == null)
            {
                this.log.LogError("Cann't get task details parameters");
                return taskDetails;
            }

            // The operation's parameters are themselves a JSON string, so the values are parsed a
            // second time, one level down.
            var setDeviceSettingsInformation = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters);

            this.HideDeviceSettingsPasswords(setDeviceSettingsInformation.Values);

            // Parameters must be re-serialized before the outer request, because the outer JSON
            // embeds this string; reversing the order would keep the original values in the
            // returned JSON.
            operation.Parameters = JsonConvert.SerializeObject(setDeviceSettingsInformation);

            // The changed JSON is only put on the returned object; nothing here sends it back to
            // the task manager.
            taskDetails.TaskDetails.JsonDefinitions = JsonConvert.SerializeObject(taskParams);

            return taskDetails;
        }

        /// <summary>
        /// Hides passwords, cryptographic keys and certificate files specific device settings values
        /// </summary>
        /// <param name="values">Device settings values which should be hidden passwords, cryptographic keys and certificate files</param>
        public void HideDeviceSettingsPasswords(DeviceSettingsValues values)
        {
            // Blanks the properties the basic map marks as passwords, changing the given values in
            // place.
            Dictionary<int, CommonPropertyInfo> basicPropertiesInfos = this.propertyMap.GetBasicPropertiesInfos();

            this.HideDeviceSettingsPasswordInformation(basicPropertiesInfos, values);
        }

        /// <summary>
        /// Get dynamic error string which use validation structure
        /// </summary>
        /// <param name="request">Http request for Locale</param>
        /// <returns>Localized error message for invalid file upload</returns>
        public string GetErrorFileMessage(HttpRequest request)
        {
            // Uses the first comma-separated entry of Accept-Language, e.g. "de-DE,de;q=0.9" gives
            // "de-DE"; quality weights on later entries are not considered.
            string locale = request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();

            var localizerHelper = this.localizer.Value.Get(locale);

            return localizerHelper.Localize("LBL_DEVICE_SETTINGS_INVALID_FILE");
        }

        /// <summary>
        /// Verify whether specific secret key is a valid one
        /// </summary>
        /// <param name="secretKey">Secret key</param>
        /// <param name="locale">Current logged in user's locale</param>
        /// <returns></returns>
        public SecretKeyResponse VerifySecretKey(string secretKey, string locale)
        {
            // Local date at midnight; each candidate day is built from it, and the footprint uses
            // only the date part.
            DateTime currentDay = DateTime.Now.Date;
            // The format only shapes the returned expiration text, not the comparison.
            string expirationFormat = DateTimeUtil.GetDateFormatSimple(locale);

            // Walks from 180 days before today to 14 days after, oldest first, so if two days
            // produced the same footprint the earliest would win.
            for (double i = -180; i <= 14; i++)
            {
                DateTime timeToCompare = currentDay.AddDays(i);
                string footPrint = GetDateFootprint(timeToCompare);

                if (footPrint == secretKey)
                {
                    // A key matching a past day is reported invalid with that day as its
                    // expiration date.
                    if (i < 0)
                    {
                        return new SecretKeyResponse { IsValid = false, ExpirationTimestamp = timeToCompare.Date.ToString(expirationFormat) };
                    }

                    if (i == 0)
                    {
                        // Today's key is valid only until noon local time, e.g. checked at 13:00
                        // it is invalid and at 09:00 valid.
                        if (DateTime.Now.TimeOfDay > TimeSpan.FromHours(12))
                            return new SecretKeyResponse { IsValid = false, ExpirationTimestamp = timeToCompare.Date.ToString(expirationFormat) };
                        
                        return new SecretKeyResponse { IsValid = true, ExpirationTimestamp = timeToCompare.Date.ToString(expirationFormat) };
                    }

                    // A key matching a day from tomorrow through 14 days ahead is valid and
                    // reports that day as expiration.
                    return new SecretKeyResponse { IsValid = true, ExpirationTimestamp = timeToCompare.Date.ToString(expirationFormat) };
                }
            }

            // A key matching no day in the window gets an empty expiration.
            return new SecretKeyResponse { IsValid = false, ExpirationTimestamp = string.Empty };
        }

        /// <summary>
        /// A null device info, which MergeConstraints returns for an empty device list, gives an
        /// empty dictionary rather than an exception.
        /// </summary>
        private Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetGroupedDeviceSettingsInfo(DeviceSettingsDeviceInfo deviceInfo)
        {
            var result = new Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>();

            if (deviceInfo == null)
            {
                return result;
            }

            // Only sections listed as supported appear as keys, each mapped to its own properties,
            // grids and restart flag.
            foreach (var supportedUISection in deviceInfo.SupportedUISections)
            {
                DeviceSettingsSectionValues supportedSettings = this.GetPair(deviceInfo, supportedUISection);
                result.Add(supportedUISection, supportedSettings);
            }

            return result;
        }

        private DeviceSettingsSectionValues GetPair(DeviceSettingsDeviceInfo deviceInfo, DeviceSettingsUISection section)
        {
            var pair = new DeviceSettingsSectionValues();

            Dictionary<int, DeviceSettingInfo> properties =
                deviceInfo.GetUiSectionSupportedProperties(section);

            Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> grids =
                deviceInfo.GetUiSectionSupportedGrids(section);

            List<DeviceSettingsUISection> sections =
                new List<DeviceSettingsUISection> { section };

            // The restart flag is computed for this one section only, by wrapping it in a
            // single-item list.
            pair.RequiresRestart = deviceInfo.GetPropertiesRequiresRestart(sections);

            pair.SupportedSettings = new SupportedSettingsModel(properties, grids, null);
            return pair;
        }

        /// <summary>
        /// Folds the per-device infos left to right with Merge, e.g. three devices A, B, C give
        /// A.Merge(B).Merge(C); one device returns its info unmerged and none returns null.
        /// </summary>
        private DeviceSettingsDeviceInfo MergeConstraints(string[] deviceIds, bool getAdvancedSettings = false)
        {
            var multipleConstraints = this.deviceSettingsInfo.GetDeviceModelInfo(deviceIds, getAdvancedSettings);

            var mergedInfo = multipleConstraints.FirstOrDefault();
            for (int i = 1; i < multipleConstraints.Count; i++)
            {
                var info = multipleConstraints[i];
                mergedInfo = mergedInfo.Merge(info);
            }

            return mergedInfo;
        }

        /// <summary>
        /// Sets matching entries to null in place rather than removing them, so callers still see
        /// which password settings exist; null or empty values return at once.
        /// </summary>
        private void HideDeviceSettingsPasswordInformation(Dictionary<int, CommonPropertyInfo> propertyMap, DeviceSettingsValues currentValues)
        {
            if (currentValues == null || !currentValues.Any())
            {
                return;
            }

            List<int> passwordProperties = new List<int>();
            // Collects every key the map marks as a password, whether or not the current values
            // contain it.
            foreach (KeyValuePair<int, CommonPropertyInfo> propertyInfo in propertyMap)
            {
                if (!propertyInfo.Value.PasswordPropertyInfo.IsPassword)
                {
                    continue;
                }

                passwordProperties.Add(propertyInfo.Key);
            }

            foreach (int property in passwordProperties)
            {
                // Keys absent from the values are skipped, so no null entries are added for them.
                if (currentValues.ContainsKey(property))
                {
                    currentValues[property] = null;
                }
            }
        }

        /// <summary>
        /// Returns null both for a missing extension and for any extension other than lowercase
        /// "zip" or "xml".
        /// </summary>
        private MsteFileType? GetMsteTypeByFileExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return null;
            }

            switch (extension)
            {
                case "zip":
                    return MsteFileType.Zip;
                case "xml":
                    return MsteFileType.Xml;
            }

            return null;
        }

        /// <summary>
        /// Derives a six-character key from a calendar day, so every time on the same date gives
        /// the same footprint.
        /// </summary>
        private static string GetDateFootprint(DateTime dateTime)
        {
            var date = dateTime.Date;
            var ticks = date.Ticks;

            // Hashes the decimal text of the tick count encoded as UTF-8, not the binary value.
            string ticksStr = ticks.ToString();
            byte[] arr = Encoding.UTF8.GetBytes(ticksStr);

            string hash;

            using (var sha = SHA256.Create())
            {
                byte[] hashArr = sha.ComputeHash(arr);
                hash = Convert.ToBase64String(hashArr);
            }

            // Keeps the first six Base64 characters and lowercases them, so a key containing
            // uppercase letters never matches in VerifySecretKey.
            string footprint = hash.Substring(0, 6).ToLower();

            return footprint;
        }
    }
}
