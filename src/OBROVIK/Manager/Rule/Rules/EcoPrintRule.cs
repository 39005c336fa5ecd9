/*
 * Defines a rule whose operations turn device setting 5022 on, paired with a persistent, disabled
 * task that runs when a device is added. GetOperations asks the registry for the DeviceSettings
 * service address, posts that one setting to its settings/operations route and turns the JSON
 * reply into an operation list. GetTaskRequst builds the matching schedule request, with names
 * localized through the inherited _localizer.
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
    public class EcoPrintRule : BaseRule
    {
        protected override List<Operation> GetOperations()
        {
            IRegistryClient registryClient = IoC.Instance().Get<IRegistryClient>();
            // Blocks on the registry lookup. A failure there surfaces as an AggregateException
            // from Result and leaves the method before any request is sent.
            var serviceEndPointRegistry = registryClient.GetService(ServiceName.DeviceSettings).Result;

            string documentOperationUri = DeviceSettingsRoutes.DeviceSettingRouteHelper(serviceEndPointRegistry.ServiceEndpoint.ToString(), "settings/operations");

            DeviceSettingsConfigurationInfo featureSettings = new DeviceSettingsConfigurationInfo
            {
                DeviceSetting = new DeviceSettingsValues()
                {
                    { 5022, "On" }
                }
            };

            // The lambda serializes the settings body with Json.NET. The chain then blocks twice,
            // once for the response and once for its body, and makes no status check here before
            // the body is read.
            var result = PostHelper.PostRequest<DeviceSettingsConfigurationInfo>(documentOperationUri, featureSettings, x =>
            {
                return JsonConvert.SerializeObject(x);
            }).Result.Content.ReadAsStringAsync().Result;

            // The reply must be a JSON array of operations: a body of null yields null, and
            // malformed JSON throws.
            return JsonConvert.DeserializeObject<List<Operation>>(result);
        }

        protected override ScheduleTaskRequest GetTaskRequst()
        {
            // RunOnTrigger with a DeviceAdded trigger and TriggerSettings.All, but IsEnabled is
            // false, so the task is created inactive. One retry is allowed, with a RetryInterval
            // of 1800, against the single device target "1".
            ScheduleTaskRequest TaskRequest = new ScheduleTaskRequest()
            {
                TaskName = _localizer.Localize("LBL_TASK-NAME_ECOPRINTRULE"),
                Description = _localizer.Localize("LBL_TASK-DESCRIPTION_ECOPRINTRULE"),
                Persistent = true,
                Schedule = TaskTrigger.RunOnTrigger,
                Retries = 1,
                RetryInterval = 1800,
                IsEnabled = false,
                TaskType = TaskType.Persistent,
                CreatedBy = "admin",
                TriggerDefinition = new TriggerDefinition
                {
                    TriggerEvent = TriggerEventType.DeviceAdded,
                    TriggerSetting = TriggerSettings.All,
                },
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
