/*
 * Integration tests for the task manager, run over HTTP against a program started on a fixed local
 * address. The first test schedules an immediate task and polls the workers' assign route until an
 * operation comes back with a target. It then posts a progress report and a success notice,
 * checking the task's state through the client after each one. The second test only parses a
 * result JSON and needs no running program. The third schedules a daily recurring task and polls
 * the database until a second task with the same name is linked to the created view.
 */
using OBROVIK.DataAccess.Data.DeviceListView;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// A task scheduled through the services' client runs on the task manager of the started program: its Quartz job
/// puts the operation in memory, a worker (this test, over the workers' routes) takes it, reports its progress and
/// reports it finished.
/// </summary>
public class TaskManagerTests {
    /// <summary>
    /// Base address for every client and route in this class; the program started by StartTests
    /// must answer here.
    /// </summary>
    private const string Master = "http://127.0.0.1:9595";

    [Fact]
    public async Task A_scheduled_task_is_assigned_to_a_worker_and_finishes_with_its_operation() {
        // The using disposes the process handle only after the finally block has waited for the
        // program to exit.
        using var master = await StartTests.StartProgram();
        try {
            // The end user agreement is set to true before any task is scheduled, and the finally
            // block sets it back to false.
            await PostHelper.PostRequest(Master + "/system-configuration-service/set-license-agreement?isEndUserAgreed=true");
            var client = new TaskManagerClient(new RegistryClient(Master));
            var taskId = await client.ScheduleTask(new ScheduleTaskRequest {
                TaskName = "discover", Persistent = true, Schedule = TaskTrigger.Immediate, TaskType = TaskType.Discovery,
                ScheduleTime = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow),
                Targets = new List<OperationTarget> { new() { Target = "127.0.0.1", TargetType = TargetType.IpAdress } },
                Operations = new List<Operation> { new() { Type = OperationType.DocumentBoxGetAllDocuments, Parameters = "" } },
            });

            var operations = TaskRoutes.GetMainUrl(Master);
            AssignOperationResult assigned = null;
            // Polls at most 40 times with 500 ms between tries, which gives the Quartz job about
            // 20 seconds to queue the operation. The loop stops at the first reply whose Target is
            // set.
            for (var i = 0; i < 40 && assigned?.Target == null; i++) {
                await Task.Delay(500);
                // The {type} placeholder is filled with the operation type's name, so only
                // operations of the kind scheduled above can be assigned.
                assigned = await PostHelper.GetRequest<AssignOperationResult>(TaskRoutes.TaskRouteHelper(operations, "operations/{type}/assign", nameof(OperationType.DocumentBoxGetAllDocuments)));
            }
            Assert.Equal("127.0.0.1", assigned.Target.Target);
            // The operation id and kind are taken from the assignment, which ties this report to
            // the operation the worker was given.
            await PostHelper.PostRequest(TaskRoutes.TaskRouteHelper(operations, "operations/report-progress"), new OperationProgressUpdate {
                OperationId = assigned.OperationId, OperationKind = assigned.OperationKind, Progress = OperationProgress.Sixty,
            });
            var progress = await client.CheckTaskProgress(taskId);
            // With one target and one operation, a Sixty report is expected to show as 60 percent
            // while the task stays Processing. The tuple lets one assert check both values.
            Assert.Equal((Status.Processing, 60), (progress.TaskStatus, progress.PercentageDone));

            // Once its only operation succeeds, the whole task is expected to reach Succeed.
            await PostHelper.PostRequest(TaskRoutes.TaskRouteHelper(operations, "operations/notify-finished"), new OperationStatusUpdate {
                OperationId = assigned.OperationId, OperationKind = assigned.OperationKind, Status = OperationStatus.Succeed, ContinueTargetExecutionChain = true,
            });
            Assert.Equal((int)Status.Succeed, (await client.GetTaskDetails(taskId)).TaskDetails.StatusId);
            using var http = new HttpClient();
            // The progress route answers an unknown task id with a 500 status, not a 404.
            Assert.Equal(System.Net.HttpStatusCode.InternalServerError, (await http.GetAsync(TaskRoutes.TaskRouteHelper(operations, "tasks/{taskId}/progress", "999999"))).StatusCode); // an unknown task
        } finally {
            await PostHelper.PostRequest(Master + "/system-configuration-service/set-license-agreement?isEndUserAgreed=false"); // as the start test expects it
            await PostHelper.PostRequest(Master + "/service-registry/shutdown");
            // Waits at most 20 seconds for the program to exit after the shutdown request.
            master.WaitForExit(20000);
        }
    }

    [Fact]
    public void A_device_users_export_result_is_read_under_its_own_sub_operation() {
        // No program is started here, because GetResultFromJsonResult reads only the JSON it is
        // given.
        var client = new TaskManagerClient(new RegistryClient(Master));
        // AdditionalParams holds an import key and an export key. The sub-operation must pick the
        // export key's value, "file-7".
        var json = "{\"AdditionalParams\":{\"ImportDeviceUsersParseFile\":\"parsed\",\"ExportDeviceUsersFileId\":\"file-7\"}}";
        Assert.Equal("file-7", client.GetResultFromJsonResult(json, SubOperationType.ExportDeviceUsersFileId));
    }

    [Fact]
    public async Task A_recurring_task_whose_first_target_is_a_device_runs_for_its_view() {
        // Reading TestHost.Database runs TestHost's static constructor first. That creates the
        // database and the container before ViewDataAccess uses them.
        _ = TestHost.Database;
        var views = new ViewDataAccess();
        // The view goes into a new top-level folder (null parent). AddView returns a nullable id,
        // which is unwrapped here.
        var viewId = views.AddView(new DefaultViewModel { Name = "Recurring", Columns = new[] { ColumnsTypes.IPAddress } }, views.AddFolder("Floor 4", null))!.Value;
        using var master = await StartTests.StartProgram();
        try {
            await PostHelper.PostRequest(Master + "/system-configuration-service/set-license-agreement?isEndUserAgreed=true");
            // The first target is a device and the second is a view. The test checks that the run
            // is still mapped to the view.
            var taskId = await new TaskManagerClient(new RegistryClient(Master)).ScheduleTask(new ScheduleTaskRequest {
                TaskName = "daily view", Persistent = true, Schedule = TaskTrigger.Recurring, TaskType = TaskType.Discovery,
                // The daily job fires at this time's hour and minute, 30 to 90 seconds from now.
                ScheduleTime = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow.AddSeconds(90)),
                RecurringTaskSettings = new RecurringTaskSettings { Frequency = RecurringTaskScheduleType.Daily },
                Targets = new List<OperationTarget> { new() { Target = "dev-1", TargetType = TargetType.Device }, new() { Target = viewId.ToString(), TargetType = TargetType.View } },
                Operations = new List<Operation> { new() { Type = OperationType.DocumentBoxGetAllDocuments, Parameters = "" } },
            });

            object runView = null;
            // Checks once a second for up to 150 seconds. The query looks for a task with the same
            // name but a different id than the scheduled one, meaning a run the recurring job
            // created, and reads the view it is mapped to.
            for (var i = 0; i < 150 && runView == null; i++) {
                await Task.Delay(1000);
                runView = ProgramWithDevice.Scalar($"SELECT m.\"view_id\" FROM \"TaskViewMapping\" m JOIN \"Tasks\" t ON t.\"task_id\" = m.\"task_id\" WHERE t.\"task_name\" = 'daily view' AND t.\"task_id\" <> {taskId}");
            }
            Assert.Equal(viewId, runView);
        } finally {
            await PostHelper.PostRequest(Master + "/system-configuration-service/set-license-agreement?isEndUserAgreed=false");
            await PostHelper.PostRequest(Master + "/service-registry/shutdown");
            master.WaitForExit(20000);
        }
    }
}
