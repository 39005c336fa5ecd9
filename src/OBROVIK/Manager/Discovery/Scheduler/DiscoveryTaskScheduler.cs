/*
 * Builds a one-operation Discover task request for the task manager and returns the id that the
 * task manager client gives back. The request is named by the discovery's label, falling back to
 * the task type's name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Discovery.Scheduler
{
    /// <summary>
    /// One discovery operation over all targets, in a temporary task. The operation carries the
    /// discovery details with the passwords encrypted, as the discovery worker decrypts them.
    /// </summary>
    public class DiscoveryTaskScheduler : IDiscoveryTaskScheduler
    {
        public Task<int> ScheduleImmediateDiscoveryTask(DiscoveryDetails discoveryDetails, List<OperationTarget> discoveryTargets, string createdBy)
        {
            // Serializing and deserializing makes a deep copy, so encrypting the passwords below
            // leaves the caller's details unchanged.
            var details = JsonConvert.DeserializeObject<DiscoveryDetails>(JsonConvert.SerializeObject(discoveryDetails));
            IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;
            details.DeviceConnectionParams.LoginPassword = encryptor.Encrypt(details.DeviceConnectionParams.LoginPassword);
            details.DeviceConnectionParams.SnmpV3Password = encryptor.Encrypt(details.DeviceConnectionParams.SnmpV3Password);
            details.DeviceConnectionParams.CommandCenterPassword = encryptor.Encrypt(details.DeviceConnectionParams.CommandCenterPassword);

            // The targets go through as given, the operation parameters carry the encrypted copy
            // as JSON, and CreatedBy is passed on unchanged.
            var request = new ScheduleTaskRequest
            {
                TaskName = string.IsNullOrEmpty(discoveryDetails.Label) ? TaskType.Discovery.ToString() : discoveryDetails.Label,
                Persistent = false,
                Schedule = TaskTrigger.Immediate,
                TaskType = TaskType.Discovery,
                Targets = discoveryTargets,
                Operations = new List<Operation> { new Operation { Type = OperationType.Discover, Parameters = JsonConvert.SerializeObject(details) } },
                CreatedBy = createdBy
            };

            return IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(request);
        }
    }
}
