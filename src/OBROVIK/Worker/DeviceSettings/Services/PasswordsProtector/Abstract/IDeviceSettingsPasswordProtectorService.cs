/*
 * Protects and unprotects passwords held in device settings values. The overloads take a
 * replicated device id, a task id, both, or a schedule request. ProtectGettedSettings returns a
 * settings object, while the rest return nothing.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector.Abstract
{
    public interface IDeviceSettingsPasswordProtectorService
    {
        void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId, int? taskId);

        void ProtectDeviceSettingsPasswords(ScheduleTaskDeviceSettingsRequest request);

        void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId);

        /// <summary>
        /// Called with one argument, this overload is chosen with a null taskId. A literal null
        /// second argument is ambiguous with the string overload above and needs a cast.
        /// </summary>
        void ProtectDeviceSettingsPasswords(DeviceSettingsValues settings, int? taskId = null);

        DeviceSettingsValues ProtectGettedSettings(DeviceSettingsValues settings);

        void UnprotectDeviceSettingsPasswords(DeviceSettingsValues settings);
    }
}
