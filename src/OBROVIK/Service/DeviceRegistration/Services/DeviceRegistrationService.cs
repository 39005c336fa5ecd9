/*
 * Turns device registration requests into task manager tasks, and edits or resubmits existing
 * tasks. CreateTask builds a ScheduleTaskRequest through Convert and schedules it with the task
 * manager client. Convert uses the shared builder, which copies the request settings and adds one
 * operation whose parameters are the registration settings, serialized to JSON with their
 * passwords encrypted. Convert then appends either one static-view target or one target per device
 * id. FillPasswords works in the other direction: it reads a stored task definition and decrypts
 * the saved passwords back into settings whose passwords were left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace OBROVIK.Service.DeviceRegistration.Services
{
    using Abstract;
    using TaskDetailStatusType = OBROVIK.Utility.DomainModel.TaskManager.Enum.Status;
    internal class DeviceRegistrationService : IDeviceRegistrationService
    {
        #region Private Properties

        /// <summary>
        /// Static, so every instance shares one encryptor, and Encrypt and Decrypt stay paired.
        /// </summary>
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// Resolved from the IoC container only on the first read of taskClient.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> lazyTaskClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        public DeviceRegistrationService()
        {
            
        }

        private ITaskManagerClient taskClient
        {
            get { return lazyTaskClient.Value; }
        }

        #endregion

        #region Interface Methods
        public async Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            // The device ids are copied into an array before conversion, so the sequence is
            // enumerated once.
            var result = await taskClient.ScheduleTask(Convert(request, deviceIds.ToArray(), taskType, operationType, createdByUserLogin));

            return result;
        }

        public async Task<int?> CreateTask(OperationType operationType, TaskType taskType, ScheduleTaskDeviceRegistrationRequest request, int viewId, string createdByUserLogin)
        {
            var result = await taskClient.ScheduleTask(Convert(request, viewId, taskType, operationType, createdByUserLogin));

            return result;
        }

        /// <summary>
        /// The task's current status decides the path. A task that is Cancelled, RollBackCompleted
        /// or Failed is resubmitted with the new parameters, and a task in any other status has its
        /// parameters edited in place. Either way, the task manager's integer result is returned.
        /// </summary>
        public async Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams)
        {
            var sourceTask = await taskClient.GetTaskDetails(taskId);

            if (sourceTask.TaskDetails.StatusId == (int)TaskDetailStatusType.Cancelled
                || sourceTask.TaskDetails.StatusId == (int)TaskDetailStatusType.RollBackCompleted
                || sourceTask.TaskDetails.StatusId == (int)TaskDetailStatusType.Failed)
            {
                var resubmitResult = await taskClient.ResubmitTask(taskId, taskParams);
                return resubmitResult;
            }
            var result = await taskClient.EditTaskParameters(taskId, taskParams);
            return result;
        }
        #endregion

        public ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, int viewId, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            var scheduleTask = ScheduleTaskRequest(request, taskType, operationType, createdByUserLogin);
            // A view produces exactly one target, with the view id stored as a string.
            scheduleTask.Targets.Add(new OperationTarget { Target = viewId.ToString(), TargetType = TargetType.StaticView });

            return scheduleTask;
        }

        public ScheduleTaskRequest Convert(ScheduleTaskDeviceRegistrationRequest request, IEnumerable<string> deviceIds, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            var scheduleTask = ScheduleTaskRequest(request, taskType, operationType, createdByUserLogin);

            foreach (var id in deviceIds)
            {
                // Each id becomes its own Device target, so an empty sequence leaves the task with
                // no targets.
                scheduleTask.Targets.Add(new OperationTarget { Target = id, TargetType = TargetType.Device });
            }

            return scheduleTask;
        }

        /// <summary>
        /// Restores plaintext passwords that the user left unchanged, by taking them from the
        /// stored task definition. A taskId of 0 means there is no stored task, so info is left as
        /// is.
        /// </summary>
        public void FillPasswords(int taskId, RegisterDevicesInfo info, OperationType operationType)
        {
            if (taskId == 0)
                return;

            // Loads the stored definition only when at least one password is unchanged. For
            // example, with IsUserPasswordChanged true and Proxy.PasswordChanged false, only the
            // proxy password is restored.
            if (info.IsUserPasswordChanged == false || (info.Proxy != null && info.Proxy.PasswordChanged == false))
            {
                var task = IoC.Instance().Get<ITaskDataAccess>();
                var taskParams = task.GetJsonDefinition(taskId);

                var taskJson = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskParams);
                var operations = taskJson.Operations;

                // Every operation of the requested type is applied, so if several match, the last
                // one's passwords win.
                foreach (var operation in operations)
                {
                    if (operation.Type == operationType)
                    {
                        var deviceInfo = JsonConvert.DeserializeObject<RegisterDevicesInfo>(operation.Parameters);
                        if (info.IsUserPasswordChanged == false)
                        {
                            info.Password = encryptor.Decrypt(deviceInfo.Password);
                        }
                        if (info.Proxy != null && info.Proxy.PasswordChanged == false)
                        {
                            info.Proxy.Password = encryptor.Decrypt(deviceInfo.Proxy.Password);
                        }
                    }
                }
            }
        }

        private ScheduleTaskRequest ScheduleTaskRequest(ScheduleTaskDeviceRegistrationRequest request, TaskType taskType, OperationType operationType, string createdByUserLogin)
        {
            // Casting null to string selects the string-taking Convert overload for the base
            // request.
            var scheduleForTask = request.Convert((string)null);

            scheduleForTask.Persistent = true;
            scheduleForTask.TaskType = taskType;
            // Fresh lists replace anything Convert produced, so the task holds only the operation
            // added here and the targets the caller adds.
            scheduleForTask.Operations = new List<Operation>();
            scheduleForTask.Targets = new List<OperationTarget>();
            scheduleForTask.CreatedBy = createdByUserLogin;

            scheduleForTask.Operations.Add(new Operation { Type = operationType, Parameters = GetRegisterDeviceInfo(request.RegistrationSettings) });
            scheduleForTask.SendNotification = request.IsNotified;

            return scheduleForTask;
        }

        private string GetRegisterDeviceInfo(RegisterDevicesInfo registerDevice)
        {
            // Encryption happens in place, so request.RegistrationSettings holds ciphertext after
            // this call.
            EncryptPasswords(registerDevice);
            return JsonHelpers.Serialize(registerDevice);
        }

        private void EncryptPasswords(RegisterDevicesInfo registerDevice)
        {
            registerDevice.Password = encryptor.Encrypt(registerDevice.Password);

            // The proxy is optional; without one, only the device password is encrypted.
            if (registerDevice.Proxy != null)
            {
                registerDevice.Proxy.Password = encryptor.Encrypt(registerDevice.Proxy.Password);
            }
        }
    }
}
