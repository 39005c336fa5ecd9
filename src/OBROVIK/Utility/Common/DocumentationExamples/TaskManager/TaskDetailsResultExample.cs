/*
 * Builds a sample task details response for the API docs. It nests one task summary with one
 * device, and that device has a single operation result marked Failed at full progress. The task
 * summary and the per-device operation lists are separate objects that are joined only in the
 * returned TaskDetailsResult.
 */
namespace OBROVIK.Utility.Common.DocumentationExamples.TaskManager
{
    using Microsoft.AspNetCore.Mvc;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using Swashbuckle.AspNetCore.Filters;
    using System.Collections.Generic;

    public class TaskDetailsResultExample : IProvideExamples
    {
        public object GetExamples()
        {
            // The times and the status id are fixed sample literals; none of them is computed from
            // another.
            TaskListResult taskListResult = new TaskListResult
            {
                TaskId = 1,
                CreatedBy = "ExampleUser",
                CreateTime = 100000,
                IsPersistent = true,
                JsonDefinitions = "stuff",
                ScheduledTime = 100000,
                StartTime = 100000,
                StatusId = 2,
                TaskName = "example task"
            };

            List<OperationResult> operations = new List<OperationResult>
            {
                new OperationResult
                {
                    RetriesAttempted = 0,
                    OperationId = 1,
                    ResultJson = "fake json",
                    OperationType = OperationType.GetDeviceStatus,
                    Progress = OperationProgress.Hundred,
                    Status = OperationStatus.Failed
                }
            };

            // Each device entry carries its own list of operation results, and the sample uses one
            // device with one operation.
            DeviceOperationsDetails deviceDetails = new DeviceOperationsDetails
            {
                DeviceId = "test_device1",
                OperationDetails = operations,
            };

            List<DeviceOperationsDetails> deviceOperations = new List<DeviceOperationsDetails> { deviceDetails };

            return new TaskDetailsResult
            {
                TaskDetails = taskListResult,
                DeviceOperations = deviceOperations
            };
        }
    }
}
