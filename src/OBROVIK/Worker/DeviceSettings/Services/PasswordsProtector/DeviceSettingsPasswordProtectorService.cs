/*
 * Wraps the internal password protector behind the service interface: each method builds a fresh
 * protector from its inputs and runs one protect or unprotect pass on it. The overloads differ
 * only in which optional inputs they set, a source device id and a task id, and these decide where
 * a blank password's value comes from. Protection rewrites password entries of the passed values
 * in place, so callers see the change in their own object; only ProtectGettedSettings returns the
 * result.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector
{
    public class DeviceSettingsPasswordProtectorService : IDeviceSettingsPasswordProtectorService
    {
        public void ProtectDeviceSettingsPasswords(
            ScheduleTaskDeviceSettingsRequest request)
        {
            // TaskId is set only when the request modifies an existing task, so for a new schedule
            // a blank password is never looked up in earlier task definitions.
            DeviceSettingsPasswordsProtector passwordProtector
                = new DeviceSettingsPasswordsProtector
                {
                    Values = request.Params.Values,
                    TaskId = request.ModifyTask
               ? (int?)request.TaskId : null,
                    SourceDeviceId = request.ReplicateDeviceId
                };

            passwordProtector.ProtectDeviceSettingsPasswords();
        }

        public void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId, int? taskId)
        {
            DeviceSettingsPasswordsProtector passwordProtector
                = new DeviceSettingsPasswordsProtector
                {
                    Values = values,
                    TaskId = taskId,
                    SourceDeviceId = replicateDeviceId
                };

            passwordProtector.ProtectDeviceSettingsPasswords();
        }

        public void ProtectDeviceSettingsPasswords(DeviceSettingsValues values,
            string replicateDeviceId)
        {
            DeviceSettingsPasswordsProtector passwordProtector
                            = new DeviceSettingsPasswordsProtector
                            {
                                Values = values,
                                SourceDeviceId = replicateDeviceId
                            };

            passwordProtector.ProtectDeviceSettingsPasswords();
        }

        /// <summary>
        /// With no source device, a blank password is taken from the earlier task when taskId is
        /// given, and is otherwise encrypted as it stands.
        /// </summary>
        public void ProtectDeviceSettingsPasswords(DeviceSettingsValues settings, int? taskId = null)
        {
            DeviceSettingsPasswordsProtector passwordProtector
                 = new DeviceSettingsPasswordsProtector
                 {
                     Values = settings,
                     TaskId = taskId
                 };

            passwordProtector.ProtectDeviceSettingsPasswords();
        }

        /// <summary>
        /// The returned values hold only the password entries; the same protected strings are also
        /// written back into settings.
        /// </summary>
        public DeviceSettingsValues ProtectGettedSettings(DeviceSettingsValues settings)
        {
            DeviceSettingsPasswordsProtector passwordProtector
                = new DeviceSettingsPasswordsProtector
                {
                    Values = settings
                };

            return passwordProtector.ProtectDeviceSettingsPasswords();
        }

        /// <summary>
        /// Decrypts password entries of settings in place; null values and ids unknown to the
        /// property map are left alone.
        /// </summary>
        public void UnprotectDeviceSettingsPasswords(DeviceSettingsValues settings)
        {
            DeviceSettingsPasswordsProtector passwordProtector
                = new DeviceSettingsPasswordsProtector
                {
                    Values = settings
                };

            passwordProtector.UnprotectDeviceSettingsPasswords();
        }
    }
}
