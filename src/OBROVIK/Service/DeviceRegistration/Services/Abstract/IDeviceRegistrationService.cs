/*
 * Declares how registration tasks are built and scheduled. CreateTask and Convert each come as a
 * pair taking either device ids or a view id. Convert turns the registration request into the
 * ScheduleTaskRequest form, which EditOrResubmitSetDeviceSettingsTask also takes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Service.DeviceRegistration.Services.Abstract
{
    /// <summary>
    /// Registration and unregistration tasks of devices or of a view, scheduled with the task manager.
    /// </summary>
    public interface IDeviceRegistrationService
    {
        Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, string createdByUserLogin);
        Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, int viewId, string createdByUserLogin);
        Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams);
        ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, int viewId, TaskType taskType, OperationType operationType, string createdByUserLogin);
        ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, TaskType taskType, OperationType operationType, string createdByUserLogin);
        /// <summary>
        /// FillPasswords returns nothing and acts on the given RegisterDevicesInfo for a task id
        /// and operation type.
        /// </summary>
        void FillPasswords(int taskId, RegisterDevicesInfo info, OperationType operationType);
    }
}
