/*
 * Turns UI task requests into ScheduleTaskRequest objects aimed at devices or a view. The
 * device-settings overloads share ScheduleTaskRequest, which builds a persistent DeviceSettings
 * task with one SetDeviceSettings operation whose parameters are the request's Params serialised
 * to JSON. They then add one target per device id, or a single view target. The generic overloads
 * do the same for any operation and task type, with the caller supplying the parameters string and
 * persistence.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using System.Collections.Generic;
using OpsType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public static class RequestConverting
    {
		private static string setDeviceSettingsTaskName = "SetDeviceSettings";
		
        public static ScheduleTaskRequest Convert(this ScheduleTaskDeviceSettingsRequest request, string[] deviceIds)
        {
            var result = ScheduleTaskRequest(request);
			
			// Adds one DeviceId target per id in array order; duplicates are kept, and an empty
			// array leaves no targets.
			foreach(var device in deviceIds)
			{
				result.Targets.Add(new OperationTarget()
	            {
	                Target = device,
	                TargetType = TargetType.DeviceId
	            });
			}
			
			return result;
        }

        public static ScheduleTaskRequest Convert(this ScheduleTaskDeviceSettingsRequest request, int viewId)
        {
            var result = ScheduleTaskRequest(request);
            
            // The view id is sent as its decimal text in a View target.
            result.Targets.Add(new OperationTarget()
            {
                Target = viewId.ToString(),
                TargetType = TargetType.View
            });

            return result;
        }

		private static ScheduleTaskRequest ScheduleTaskRequest(ScheduleTaskDeviceSettingsRequest request)
		{
            // The request is cast to ScheduleTaskUiRequest to use that type's Convert extension
            // with the SetDeviceSettings name; the operation and target lists it returns are then
            // replaced.
            var rOriginal = (TaskUi.ScheduleTaskUiRequest) request;
            var result = rOriginal.Convert(setDeviceSettingsTaskName);
            result.Persistent = true;
            result.TaskType = TaskType.DeviceSettings;
            result.Operations = new List<Operation>();
            result.Targets = new List<OperationTarget>();
			
            // Set before serialising so that the JSON parameters carry ReplicateDeviceId as
            // SourceDeviceId; this also changes the caller's Params object.
            request.Params.SourceDeviceId = request.ReplicateDeviceId;

            result.Operations.Add(new Operation
            {
                Type = OpsType.SetDeviceSettings,
                Parameters = JsonConvert.SerializeObject(request.Params)
            });
			
            result.SendNotification = rOriginal.IsNotified;
			
			return result;
		}

        /// <summary>
        /// The name passed to the base Convert is null here, unlike the device-settings path.
        /// deviceIds is enumerated once, after the operation is added.
        /// </summary>
        public static ScheduleTaskRequest Convert(this TaskUi.ScheduleTaskUiRequest request, IEnumerable<string> deviceIds, OpsType operationType, TaskType taskType, string operationParameters = null, bool isPersistent = true)
        {
            var result = request.Convert(null);
            result.Persistent = isPersistent;
            result.TaskType = taskType;
            result.Operations = new List<Operation>();
            result.Targets = new List<OperationTarget>();

            result.Operations.Add(new Operation
            {
                Type = operationType,
                Parameters = operationParameters
            });

            foreach (var device in deviceIds)
            {
                result.Targets.Add(new OperationTarget()
                {
                    Target = device,
                    TargetType = TargetType.DeviceId
                });
            }

            return result;
        }

        public static ScheduleTaskRequest Convert(this TaskUi.ScheduleTaskUiRequest request, int viewId, OpsType operationType, TaskType taskType, string operationParameters = null, bool isPersistent = true)
        {
            var result = request.Convert(null);
            result.Persistent = isPersistent;
            result.TaskType = taskType;
            result.Operations = new List<Operation>();
            result.Targets = new List<OperationTarget>()
            {
                new OperationTarget()
                {
                    TargetType = TargetType.View,
                    Target = viewId.ToString()
                }
            };

            result.Operations.Add(new Operation
            {
                Type = operationType,
                Parameters = operationParameters
            });

            return result;
        }
    }
}
