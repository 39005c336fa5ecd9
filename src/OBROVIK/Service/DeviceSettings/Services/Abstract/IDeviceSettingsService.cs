/*
 * Declares the device settings operations for the service host. They schedule get and set settings
 * tasks, read a device's current or advanced values, and convert values to and from an MSTE source
 * file. They also merge or list per-section constraints for a set of devices, validate values,
 * hide passwords, report file errors from a request, and verify a secret key. The activator binds
 * this interface to DeviceSettingsService as a singleton.
 */
using Microsoft.AspNetCore.Http.Internal;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using Microsoft.AspNetCore.Http;


namespace OBROVIK.Service.DeviceSettings.Services.Abstract
{
    public interface IDeviceSettingsService
    {
        /// <summary>
        /// The nullable task id allows no id to be returned, whereas
        /// EditOrResubmitSetDeviceSettingsTask always returns an int.
        /// </summary>
        Task<int?> CreateSetDeviceSettingsTask(ScheduleTaskRequest taskParams);
        Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams);
        Task<int?> CreateGetDeviceSettingsTask(string deviceId, string createdByUserLogin);
        Task<int?> CreateGetAdvancedSettings(string deviceId, string createdByUserLogin);
        DeviceSettingsValues GetCurrentDeviceSettings(string deviceId);
        DeviceSettingsValues GetAdvancedDeviceSettings(string deviceId);
        MsteFileResult CreateSourceFile(DeviceSettingsValues values);
        DeviceSettingsSectionsValues DeserializelizeSourceFile(string[] deviceIds, FormFile file);
        Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetMergedConstraints(string[] deviceIds);
        IDictionary<string, IEnumerable<DeviceSettingValidationInfo>> ValidateDeviceSettings(string[] deviceIds, DeviceSettingsValues settings);
        Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetAllConstraints(string[] deviceIds);
        /// <summary>
        /// Of the two overloads, this one works from a stored task id and returns that task's
        /// details asynchronously.
        /// </summary>
        Task<TaskDetailsResult> HideDeviceSettingsPasswords(int taskId);
        /// <summary>
        /// This overload returns nothing, so its only effect can be on the values object passed in.
        /// </summary>
        void HideDeviceSettingsPasswords(DeviceSettingsValues values);
        string GetErrorFileMessage(HttpRequest request);
        SecretKeyResponse VerifySecretKey(string secretKey, string clientLocale);
    }
}
