/*
 * Encrypts or decrypts password-type device setting values in place, using the property map to
 * tell which ids are passwords. Callers set Values, and optionally SourceDeviceId and TaskId,
 * before calling ProtectDeviceSettingsPasswords, which fills each password from the first source
 * that applies: a non-empty given value is encrypted, else the stored value of the source device
 * is copied, else the value from the task's earlier definition, else the blank value is encrypted.
 * Source device settings and the earlier task are fetched only when a blank password needs them,
 * and each at most once per call. UnprotectDeviceSettingsPasswords reverses the encryption on
 * Values.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector
{
    /// <summary>
    /// Inputs are held in settable properties for one operation, so the service creates a new
    /// instance per call.
    /// </summary>
    internal class DeviceSettingsPasswordsProtector
    {
        /// <summary>
        /// Services resolve lazily, so a call whose passwords are all non-empty never resolves the
        /// data access or task client.
        /// </summary>
        private readonly Lazy<IPropertyMapManager> lazyPropertyMap
            = IoC.Instance().GetLazy<IPropertyMapManager>();

        private readonly Lazy<IDeviceSettingsDataAccess> lazyDataAccess
         = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();

        private readonly Lazy<ITaskManagerClient> lazyTaskClient
            = IoC.Instance().GetLazy<ITaskManagerClient>();

        private readonly Lazy<ILogger<DeviceSettingsPasswordsProtector>> lazyLogger
            = IoC.Instance().GetLazy<ILogger<DeviceSettingsPasswordsProtector>>();

        private IPropertyMapManager propertyMap => lazyPropertyMap.Value;

        private IDeviceSettingsDataAccess dataAccess => lazyDataAccess.Value;

        private ITaskManagerClient taskClient => lazyTaskClient.Value;

        private ILogger<DeviceSettingsPasswordsProtector> logger => lazyLogger.Value;

        public string SourceDeviceId { get; set; }

        public DeviceSettingsValues Values { get; set; }

        public int? TaskId { get; set; }

        public bool HidePassword { get; set; }

        public DeviceSettingsValues ProtectDeviceSettingsPasswords()
        {
            Dictionary<int, CommonPropertyInfo> propertiesInfo = propertyMap.GetBasicPropertiesInfos();

            // Keys are copied first because the loop writes back into Values while walking them.
            var settingsPropertyIds = Values.Keys.ToArray();

            DeviceSettingsValues returnedValues = new DeviceSettingsValues();

            DeviceSettingsValues settingsValues = null;
            DeviceSettingsValues advancedSettingsValues = null;

            // Deferred so the task service is queried only when a blank password has no source
            // device, and once per call at most.
            var previousValues = new Lazy<DeviceSettingsValues>(()
                => GetPreviousSetDeviceSettingsInformation(TaskId));

            for (int i = 0; i < settingsPropertyIds.Length; i++)
            {
                var id = settingsPropertyIds[i];
                var propertyValue = Values[id];

                // Ids missing from the property map count as non-password: left unchanged and
                // absent from the returned values.
                CommonPropertyInfo propertyInfo
                    = propertiesInfo.ContainsKey(id) ? propertiesInfo[id] : null;

                if (propertyInfo != null && propertyInfo.PasswordPropertyInfo.IsPassword)
                {
                    // A null value turns into a null string, so both null and empty count as blank
                    // below.
                    string settingsValue = propertyValue != null ? propertyValue.ToString() : null;
                    string protectedPassword;

                    if (!string.IsNullOrEmpty(settingsValue))
                    {
                        EncryptionDesHelper desHelper = new EncryptionDesHelper(true);
                        protectedPassword = desHelper.Protect(settingsValue, true);
                    }
                    else if (!string.IsNullOrEmpty(SourceDeviceId))
                    {
                        // The copied value is taken as stored for the source device, without
                        // encrypting it again; advanced-category properties come from the advanced
                        // settings, all others from the basic settings, each store loaded once.
                        if (propertyInfo.UICategory == DeviceSettingsUICategory.AdvancedSetting)
                        {
                            if (advancedSettingsValues == null)
                            {
                                advancedSettingsValues = dataAccess.GetAdvancedSettings(SourceDeviceId);
                            }

                            protectedPassword = advancedSettingsValues[id].ToString();
                        }
                        else
                        {
                            if (settingsValues == null)
                            {
                                settingsValues = dataAccess.GetSettings(SourceDeviceId);
                            }

                            protectedPassword = settingsValues[id].ToString();
                        }
                    }
                    else if (TaskId.HasValue)
                    {
                        // An id absent from the earlier SetDeviceSettings definition fails the
                        // whole call; a non-string earlier value becomes null through the as cast.
                        object previousPropertyValue;
                        bool success = previousValues.Value.TryGetValue(id, out previousPropertyValue);
                        if (!success)
                        {
                            throw new Exception("Can't get device setting password from previous task definitions");
                        }

                        protectedPassword = previousPropertyValue as string;
                    }
                    else
                    {
                        EncryptionDesHelper desHelper = new EncryptionDesHelper(true);
                        protectedPassword = desHelper.Protect(settingsValue, true);
                    }

                    // Example: Values {1:"abc", 2:5} with only id 1 a password leaves Values
                    // {1:protected, 2:5} and returns {1:protected}.
                    Values[id] = protectedPassword;
                    returnedValues.Add(id, protectedPassword);
                }
            }

            return returnedValues;
        }

        public void UnprotectDeviceSettingsPasswords()
        {
            Dictionary<int, CommonPropertyInfo> propertiesInfo = propertyMap.GetBasicPropertiesInfos();

            var settingsPropertyIds = Values.Keys.ToArray();

            for (int i = 0; i < settingsPropertyIds.Length; i++)
            {
                var id = settingsPropertyIds[i];
                var propertyValue = Values[id];

                CommonPropertyInfo propertyInfo = propertiesInfo.ContainsKey(id) ? propertiesInfo[id] : null;

                // Null values are skipped, but an empty string is still passed to Unprotect,
                // unlike the blank handling in protection.
                if (propertyInfo != null && propertyValue != null && propertyInfo.PasswordPropertyInfo.IsPassword)
                {
                    EncryptionDesHelper desHelper = new EncryptionDesHelper(false);
                    Values[id] = desHelper.Unprotect(propertyValue.ToString());
                }
            }
        }

        /// <summary>
        /// Reads the task's JSON definitions, takes the first SetDeviceSettings operation and
        /// deserializes its parameters to get their values; returns null when there is no task id
        /// or no such operation. The .Result call blocks until the task client answers.
        /// </summary>
        private DeviceSettingsValues GetPreviousSetDeviceSettingsInformation(int? taskId)
        {
            if (!taskId.HasValue)
            {
                return null;
            }

            TaskDetailsResult task = taskClient.GetTaskDetails(TaskId.Value).Result;

            var taskDetails = task.TaskDetails.JsonDefinitions;
            var definitions = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskDetails);

            var deviceSettingsModifyOperation = definitions.Operations
                .FirstOrDefault((op) => op.Type == OperationType.SetDeviceSettings);

            if (deviceSettingsModifyOperation == null)
            {
                logger.LogError("Cann't get task details parameters");
                return null;
            }

            SetDeviceSettingsInformation taskDetailsParameters = JsonConvert
                .DeserializeObject<SetDeviceSettingsInformation>(deviceSettingsModifyOperation.Parameters);

            return taskDetailsParameters.Values;
        }
    }
}
