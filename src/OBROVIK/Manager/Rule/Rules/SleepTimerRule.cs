/*
 * Defines a rule that asks the DeviceSettings service for operations setting 5030 to the number
 * 10, and describes a persistent, disabled task that runs once at a fixed time. The endpoint comes
 * from the registry on each GetOperations call, the request is posted synchronously and the JSON
 * reply becomes the operation list. Unlike the trigger-based rules, its task request has no
 * trigger definition.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.Communication.Helpers;
using Newtonsoft.Json.Linq;

namespace OBROVIK.Manager.Rule.Rules
{
    public class SleepTimerRule : BaseRule
    {
        protected override List<Operation> GetOperations()
        {
            IRegistryClient registryClient = IoC.Instance().Get<IRegistryClient>();
            // Blocks on the registry lookup; a failure surfaces as an AggregateException before
            // any post.
            var serviceEndPointRegistry = registryClient.GetService(ServiceName.DeviceSettings).Result;

            string documentOperationUri = DeviceSettingsRoutes.DeviceSettingRouteHelper(serviceEndPointRegistry.ServiceEndpoint.ToString(), "settings/operations");

            // The value is the integer 10, not the string "On" used by the other rules, so it is
            // serialized as a JSON number.
            DeviceSettingsConfigurationInfo featureSettings = new DeviceSettingsConfigurationInfo
            {
                DeviceSetting = new DeviceSettingsValues()
                {
                    { 5030, 10 }
                }
            };

            // Serializes the body with Json.NET, then waits for the response and its body text
            // without checking the status here.
            var result = PostHelper.PostRequest<DeviceSettingsConfigurationInfo>(documentOperationUri, featureSettings, x =>
            {
                return JsonConvert.SerializeObject(x);
            }).Result.Content.ReadAsStringAsync().Result;

            // A null JSON reply yields a null list; malformed text throws.
            return JsonConvert.DeserializeObject<List<Operation>>(result);
        }

        protected override ScheduleTaskRequest GetTaskRequst()
        {
            // Schedule is RunOnce with a fixed ScheduleTime and no TriggerDefinition, so this task
            // does not wait for a device event. It starts disabled and allows one retry after a
            // RetryInterval of 1800.
            ScheduleTaskRequest TaskRequest = new ScheduleTaskRequest()
            {
                TaskName = _localizer.Localize("LBL_TASK-NAME_SLEEPTIMERRULE"),
                Description = _localizer.Localize("LBL_TASK-DESCRIPTION_SLEEPTIMERRULE"),
                Persistent = true,
                Schedule = TaskTrigger.RunOnce,
                Retries = 1,
                RetryInterval = 1800,
                IsEnabled = false,
                ScheduleTime = 1599086423806,
                TaskType = TaskType.Persistent,
                CreatedBy = "admin",
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        TargetType = TargetType.Device,
                        Target = "1"
                    }
                }
            };

            return TaskRequest;
        }
    }
}
