namespace OBROVIK.Manager.Task.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Logging;

    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.Task.Models;
    using OBROVIK.Manager.Task.Comparator;
    using OBROVIK.Manager.Task.Models;
    using OBROVIK.Manager.Task.Scheduler.Abstract;
    using OBROVIK.Manager.Task.Service.Abstract;
    using OBROVIK.Manager.Task.Service.TaskFile.Exception;
    using OBROVIK.Manager.Task.TaskInMemory;
    using OBROVIK.Manager.Task.TaskInMemory.Abstract;
    using OBROVIK.Utility.Communication.Clients.Abstract;
    using OBROVIK.Utility.Common.AutomaticConfiguration;
    using OBROVIK.Utility.Common.Filters;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.DeviceList;
    using OBROVIK.Utility.DomainModel.Event;
    using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
    using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
    using OBROVIK.Utility.DomainModel.Search;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.ServiceRegistry;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.DomainModel.TaskManager.Util;
    using OBROVIK.Utility.DomainModel.TaskUi;
    using OBROVIK.Utility.DomainModel.WorkerDependentBase;
    
    using Newtonsoft.Json;

    using Utility.Ioc;
    using OBROVIK.Utility.Communication.Routes;
    using OBROVIK.Utility.Communication.Helpers;
    using Microsoft.Extensions.Caching.Memory;
    using System.Globalization;
    using OperationResult = OBROVIK.Utility.DomainModel.TaskManager.OperationResult;

    /// <summary>
    /// Task Service
    /// </summary>
    public class TaskService : ITaskService
    {
        /// <summary>
        /// Lock taken only in NotifyOperationFinished, around the check that a finished task is
        /// still in memory and its removal. Among callers sharing this object, only the first one
        /// to find the task removes it and reports the finished event. The field is per instance,
        /// not static.
        /// </summary>
        private object syncObject = new object();

        private readonly ILogger<ITaskService> logger;

        /// <summary>
        /// Not injected: the constructor reads it from the static TaskInMemoryManager.Instance, the
        /// same property that the static loops and CheckCancelingOperations use.
        /// </summary>
        private readonly ITaskInMemoryManager taskInMemoryManager;

        private readonly IRegistryClient registryClient;

        private readonly ITaskScheduler taskScheduler;

        /// <summary>
        /// Used only by DeserializelizeSourceFile to turn an uploaded file stream into a
        /// ScheduleTaskRequest.
        /// </summary>
        private readonly ITaskValuesConverter taskValuesConvertor;

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskService"/> class
        /// </summary>
        public TaskService(ILogger<ITaskService> logger, IRegistryClient registryClient, ITaskScheduler taskScheduler, ITaskValuesConverter taskValuesConvertor)
        {
            this.logger = logger;
            this.taskInMemoryManager = TaskInMemoryManager.Instance;
            this.registryClient = registryClient;
            this.taskScheduler = taskScheduler;
            this.taskValuesConvertor = taskValuesConvertor;
        }

        /// <summary>
        /// Get tasks by sub type.
        /// </summary>
        /// <param name="request">Get Task List Request</param>
        /// <param name="userLanguage">User language</param>
        /// <returns>List of tasks</returns>
        public TaskListUiResponse GetTaskListByType(GetTaskListRequest request, string userLanguage)
        {
            this.logger.LogDebug("GetTaskListByTypeService. Task type {0}", request.TaskType);

            // Data access is resolved from the IoC container on each call rather than kept in a
            // field. Most methods below do the same.
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();

            IEnumerable<string> deviceIds = null;

            // Only device-view lists that carry a view id are narrowed to devices. The view's
            // current members are fetched from the device service's "devices" route, whose
            // endpoint comes from the service registry. Both .Result calls block this thread until
            // they complete.
            if (request.TaskType == TaskTypeConstant.DeviceView && request.ViewId.HasValue)
            {
                var device = registryClient.GetService(ServiceName.DeviceService).Result;
                deviceIds = PostHelper.GetRequestParams<IEnumerable<DeviceRow>>(
                    DeviceRoutes.DeviceRouteHelper(device.ServiceEndpoint.ToString(), "devices"),
                    new Dictionary<string, string>() { { "viewId", request.ViewId.ToString() } }
                    ).Result.Select(x => x.DeviceId);
            }

            // Returns null when no search columns were given, and the data layer then receives no
            // constraints.
            var taskConstraints = this.CreateFilter(request.SearchColumns, request.Conditions, request.SearchValues, request.MatchAllCriteria, userLanguage);
            TaskListUiResponse response = null;

            // Device ids are passed only when a view was resolved. A view with no members still
            // takes this branch, with an empty array.
            if (deviceIds != null)
            {
                response = taskTableService.GetTasksByType(request, taskConstraints, userLanguage, deviceIds.ToArray());
            }
            else
            {
                response = taskTableService.GetTasksByType(request, taskConstraints, userLanguage);
            }

            // Each row's JsonDefinitions is deserialized three times here, once per helper, to
            // fill the device ids, targets and recurring settings shown in the list.
            foreach (TaskListResult task in response.Tasks)
            {
                task.deviceIds = this.GetDeviceIdsFromJsonDefinition(task);
                task.Targets = GetTargetsFromJsonDefinition(task);
                task.RecurringTaskSettings = GetScheduleTaskRequestFromJsonDefinition(task).RecurringTaskSettings;
            }

            // Percentages and time estimates are computed only for the Active list, and only when
            // it has rows.
            if (response.TaskCount != 0 && request.TaskType == TaskTypeConstant.Active)
            {
                foreach (TaskListResult task in response.Tasks)
                {
                    int numOfDevices;
                    // The helper also writes PercentageDone and TimeNeeded onto the task for
                    // processing or cancelling tasks. The two lines below write them again for
                    // every row, including rows in other statuses, for which the helper returns
                    // (0, 0).
                    var percentageAndEstimationTime = this.GetTaskProgressAndEstimatedTime(task, taskTableService, out numOfDevices);

                    task.PercentageDone = percentageAndEstimationTime.Item1;
                    // Sets a one-minute minimum unless the estimate is negative. For example,
                    // 90000 stays 90000 and -5 stays -5, while any value from 0 through 60000,
                    // such as 1500, becomes 60000. Rows that are not processing get 0 percent and
                    // 60000 this way.
                    task.TimeNeeded = percentageAndEstimationTime.Item2 > 60000 ? (long)percentageAndEstimationTime.Item2 : (long)percentageAndEstimationTime.Item2 < 0 ? (long)percentageAndEstimationTime.Item2 : 60000;
                }
            }

            return response;
        }

        /// <summary>
        /// This api is to  get the operations for particular taskid to do downlaod in csv file
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <returns>OperationDetailsDownload</returns>
        public IEnumerable<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId)
        {
            // Thin pass-through; the variable name aside, this is the task data access.
            ITaskDataAccess deviceDataAccess = IoC.Instance().Get<ITaskDataAccess>();
            return deviceDataAccess.GetOperationDetailsForDownload(taskId);
        }

        /// <summary>
        /// This api is to  get the devices in the task to do downlaod in csv file 
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="isIPTarget">IsIPTarget</param>
        /// <returns>DeviceInfoTaskResultDownload</returns>
        public IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownload(int taskId, bool isIPTarget = false)
        {
            var deviceDataAccess = IoC.Instance().Get<ITaskDataAccess>();
            IEnumerable<DeviceInfoTaskResultDownload> taskDeiceInfo = null;
            // IP targets are read from the gateway discovery records instead of the per-device
            // rows.
            if (!isIPTarget)
            {
                taskDeiceInfo = deviceDataAccess.GetDeviceInfoForTaskDownload(taskId);
            }
            else
            {
                taskDeiceInfo = deviceDataAccess.GetGatewayDiscoveryInfoForTaskDownload(taskId);
            }

            return taskDeiceInfo;
        }

        /// <summary>
        /// This api is to  get the devices in the task based on deviceId to do downlaod in csv file 
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="deviceId">Device Id</param>
        /// <returns>DeviceInfoTaskResultDownload</returns>
        public IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownloadByDeviceId(int taskId, string deviceId)
        {
            var deviceDataAccess = IoC.Instance().Get<ITaskDataAccess>();
            return deviceDataAccess.GetDeviceInfoForTaskDownloadByDeviceId(taskId, deviceId);
        }

        /// <summary>
        /// Execute a task.
        /// </summary>
        /// <param name="taskId">The id of the task to execute.</param>
        public async Task<int> ExecuteTask(int taskId)
        {
            this.logger.LogDebug($"TaskService: ExecuteTask({taskId})");

            ITaskDataAccess taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            //// Retrieve the task
            this.logger.LogDebug($"Getting task details from db for taskId:{taskId}");
            // GetTaskByTaskId also copies RecurringTaskSettings from the stored JSON onto the
            // result.
            TaskListResult task = this.GetTaskByTaskId(taskId);

            // The definition is parsed once here; if it holds a view, the rewritten form is
            // serialized back into task.JsonDefinitions below.
            ScheduleTaskRequest jsonDefinitions = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);

            //Checking if the targets contains view and resolving it to devices
            if (jsonDefinitions.Targets.Any(x => x.TargetType == TargetType.View))
            {
                this.logger.LogDebug("The operation targets contains view as target");
                // The view id is the value of the first entry in the target list.
                var viewid = jsonDefinitions.Targets.Select(x => x.Target).FirstOrDefault().ToString();
                this.logger.LogDebug("The view id in the target is" + viewid);
                var deviceIds = this.GetDeviceIdsForView(viewid);

                // Non-view targets are kept and every member of the view is appended as a Device
                // target. For example, existing device target C plus a view holding A and B
                // becomes C, A, B.
                var targets = jsonDefinitions.Targets.Where(x => x.TargetType != TargetType.View).ToList();
                foreach (var deviceId in deviceIds)
                {
                    targets.Add(new OperationTarget { TargetType = TargetType.Device, Target = deviceId });
                }

                jsonDefinitions.Targets = targets;
                string jsonDefinition = JsonConvert.SerializeObject(jsonDefinitions);
                this.logger.LogDebug("New string jsonDefinition after resolving the view to device ids:" + jsonDefinition);
                // Only the in-memory task object gets the rewritten definition. That object is
                // handed to the in-memory manager below, so the manager sees device targets
                // instead of the view.
                task.JsonDefinitions = jsonDefinition;

                // Every Device target is mapped, including ones that were in the definition before
                // the view was resolved.
                var deviceID = jsonDefinitions.Targets.Where(x=>x.TargetType==TargetType.Device).Select(x => x.Target);
                this.logger.LogDebug("Creating task device mapping after resolving view" );
                // Records which devices this run covers; later cancellation and progress code
                // reads this mapping through GetDevicesByTaskId and GetTaskDeviceMapping.
                var deviceMappingId = this.CreateTaskDeviceMapping(taskId, deviceID);
                this.logger.LogDebug("The task device mapping id returned:"+ deviceMappingId);
            }

            this.logger.LogDebug("Notify the Rule manager that the task is started");
            // The rule manager hears about the start before the task is placed in memory and
            // before any service is notified.
            this.NotifyRuleManagerTaskIsStarted(task);
            this.logger.LogDebug("Adding task to In Memory manager after Rule manager notification");
            // Must come before GetFirstOperation, which reads the task back from the in-memory
            // manager.
            this.taskInMemoryManager.AddTask(task);

            var firstOperation = this.taskInMemoryManager.GetFirstOperation(taskId);

            // call service registry
            this.logger.LogDebug("Call Service Registry to get the services for the first operation");
            // Every service the registry returns for the first operation type is told that work is
            // available.
            var services = await this.registryClient.GetServices(firstOperation);
            foreach (var service in services)
            {
                // A failure for one service is only logged, and the loop goes on to the next
                // service, so one unreachable service does not stop the task from starting.
                try
                {
                    this.logger.LogDebug($"Notify {service.ServiceName} for operation [{firstOperation.ToString()}]");
                    await PostHelper.PostRequest(WorkerDependentRoutes.GetNotifyOperationRequestedRoute(service.ServiceEndpoint.ToString()), firstOperation);
                }
                catch (Exception)
                {
                    this.logger.LogDebug("Error occured while Notifying the service:"+ service.ServiceName.ToString()+" for operation:"+ firstOperation.ToString());
                }
                
            }

            this.logger.LogDebug("Updating the task status and start time");
            // Marks the task Processing. Progress estimation and several cancellation paths check
            // for that status.
            taskTableService.UpdateTaskStatusStartTime(taskId, (int)Status.Processing);
            this.logger.LogDebug("Setting Notification in InMemory Manager");
            // Records that services were told about the first operation type, so
            // NotifyOperationFinished does not notify again for that type while the flag is set.
            // RequestAssignOperation clears the flag when it finds no operation of the type.
            this.taskInMemoryManager.SetNotification(firstOperation, true);

            // Returns 0 whenever the method completes.
            return 0;
        }

        /// <summary>
        /// Get the devices associated to the view.
        /// </summary>
        /// <returns>List of device Ids</returns>
        public List<string> GetDeviceIdsForView(string viewId)
        {
            // Same device-service lookup as in GetTaskListByType, blocking on .Result for both the
            // registry call and the HTTP request.
            var device = registryClient.GetService(ServiceName.DeviceService).Result;
            IEnumerable<string> deviceIds = PostHelper.GetRequestParams<IEnumerable<DeviceRow>>(
                    DeviceRoutes.DeviceRouteHelper(device.ServiceEndpoint.ToString(), "devices"),
                    new Dictionary<string, string>() { { "viewId", viewId } }
                    ).Result.Select(x => x.DeviceId);
            // Returns the device ids of the view as a new list.
            return deviceIds != null ? deviceIds.ToList() : null;
        }

        /// <summary>
        /// Create a new task with the given definition. Note that the task will NOT be scheduled yet.
        /// </summary>
        /// <param name="taskDefinition">The definition of the new task.</param>
        /// <returns>The id of the newly inserted task.</returns>
        public int CreateTask(CreateTask taskDefinition)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("CreateTaskService. TaskName {0}", taskDefinition.taskName);
            // Only stores the definition. ScheduleTask or ScheduleRecurringTask must run
            // afterwards for the task to get a scheduler job.
            return taskTableService.CreateTask(taskDefinition);
        }

        /// <summary>
        /// Create task view mapping.
        /// </summary>
        /// <param name="taskId">The id of the task.</param>
        /// <param name="viewId">The Id of the view.</param>
        /// <returns>Returns Task details.</returns>
        public int CreateTaskViewMapping(int taskId, int viewId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            taskTableService.CreateTaskViewMapping(taskId, viewId);
            // Returns the given task id, not anything reported by the data layer.
            return taskId;
        }

        /// <summary>
        /// Schedule a task.
        /// </summary>
        /// <param name="taskId">The id of the task to schedule.</param>
        /// <param name="isImmediate">Run task immediately.</param>
        /// <param name="scheduledTime">Schedule time for the task.</param>
        public void ScheduleTask(int taskId, bool isImmediate = true, DateTime? scheduledTime = null)
        {
            ITaskDataAccess taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            //// Schedule the task
            TaskScheduleJob job = new TaskScheduleJob
            {
                TaskId = taskId,
                Immediate = isImmediate,
                TaskScheduledTime = scheduledTime ?? DateTime.MinValue
            };

            // The scheduler returns a job id for the new job.
            string jobId = this.taskScheduler.ScheduleTaskJob(job);
            // The job id is saved on the task, so CancelQuartzScheduledJob and
            // EnableOrDisableTasks can look it up later and cancel the job.
            taskTableService.UpdateJobId(taskId, jobId);
        }

        /// <summary>
        /// Schedule recurring task.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="recurringSettings">Recurring settings.</param>
        /// <param name="time">Time.</param>
        public void ScheduleRecurringTask(int taskId, RecurringTaskSettings recurringSettings, DateTime time)
        {
            ITaskDataAccess taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // Same as ScheduleTask, except that the scheduler builds a recurring job from the
            // settings and the start time, and the id of that job is stored.
            string jobId = this.taskScheduler.ScheduleRecurringTaskJob(recurringSettings, time, taskId);
            taskTableService.UpdateJobId(taskId, jobId);
        }

        /// <summary>
        /// Create trigger data.
        /// </summary>
        /// <param name="taskId"> The id of the task which owned this trigger </param>
        /// <param name="triggerDefinition"> Stored at DB as any other triggered task </param>
        /// <returns> Task id </returns>
        public int CreateTriggerData(int taskId, TriggerDefinition triggerDefinition)
        {
            this.logger.LogDebug("CreateTriggerData for taskId {0}", taskId);

            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();

            CreateTrigger triggerRequest = new CreateTrigger();
            TriggerSettingsParams triggerSettingsa = null;

            // The trigger event, property and setting enums are stored as their integer values.
            triggerRequest.triggerTypeId = (int)triggerDefinition.TriggerEvent;
            // TrackedProperty.None means the trigger watches no device property, and it is stored
            // as a null property id.
            if (triggerDefinition.PropertyName == TrackedProperty.None)
            {
                triggerRequest.devicePropertyId = null;
            }
            else
            {
                triggerRequest.devicePropertyId = (int)triggerDefinition.PropertyName;
            }

            triggerRequest.triggerSettings = (int)triggerDefinition.TriggerSetting;
            // Each trigger setting keeps only the parameter it needs. OnEveryOccurrence keeps
            // neither parameter, NumberOfOccurrances keeps only the occurrence count, and any
            // other setting keeps only the time. The writes go into the time and occurence members
            // of a newly constructed TriggerSettingsParams, so those members must already exist
            // after construction.
            if (triggerDefinition.TriggerSetting == TriggerSettings.OnEveryOccurrence)
            {
                triggerSettingsa = new TriggerSettingsParams();
                triggerSettingsa.time.time = null;
                triggerSettingsa.occurence.occurrence = null;
            }
            else if (triggerDefinition.TriggerSetting == TriggerSettings.NumberOfOccurrances)
            {
                triggerSettingsa = new TriggerSettingsParams();
                triggerSettingsa.time.time = null;
                // The occurrence object is taken from the request by reference and replaces the
                // one the new TriggerSettingsParams held.
                triggerSettingsa.occurence = triggerDefinition.TriggerParams.occurence;
            }
            else
            {
                triggerSettingsa = new TriggerSettingsParams();
                triggerSettingsa.occurence.occurrence = null;
                // Likewise, the time object is taken from the request, after the fresh occurrence
                // member has been nulled.
                triggerSettingsa.time = triggerDefinition.TriggerParams.time;
            }

            triggerRequest.triggerSettingData = triggerSettingsa;
            triggerRequest.triggerValue = triggerDefinition.TriggerValue;

            // Returns the id the data layer assigns to the trigger record, which is logged below.
            int triggerTask = taskTableService.CreateTriggerData(taskId, triggerRequest);
            this.logger.LogDebug("TriggerTaskId created by  CreateTriggerData {0}", triggerTask);
            return triggerTask;
        }

        /// <summary>
        /// Retrieves the task entry by (UNIQUE) the task id.
        /// </summary>
        /// <param name="taskId">The id of the task.</param>
        /// <returns>Returns Task details.</returns>
        public TaskListResult GetTaskByTaskId(int taskId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetTaskByTaskIdService. TaskId {0}", taskId);
            TaskListResult response = taskTableService.GetTaskByTaskId(taskId);
            // Each lookup deserializes the JSON definition to copy its RecurringTaskSettings onto
            // the result. HandleTasksTimeLine relies on this to read the task's frequency.
            response.RecurringTaskSettings = GetScheduleTaskRequestFromJsonDefinition(response).RecurringTaskSettings;
            return response;
        }

        /// <summary>
        /// This function allows a core-worker to request an operation assignment. The task manager will try to assign an operation to the worker
        /// according to an internal logic and matching to the given request parameters.
        /// </summary>
        /// <param name="operationType">The desired operation type.</param>
        /// <returns>An operation definition if found, otherwise nulll.</returns>
        public AssignOperationResult RequestAssignOperation(OperationType operationType)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("RequestAssignOperationService. Requesting type {0}", operationType);

            AssignOperationResult assignOperationResult = null;

            OperationTarget target = null;
            int operationTaskId = -1;
            int operationDefinitionId = -1;
            // The in-memory manager picks the next operation of this type and reports its target,
            // its task id and its stored operation id through the out parameters. The two ids
            // start at -1 here, and the branch at the bottom treats an operation id of -1 as
            // having no database row yet.
            var operationDefinition = this.taskInMemoryManager.GetOperationByType(operationType, out target, out operationTaskId, out operationDefinitionId);
            if (operationDefinition == null)
            {
                this.logger.LogDebug("RequestAssignOperationService. No operations of this type, rejecting request");
                // Clearing the flag lets NotifyOperationFinished notify services again the next
                // time an operation of this type becomes next. The empty result, with default
                // values, tells the caller there is nothing to do.
                this.taskInMemoryManager.SetNotification(operationType, false);
                assignOperationResult = new AssignOperationResult();
                return assignOperationResult;
            }

            this.logger.LogDebug("RequestAssignOperation. Getting task by Id: {0}", operationTaskId);
            // The task is read straight from the data layer, so its status includes cancellations
            // written by UpdateTaskToCancelled.
            TaskListResult task = taskTableService.GetTaskByTaskId(operationTaskId);
            this.logger.LogDebug("RequestAssignOperation. Retrieved task by Id: {0}", operationTaskId);

            // An operation of a cancelled or cancelling task is not handed out. It is moved to the
            // finished list for its target in memory, and the task is closed once none of its
            // operations is still processing.
            if (task.StatusId == (int)Status.Cancelling || task.StatusId == (int)Status.Cancelled)
            {
                this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationTaskId, target.Target);
                this.logger.LogDebug("RequestAssignOperationService. Task {0} of this operation type has been cancelled", operationTaskId);

                // Persistent and temporary tasks check different operation tables for work still
                // in progress. A task that is already Cancelled only has its operation discarded.
                if (task.StatusId == (int)Status.Cancelling && task.IsPersistent)
                {
                    if (!taskTableService.IsTaskOperationsProcessing(operationTaskId))
                    {
                        // Closing removes the task from memory, writes Cancelled as the final
                        // status, and reports the finished event to the rule manager.
                        this.taskInMemoryManager.RemoveTask(operationTaskId);
                        taskTableService.UpdateTaskStatusAfterAllOperationsFinished(operationTaskId, (int)Status.Cancelled);
                        this.CheckAndSendPersistentTempTaskFails(operationTaskId, task.IsPersistent);
                    }
                }
                else if (task.StatusId == (int)Status.Cancelling && !task.IsPersistent && !taskTableService.IsTempTaskOperationsProcessing(operationTaskId))
                {
                    this.taskInMemoryManager.RemoveTask(operationTaskId);
                    taskTableService.UpdateTaskStatusAfterAllOperationsFinished(operationTaskId, (int)Status.Cancelled);
                    this.CheckAndSendPersistentTempTaskFails(operationTaskId, false);
                }

                // Recurses to look for another operation of the same type. Each pass discards one
                // operation of a cancelled task, so the recursion ends when an operation of a live
                // task turns up or when none of this type remains.
                return this.RequestAssignOperation(operationType);
            }

            // The operation already has a row, so that row is reset to Processing with zero
            // progress and empty status info, in the table matching the task kind, instead of
            // inserting a new one.
            if (operationDefinitionId != -1)
            {
                this.logger.LogDebug("RequestAssignOperationService. Valid operation found in db.");
                this.logger.LogDebug("RequestAssignOperation. Creating AssignOperationResult");
                // The result carries the stored row id, the target, the definition's parameters
                // and whether the row is persistent or temporary. The worker echoes that kind back
                // in NotifyOperationFinished.
                assignOperationResult = new AssignOperationResult()
                {
                    OperationId = operationDefinitionId,
                    Target = target,
                    OperationKind = task.IsPersistent ? OperationKind.Persistant : OperationKind.Temporary,
                    Parameters = operationDefinition.Parameters,
                    Type = operationType
                };
                this.logger.LogDebug("RequestAssignOperation. Setting operation initial status - Operation Id: {0} | Operation Kind: {1} | Task Id: {2}", assignOperationResult.OperationId, assignOperationResult.OperationKind.ToString(), operationTaskId);
                if (task.IsPersistent)
                {
                    taskTableService.UpdateOperationStatus(operationDefinitionId, OperationKind.Persistant, OperationStatus.Processing, OperationProgress.Zero, OperationStatusInfo.Empty);
                }
                else
                {
                    taskTableService.UpdateOperationStatus(operationDefinitionId, OperationKind.Temporary, OperationStatus.Processing, OperationProgress.Zero, OperationStatusInfo.Empty);
                }
            }
            else
            {
                // No row exists yet, so one is inserted in the persistent or the temporary
                // operation table. It starts with the definition's retry count, zero progress and
                // Processing status.
                this.logger.LogDebug("RequestAssignOperationService. Valid operation found, inputting to db.");
                int operationId = -1;
                if (task.IsPersistent)
                {
                    CreateOperation createOperation = new CreateOperation
                    {
                        operationType = operationType,
                        progress = 0,
                        retryAttempts = operationDefinition.Retries,
                        taskId = operationTaskId,
                        status = (int)OperationStatus.Processing,
                        target = target.Target,
                        TargetType = target.TargetType,
                    };
                    // The id returned by the insert becomes the operation id handed to the worker.
                    operationId = taskTableService.CreateOperation(createOperation);
                }
                else
                {
                    this.logger.LogDebug("RequestAssignOperation. Creating TempOperation to Target Device: {0} | Operation type: {1} | Task Id: {2}", target.Target, operationType.ToString(), operationTaskId);
                    CreateTempOperation createTempOperation = new CreateTempOperation
                    {
                        operationType = operationType,
                        retryAttempts = operationDefinition.Retries,
                        taskId = operationTaskId,
                        target = target.Target,
                        TargetType = target.TargetType,
                        progress = 0,
                        status = (int)OperationStatus.Processing
                    };
                    operationId = taskTableService.CreateTempOperation(createTempOperation);
                    this.logger.LogDebug("RequestAssignOperation. Created TempOperation Operation Id: {0}", operationId);
                }

                // Stores the new row id in memory against this task and target.
                this.taskInMemoryManager.SetOperationId(operationTaskId, target.Target, operationId);
                this.logger.LogDebug("RequestAssignOperation. Saved Operation to TaskInMemoryManager");
                // Built field by field, but it holds the same content as the result for an
                // existing row above.
                assignOperationResult = new AssignOperationResult();
                assignOperationResult.OperationId = operationId;
                assignOperationResult.OperationKind = task.IsPersistent ? OperationKind.Persistant : OperationKind.Temporary;
                assignOperationResult.Target = target;
                assignOperationResult.Parameters = operationDefinition.Parameters;
                assignOperationResult.Type = operationType;
                this.logger.LogDebug("RequestAssignOperation. Created AssignOperationResult to Worker");
            }

            this.logger.LogDebug("RequestAssignOperationService. Operation id {0} succesfully assigned", assignOperationResult.OperationId);
            return assignOperationResult;
        }

         /// <summary>
        /// Edit a task.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="task">The task.</param>
        /// <returns>True if the edit successfull.</returns>
        public bool EditTask(int taskId, CreateTask task)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("EditTaskSerivce. Task id {0}", task);
            return taskTableService.EditTask(taskId, task);
        }

        /// <summary>
        /// Create task time line.
        /// </summary>
        /// <param name="taskId">Task ID.</param>
        /// <param name="scheduledDates">Scheduled Dates.</param>
        /// <returns>True if the edit successfull.</returns>
        public bool CreateTaskTimeLine(int taskId, List<DateTime> scheduledDates)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("CreateTaskTimeLine. Task id {0}", taskId);
            return taskTableService.CreateTaskTimeLine(taskId, scheduledDates);
        }

        /// <summary>
        /// Deletes the given tasks if they are not currently running.
        /// </summary>
        /// <param name="tasks">collection of tasks.</param>
        /// <returns>returns true if the delete succeed.</returns>
        public bool DeleteTasks(int[] tasks)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("DeleteTasksSerivce. TaskIds {0}", tasks);
            // Reads the current status of every requested task before deleting anything.
            Dictionary<int, Status> statusDict = taskTableService.GetTasksStatus(tasks);

            // Deletion is all or nothing: one Processing task among the ids throws
            // ArgumentException, and nothing is deleted. Tasks in other statuses, including
            // Cancelling, do not block deletion here.
            if (statusDict.Any(x => x.Value == Status.Processing))
            {
                // Only the first processing id found is named in the exception message.
                int inProgressId = statusDict.Where(x => x.Value == Status.Processing).FirstOrDefault().Key;
                this.logger.LogWarning("DeleteTaskService. Tried to delete taskId {0} while it is processing", inProgressId);
                throw new ArgumentException(string.Format("Cannot delete currently running task {0}", inProgressId));
            }

            // Deletes all given tasks in one data-layer call.
            taskTableService.DeleteTasks(tasks);
            this.logger.LogWarning("DeleteTaskService. Successfully deleted tasks");
            return true;
        }

        /// <summary>
        /// Update a task to be cancelled.
        /// </summary>
        /// <param name="taskIds">The task ids.</param>
        /// <returns>The number of affected tasks.</returns>
        public int UpdateTaskToCancelled(int[] taskIds)
        {
            var dbService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("UpdateTaskToCancelledService. Updating tasks {0} to cancelled", taskIds);

            // The status change happens first, and the tasks are reloaded afterwards so the loop
            // below sees the new status.
            var numOfAffectedTasks = dbService.UpdateTaskToCancelling(taskIds);

            var tasks = dbService.GetTasksByIds(taskIds);

            foreach (var task in tasks)
            {
                // Only persistent tasks that are now Cancelling or Cancelled get placeholder rows.
                // Temporary tasks are skipped.
                if (!task.IsPersistent) { continue; }
                if (task.StatusId != (int)Status.Cancelling && task.StatusId != (int)Status.Cancelled) {  continue; }
                var jsonDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                if (jsonDefinition.Targets != null)
                {
                    // If any target is a view, the whole target list is replaced by the devices
                    // mapped to the task at start, so expected operations are counted per device.
                    if (jsonDefinition.Targets.Any(x => x.TargetType == TargetType.View))
                    {
                        var deviceIds = dbService.GetDevicesByTaskId(task.TaskId);
                        jsonDefinition.Targets = deviceIds.Select(x => new OperationTarget { TargetType = TargetType.Device, Target = x }).ToList();
                    }
                }

                var operationTypes = jsonDefinition.Operations.Select(_ => _.Type).ToList();
                // Builds every pair of target and operation type the task should produce; for
                // example, 2 targets and 3 operation types give 6 pairs.
                var expectedOperations = jsonDefinition.Targets.SelectMany(_ => operationTypes, (target, type) => new Tuple<OperationTarget, OperationType>(target, type));
                // Pairs that already have a stored row, read from the download query, converted to
                // the same tuple shape.
                var executedOperations = dbService.GetOperationDetailsForDownload(task.TaskId).ToList().Select(_ => new Tuple<OperationTarget, OperationType>(new OperationTarget() { Target = _.target, TargetType = (TargetType)_.targetType }, (OperationType)_.operation_type));
                // Removes the pairs that already have a row, comparing them with
                // CancelledOperationComparator. With 6 expected and 2 recorded, 4 rows are
                // inserted below as Cancelled with TaskCancelledByUser, so the task's results
                // cover every pair.
                var operationsToPutIntoDb = expectedOperations.Except(executedOperations, new CancelledOperationComparator());
                foreach (var operation in operationsToPutIntoDb)
                {
                    var operationCreate = new CreateCancelledOperations
                    {
                        operationType = operation.Item2,
                        progress = 0,
                        retryAttempts = 0,
                        taskId = task.TaskId,
                        status = (int)OperationStatus.Cancelled,
                        target = operation.Item1.Target,
                        TargetType = operation.Item1.TargetType,
                        StatusInfo = OperationStatusInfo.TaskCancelledByUser
                    };
                    dbService.CreateCancelledOperation(operationCreate);
                }
            }

            // Returns the count from the status update, not the number of placeholder rows
            // inserted.
            return numOfAffectedTasks;
        }

        /// <summary>
        /// Report an operation's progress.
        /// </summary>
        /// <param name="progress">The operation progress update.</param>
        /// <returns>The number of affected tasks.</returns>
        public int ReportOperationProgress(OperationProgressUpdate progress)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("ReportOperationProgressService. Reporting operation id {0} with progress {1}", progress.OperationId, progress.Progress);

            return taskTableService.UpdateOperationProgress(progress);
        }

        /// <summary>
        /// Register an operation as finished.
        /// </summary>
        /// <param name="operationStatus">The operation status definition.</param>
        /// <returns>The number of affected tasks.</returns>
        public int NotifyOperationFinished(OperationStatusUpdate operationStatus)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("NotifyOperationFinishedService. Operation id {0} is reporting finish with status {1}.", operationStatus.OperationId, operationStatus.Status);

            OperationInfo operationInfo = null;
            // Handles a failure that must not continue the target's chain. With no retries left,
            // the operation fails and every remaining operation type for the target is recorded as
            // Failed with SkippedBecauseOfDependency. With IgnoreRetrySettings set, the operation
            // fails at once. Otherwise one retry is used up and processing stops.
            if (!operationStatus.ContinueTargetExecutionChain && operationStatus.Status == OperationStatus.Failed)
            {
                if (operationStatus.OperationKind == OperationKind.Persistant)
                {
                    operationInfo = taskTableService.GetTaskDeviceByOperationId(operationStatus.OperationId);
                    // Retries are counted down in the stored row: 2 means two more attempts, and 0
                    // means this failure is final.
                    if (operationInfo.retryAttempts == 0)
                    {
                        taskTableService.UpdateOperationStatus(operationStatus, (int)OperationProgress.Hundred);
                        // The remaining types come from the in-memory definition for this task and
                        // target. Each one gets a row at 100 percent, so it counts as done but
                        // failed.
                        var remainingOperationTypes = this.taskInMemoryManager.GetRemainingOperationTypes(operationInfo.taskId, operationInfo.target);
                        foreach (var remainingType in remainingOperationTypes)
                        {
                            CreateCancelledOperations createCancelledOperation = new CreateCancelledOperations();
                            createCancelledOperation.operationType = remainingType;
                            createCancelledOperation.progress = (int)OperationProgress.Hundred;
                            createCancelledOperation.retryAttempts = 0;
                            createCancelledOperation.taskId = operationInfo.taskId;
                            createCancelledOperation.status = (int)OperationStatus.Failed;
                            createCancelledOperation.target = operationInfo.target;
                            createCancelledOperation.TargetType = TargetType.Device;
                            createCancelledOperation.StatusInfo = OperationStatusInfo.SkippedBecauseOfDependency;

                            // These rows are written through the cancelled-operation insert but
                            // with Failed status. The final task status below counts failed
                            // operations.
                            taskTableService.CreateCancelledOperation(createCancelledOperation);
                        }
                    }
                    else if (operationStatus.IgnoreRetrySettings)
                    {
                        this.logger.LogDebug("NotifyOperationFinishedService. Failing operation {0}", operationStatus.OperationId);
                        taskTableService.UpdateOperationStatus(operationStatus, (int)OperationProgress.Hundred);
                        // Ignoring retry settings fails the operation immediately, even when
                        // retries remain, and moves it to finished for its target.
                        this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationInfo.taskId, operationInfo.target);
                    }
                    else
                    {
                        this.logger.LogDebug("NotifyOperationFinishedService. Retrying operation {0}", operationStatus.OperationId);
                        // Decrements the stored retries, resets progress to zero, keeps the
                        // reported status info, and clears this target's current running operation
                        // in memory. Returning 0 right after means the task is neither advanced
                        // nor closed by this report.
                        taskTableService.UpdateOperationRetryAttempts(operationInfo.retryAttempts - 1, operationStatus.OperationId, (int)OperationProgress.Zero, operationStatus.StatusInfo);
                        this.taskInMemoryManager.RemoveCurrentRunningOp(operationInfo.taskId, operationInfo.target);
                        return 0;
                    }
                }
                else
                {
                    // Temporary operations follow the same three cases using the temporary tables.
                    operationInfo = taskTableService.GetTempOperationInfo(operationStatus.OperationId);
                    if (operationInfo.retryAttempts == 0)
                    {
                        taskTableService.UpdateTempOperationResult(operationStatus, (int)OperationProgress.Hundred);
                        var remainingOperationTypes = this.taskInMemoryManager.GetRemainingOperationTypes(operationInfo.taskId, operationInfo.target);
                        foreach (var remainingType in remainingOperationTypes)
                        {
                            CreateTempOperation createCancelledOperation = new CreateTempOperation();
                            createCancelledOperation.operationType = remainingType;
                            createCancelledOperation.retryAttempts = 0;
                            createCancelledOperation.taskId = operationInfo.taskId;
                            createCancelledOperation.target = operationInfo.target;
                            createCancelledOperation.TargetType = TargetType.Device;
                            createCancelledOperation.status = (int)OperationStatus.Failed;
                            createCancelledOperation.progress = (int)OperationProgress.Hundred;
                            // Here the status info goes through the integer statusInfo field of
                            // CreateTempOperation.
                            createCancelledOperation.statusInfo = (int)OperationStatusInfo.SkippedBecauseOfDependency;
                            taskTableService.CreateTempOperation(createCancelledOperation);
                        }
                    }
                    else if (operationStatus.IgnoreRetrySettings)
                    {
                        this.logger.LogDebug("NotifyOperationFinishedService. Failing operation {0}", operationStatus.OperationId);
                        taskTableService.UpdateTempOperationResult(operationStatus, (int)OperationProgress.Hundred);
                        this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationInfo.taskId, operationInfo.target);
                    }
                    else
                    {
                        this.logger.LogDebug("NotifyOperationFinishedService. Retrying operation {0}", operationStatus.OperationId);
                        int remainingRetries = operationInfo.retryAttempts - 1;
                        // The temporary retry update receives only the remaining count and the id;
                        // progress and status info are not passed.
                        taskTableService.UpdateTempOperationRetryAttempts(remainingRetries, operationStatus.OperationId);
                        this.taskInMemoryManager.RemoveCurrentRunningOp(operationInfo.taskId, operationInfo.target);
                        return 0;
                    }
                }
            }
            else if (operationStatus.OperationKind == OperationKind.Persistant)
            {
                if (!this.PersistantOperationFinished(operationStatus, out operationInfo))
                {
                    return 0;
                }
            }
            else if (operationStatus.OperationKind == OperationKind.Temporary)
            {
                if (!this.TempOperationFinished(operationStatus, out operationInfo))
                {
                    return 0;
                }
            }

            // Reloads the task so the cancellation checks below use its current stored status.
            TaskListResult task = this.GetTaskByTaskId(operationInfo.taskId);

            // While a task is cancelling, finished operations do not lead to new ones. The task is
            // closed as Cancelled only when none of its operations is still processing; otherwise
            // a later finish report or the monitor loop closes it.
            if (task.StatusId == (int)Status.Cancelling && task.IsPersistent)
            {
                if (!taskTableService.IsTaskOperationsProcessing(operationInfo.taskId))
                {
                    this.taskInMemoryManager.RemoveTask(operationInfo.taskId);
                    taskTableService.UpdateTaskStatusAfterAllOperationsFinished(operationInfo.taskId, (int)Status.Cancelled);
                    this.CheckAndSendPersistentTempTaskFails(operationInfo.taskId, task.IsPersistent);
                }

                return 0;
            }

            // Same rule for temporary tasks, checked against the temporary operation table.
            if (task.StatusId == (int)Status.Cancelling && !task.IsPersistent)
            {
                if (!taskTableService.IsTempTaskOperationsProcessing(operationInfo.taskId))
                {
                    this.taskInMemoryManager.RemoveTask(operationInfo.taskId);
                    taskTableService.UpdateTaskStatusAfterAllOperationsFinished(operationInfo.taskId, (int)Status.Cancelled);
                    this.CheckAndSendPersistentTempTaskFails(operationInfo.taskId, false);
                }

                return 0;
            }

            // Asks memory for this target's next operation type. The value is used only if the
            // task as a whole is not finished.
            var operationType = this.taskInMemoryManager.GetNextOperation(operationInfo.taskId, operationInfo.target);
            if (!this.taskInMemoryManager.IsTaskFinished(operationInfo.taskId))
            {
                // If finished all operarions for the target 
                if (operationType == OperationType.NoOperation)
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Operation with target id {0} has finished all operations", operationInfo.target);
                    return 0;
                }

                // Services are notified at most once per operation type while the flag is set.
                // When it is already set, nothing is posted.
                if (!this.taskInMemoryManager.IsNotificationSent(operationType))
                {
                    // than notify service registry
                    this.logger.LogDebug("NotifyOperationFinishedSerivce. Notifying services of type {0}", operationType);
                    var services = this.registryClient.GetServices(operationType).Result;
                    foreach (var service in services)
                    {
                        // Each post blocks on .Result, and its response is discarded.
                        _ = PostHelper.PostRequest(WorkerDependentRoutes.GetNotifyOperationRequestedRoute(service.ServiceEndpoint.ToString()), operationType).Result;
                    }

                    // Set only after every post has returned.
                    this.taskInMemoryManager.SetNotification(operationType, true);
                }
            }
            else
            {
                // finished all operations, update task and remove
                // read operations statuses from db to ensure correct status of the task after it finishes
                this.logger.LogDebug("NotifyOperationFinishedService. Task id {0} has finished.", operationInfo.taskId);

                // Failed operations are counted in the table that matches the task kind.
                int numOfFailedOperations = 0;
                if (task.IsPersistent)
                {
                    numOfFailedOperations = taskTableService.GetFailedOperationsCount(operationInfo.taskId);
                }
                else
                {
                    numOfFailedOperations = taskTableService.GetFailedTempOperationsCount(operationInfo.taskId);
                }

                // Any failed operation makes the task Failed; otherwise it is Succeed. A
                // persistent task becomes Succeed_Skipped instead when at least one operation
                // succeeded with a skip; for example, 0 failed and 2 skipped gives
                // Succeed_Skipped.
                int statusAfterAllOperationsFinish = numOfFailedOperations > 0 ? (int)Status.Failed : (int)Status.Succeed;
                if (task.IsPersistent && statusAfterAllOperationsFinish == (int)Status.Succeed && taskTableService.GetSucceedSkippedOperationCount(operationInfo.taskId) > 0)
                {
                    statusAfterAllOperationsFinish = (int)Status.Succeed_Skipped;
                }

                // The final status is written before the lock is taken, so concurrent finishers
                // may both write it. Only the memory removal and the event below are guarded.
                taskTableService.UpdateTaskStatusAfterAllOperationsFinished(operationInfo.taskId, statusAfterAllOperationsFinish);

                lock (this.syncObject)
                {
                    // A task already gone from memory was closed by another caller that held the
                    // lock first, so no second finished event is sent.
                    if (!this.taskInMemoryManager.IsTaskExist(operationInfo.taskId))
                    {
                        this.logger.LogDebug("Task doesn't exist in Memory any more. Notification has been sent. Ignoring Rule Manager notification.");
                        return 0;
                    }

                    this.taskInMemoryManager.RemoveTask(operationInfo.taskId);
                    this.CheckAndSendPersistentTempTaskFails(operationInfo.taskId, task.IsPersistent);
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets the tasks status by task ids.
        /// </summary>
        /// <param name="taskIds">The tasks ids.</param>
        /// <returns>Task status.</returns>
        public Dictionary<int, Status> GetTasksStatus(int[] taskIds)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetTaskStatusService. Getting statuses for tasks {0}", taskIds);

            return taskTableService.GetTasksStatus(taskIds);
        }

        /// <summary>
        /// Get details for a given task id.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="includeResult">bool to get full result.</param>
        /// <returns>The task details.</returns>
        public TaskDetailsResult GetTaskDetails(int taskId, bool includeResult = false)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetTaskDetailsService. Getting details for task {0}, includeResult is {1}", taskId, includeResult);
            // One entry per device is collected here, from stored rows or from placeholders.
            List<DeviceOperationsDetails> deviceOperationsWizardView = new List<DeviceOperationsDetails>();
            TaskListResult taskDetails = taskTableService.GetTaskByTaskId(taskId);
            // Device ids come from the task's stored device mapping, not from the JSON definition.
            taskDetails.deviceIds = taskTableService.GetDevicesByTaskId(taskId);
            taskDetails.Targets = GetTargetsFromJsonDefinition(taskDetails);
            bool taskTypeView = false;

            // The definition is parsed once more here for recurring settings, view, trigger and,
            // in the OnHold branch, operations.
            ScheduleTaskRequest json = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskDetails.JsonDefinitions);
            taskDetails.RecurringTaskSettings = json.RecurringTaskSettings;

            if (json.Targets != null)
            {
                if (json.Targets.Any(x => x.TargetType == TargetType.View))
                {
                    // The view id is the first target's value parsed as an integer, and the view's
                    // stored name is shown.
                    int viewId = int.Parse(json.Targets.FirstOrDefault().Target.ToString());
                    taskDetails.ViewName = taskTableService.GetViewName(viewId);
                    taskTypeView = true;
                }
            }

            // Triggered tasks expose their trigger event as an integer for the UI.
            if (json.Schedule == TaskTrigger.Trigerred)
            {
                taskDetails.TriggerEvent = (int)json.TriggerDefinition.TriggerEvent;
            }

            // Tasks that have run have stored operation rows. An OnHold task has none, so the else
            // branch builds placeholders from the definition.
            if (taskDetails.StatusId != (int)Status.OnHold)
            {
                // The data layer returns pairs of device id and operation result. Grouping by
                // device and folding the groups into the list gives one DeviceOperationsDetails
                // per device, in the order each device first appears.
                taskTableService.GetTaskDetails(taskId, includeResult)
                                .GroupBy(_ => _.Key)                                // group by device id
                                .Aggregate(deviceOperationsWizardView,
                                (x, y) =>
                                {
                                    DeviceOperationsDetails deviceOperationsDetails = new DeviceOperationsDetails
                                    {
                                        DeviceId = y.Key,                           // deviceId
                                        OperationDetails = y.Select(_ => _.Value)   // converts grou to List<OperationDetails>
                                    };

                                    x.Add(deviceOperationsDetails);
                                    return x;
                                });

                if (taskDetails.StatusId == (int)Status.Processing)
                {
                    // Its return value is not used.
                    this.CalculateNumberOfDb(taskDetails);
                    int numOfDevices;
                    // For Processing tasks the helper also writes PercentageDone and a TimeNeeded
                    // with the one-minute minimum onto taskDetails. The lines below overwrite both
                    // with the raw tuple, so TimeNeeded here has no minimum.
                    var percentageAndEstimationTime = this.GetTaskProgressAndEstimatedTime(taskDetails, taskTableService, out numOfDevices);
                    taskDetails.PercentageDone = percentageAndEstimationTime.Item1;
                    taskDetails.TimeNeeded = (long)percentageAndEstimationTime.Item2;
                }
            }
            else
            {
                List<OperationResult> operationResult = new List<OperationResult>();
                // One NotStarted result per defined operation, each with OperationId -1. The same
                // list object is shared by every device entry created below.
                foreach (Operation operationTask in this.GetOperationsFromJsonDefinition(taskDetails))
                {
                    operationResult.Add(new OperationResult
                    {
                        OperationId = -1,
                        OperationType = operationTask.Type,
                        Progress = OperationProgress.Zero,
                        RetriesAttempted = 0,
                        ResultJson = string.Empty,
                        Status = OperationStatus.NotStarted,
                        StatusInfo = OperationStatusInfo.Empty,
                    });
                }

                foreach (var deviceId in taskDetails.deviceIds)
                {
                    deviceOperationsWizardView.Add(new DeviceOperationsDetails
                    {
                        DeviceId = deviceId,
                        OperationDetails = operationResult
                    });
                }

                // A task with no mapped devices still shows its operations, under one entry whose
                // device id is null.
                if (deviceOperationsWizardView.Count == 0)
                {
                    deviceOperationsWizardView.Add(new DeviceOperationsDetails
                    {
                        DeviceId = null,
                        OperationDetails = operationResult
                    });
                }
            }

            // For view tasks, the device ids are replaced by the view's current members from the
            // device service, so the base-info lookup below covers those members. Stored entries
            // for devices no longer in the view keep empty model, serial and IP.
            if (taskTypeView)
            {
                string? viewId = json.Targets.Select(_ => _.Target).FirstOrDefault().ToString();
                IEnumerable<DeviceRow> devices = PostHelper.GetRequestParams<IEnumerable<DeviceRow>>(
                    DeviceRoutes.DeviceRouteHelper(this.registryClient.GetService(ServiceName.DeviceService).Result.ServiceEndpoint.ToString(), "devices"),
                    new Dictionary<string, string>() { { "viewId", viewId } }
                    ).Result;
                taskDetails.deviceIds = devices.Select(x => x.DeviceId);
            }

            // Base info for all ids comes back from one POST to the device service's
            // devices/baseinfo route.
            if (taskDetails.deviceIds.Count() > 0)
            {
                var baseInfos = PostHelper.PostRequestWithResponse<IEnumerable<string>, IEnumerable<DeviceBaseInfoLight>>(
                       DeviceRoutes.DeviceRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DeviceService).Result.ServiceEndpoint.ToString(), "devices/baseinfo"),
                       taskDetails.deviceIds
                ).Result;

                if (baseInfos != null)
                {
                    foreach (DeviceOperationsDetails deviceOperations in deviceOperationsWizardView)
                    {
                        // Placeholder entries with a null device id, and devices without a
                        // base-info match, keep their fields empty.
                        if (deviceOperations.DeviceId != null)
                        {
                            DeviceBaseInfoLight baseInfoRow = baseInfos.FirstOrDefault(_ => _.DeviceId == deviceOperations.DeviceId);
                            if (baseInfoRow != null)
                            {
                                deviceOperations.ModelName = baseInfoRow.ModelName;
                                deviceOperations.SerialNumber = baseInfoRow.SerialNumber;
                                deviceOperations.DeviceIp = baseInfoRow.IpAddress;
                            }
                        }
                    }
                }
            }

            TaskDetailsResult taskDetailsResult = new TaskDetailsResult
            {
                TaskDetails = taskDetails,
                DeviceOperations = deviceOperationsWizardView
            };
            return taskDetailsResult;   
        }

        /// <summary>
        /// Get details for a given task id.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="includeResult">bool to get full result.</param>
        /// <returns>The task details.</returns>
        public TaskDetailsResult GetTaskDetailsByDeviceId(int taskId, string deviceId, bool includeResult = false)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetTaskDetailsByDeviceIdService. Getting details for task {0} and device {1}, includeResult is {2}", taskId, deviceId, includeResult);
            // Operation results for one device come from the data layer.
            var operationDetails = taskTableService.GetTaskDetailsByDeviceId(taskId, deviceId, includeResult);
            // A missing base-info record leaves model, serial and IP null in the entry below.
            var deviceInfo = taskTableService.GetBaseInfo(deviceId);
            TaskDetailsResult taskDetailsResult = new TaskDetailsResult();
            // The collection expression builds a single-entry list holding this device.
            taskDetailsResult.DeviceOperations = [new DeviceOperationsDetails()
            {
                DeviceId = deviceId,
                ModelName = deviceInfo?.ModelName,
                SerialNumber = deviceInfo?.SerialNumber,
                DeviceIp = deviceInfo?.IpAddress,
                OperationDetails = operationDetails.ToList()
            }];
            return taskDetailsResult;
        }

        /// <summary>
        /// Get task progress in percentage and estimated time in miliseconds.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <returns>Tuple of percentage and estimated time.</returns>
        public Tuple<int, long> GetTaskProgressInPercentageAndEstimatedTime(int taskId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetTaskProgressInPercentageAndEstimatedTime. Getting estimation times for task {0}", taskId);
            TaskListResult task = taskTableService.GetTaskByTaskId(taskId);

            int numOfDevices;
            // Returns the raw estimate in milliseconds, truncated to long, so 1234.9 becomes 1234.
            // The one-minute minimum used in the task list does not apply to the returned value.
            var percentageAndEstimatedTime = this.GetTaskProgressAndEstimatedTime(task, taskTableService, out numOfDevices);
            return new Tuple<int, long>(percentageAndEstimatedTime.Item1, (long)percentageAndEstimatedTime.Item2);
        }

        /// <summary>
        /// Create task to device mapping.
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="targets">The device to map the task to.</param>
        public int CreateTaskDeviceMapping(int taskId, IEnumerable<string> targets)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("CreateTaskDeviceMapping. TaskName {0}", taskId);
            return taskTableService.CreateTaskDeviceMapping(taskId, targets);
        }

        /// <summary>
        /// Create triggered task to device mapping.
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="targets">The device to map the task to.</param>
        public int CreateTriggeredTaskDeviceMapping(int taskId, IEnumerable<string> targets)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("CreateTriggerTaskDeviceMapping. TaskName {0}", taskId);
            return taskTableService.CreateTriggeredTaskDeviceMapping(taskId, targets);
        }

        /// <summary>
        /// Get temp operations by task id.
        /// </summary>
        /// <param name="taskId">task id</param>
        /// <returns>List of TempOperationResult</returns>
        public IEnumerable<TempOperationResult> GetTempOperationByTaskId(int taskId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetTempOperationByTaskId. Task {0}", taskId);
            return taskTableService.GetTempOperationByTaskId(taskId);
        }

        /// <summary>
        /// Enable or disable tasks.
        /// </summary>
        /// <param name="tasksIds">The tasks ids to enable/disable.</param>
        /// <param name="toggle">Indicates action - enable or disable.</param>
        public void EnableOrDisableTasks(int[] tasksIds, bool toggle)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // A null id array does nothing, although data access has already been resolved.
            if (tasksIds == null)
            {
                return;
            }

            // The enabled flag is written first; scheduling or cancelling jobs follows.
            taskTableService.EnableOrDisableTasks(tasksIds, toggle);

            if (toggle)
            {
                TaskScheduleJob job = null;
                var tasks = taskTableService.GetTasksByIds(tasksIds);
                foreach (var task in tasks)
                {
                    var scheduleTaskRequest = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                    // Only tasks that are not triggered get a job, scheduled as non-immediate at
                    // their stored ScheduledTime, which is converted from milliseconds. Such tasks
                    // must have a ScheduledTime, since .Value is read.
                    if (scheduleTaskRequest.Schedule != TaskTrigger.Trigerred)
                    {
                        job = new TaskScheduleJob
                        {
                            TaskId = task.TaskId,
                            Immediate = false,
                            TaskScheduledTime = DateTimeUtil.MilliSecToDateTime(task.ScheduledTime.Value)
                        };

                        // The new job id replaces the stored one, so it can be cancelled when the
                        // task is disabled again.
                        taskTableService.UpdateJobId(task.TaskId, this.taskScheduler.ScheduleTaskJob(job));
                    }
                }
            }
            else
            {
                // Disabling cancels every stored job id that is not empty, then clears the job ids
                // on the tasks.
                List<string?> jobIds = taskTableService.GetQuartzJobIdsByTaskIds(tasksIds);
                this.taskScheduler.CancelScheduledTaskJobs(jobIds.Where(x => !string.IsNullOrEmpty(x)).ToArray());
                taskTableService.DeleteJobIdByTaskIds(tasksIds);
            }
        }

        /// <summary>
        /// Validating should task be enabled or not.
        /// </summary>
        /// <param name="taskIds">The tasks ids to validate.</param>
        public bool ValidateEnabledTasks(int[] taskIds)
        {
            // Never changes; the loop returns false on the first failing task.
            bool response = true;
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();

            if (taskIds == null)
            {
                return false;
            }

            var tasks = taskTableService.GetTasksByIds(taskIds);
            foreach (var task in tasks)
            {
                // A non-triggered task with zero targets makes the whole request invalid.
                // Triggered tasks pass whatever their target count. The definition is deserialized
                // twice for this check.
                if (JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions).Schedule != TaskTrigger.Trigerred
                    && JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions).Targets.Count == 0)
                {
                    return false;
                }
            }

            return response;
        }

        /// <summary>
        /// Cancel task.
        /// </summary>
        /// <param name="taskIds">The tasks ids to cancel.</param>
        public void CancelQuartzScheduledJob(int[] taskIds)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            List<string?> quartzJobIds = taskTableService.GetQuartzJobIdsByTaskIds(taskIds);
            // Cancels the jobs like disabling does, but the stored job ids are left on the tasks.
            this.taskScheduler.CancelScheduledTaskJobs(quartzJobIds.Where(_ => !string.IsNullOrEmpty(_)).ToArray());
        }

        /// <summary>
        /// Get operations progress.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// /// <param name="type">operation type.</param>
        /// <returns>Collection of device id and operation progress.</returns>
        public OperationProgressResult GetOperationProgressByTaskId(int taskId, int? type)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("GetOperationProgressByTaskIdService. Getting operation progress for task {0}", taskId);
            var operationProgress = taskTableService.GetOperationProgressByTaskId(taskId);

            // Collapses the per-operation rows into one entry per device. The first row for a
            // device supplies its model, serial, IP and retry mode.
            var uniqueDevices = new Dictionary<string, TaskDeviceStatus>();
            foreach (var progress in operationProgress.DeviceProgress)
            {
                if (!uniqueDevices.TryGetValue(progress.DeviceId, out TaskDeviceStatus val))
                {
                    val = new TaskDeviceStatus
                    {
                        ModelName = progress.ModelName,
                        Status = progress.Status,
                        DeviceId = progress.DeviceId,
                        SerialNumber = progress.SerialNumber,
                        DeviceIp = progress.DeviceIp,
                        InRetryMode = progress.InRetryMode
                    };
                    uniqueDevices[progress.DeviceId] = val;
                }

                // The status kept is the highest numeric Status value among the device's rows;
                // rows with values 1 and 3 leave 3.
                if (progress.Status > val.Status)
                {
                    val.Status = progress.Status;
                }
            }

            operationProgress.TaskDeviceStatus = uniqueDevices.Values;

            TaskListResult task = taskTableService.GetTaskByTaskId(taskId);
            int numOfDevices = 0;
            // For view tasks that are processing or cancelling, numOfDevices comes back as the
            // view's mapped device count; otherwise it is -1.
            var percentageAndEstimationTime = this.GetTaskProgressAndEstimatedTime(task, taskTableService, out numOfDevices);
            operationProgress.PecentageDone = percentageAndEstimationTime.Item1;
            operationProgress.TimeNeeded = (long)percentageAndEstimationTime.Item2;
            operationProgress.TaskName = task.TaskName;
            operationProgress.DeviceCount = uniqueDevices.Count;
            operationProgress.CreatedBy = task.CreatedBy;
            operationProgress.DateCreated = task.CreateTime;
            operationProgress.EndTime = task.FinishTime;
            operationProgress.StartTime = task.StartTime;
            operationProgress.ScheduledTime = task.ScheduledTime;
            operationProgress.TaskStatusId = task.StatusId;
            var taskObject = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            operationProgress.RecurringTaskSettings = taskObject.RecurringTaskSettings;
            if (taskObject.Targets != null)
            {
                if (taskObject.Targets.Any(x => x.TargetType == TargetType.View))
                {
                    // The view id is the first target's value parsed as an integer, as in
                    // GetTaskDetails.
                    int viewId = int.Parse(taskObject.Targets.FirstOrDefault().Target.ToString());
                    operationProgress.ViewName = taskTableService.GetViewName(viewId);
                }   
            }

            if (taskObject.Schedule == TaskTrigger.Trigerred)
            {
                operationProgress.TriggerEvent = (int)taskObject.TriggerDefinition.TriggerEvent;
            }

            // Without a type filter, a cumulative percentage is built per operation type; with
            // one, only that type's device rows are kept.
            if (type == null)
            {
                List<OperationProgressAndEstTime> operationCumulativeProgress = new List<OperationProgressAndEstTime>();
                var operationsTypeList = operationProgress.DeviceProgress.Select(_ => _.DetailedStatus).Distinct();
                // Falls back to the definition's target count when no view count is known.
                int numOfNotFailedDevices = numOfDevices > 0 ? numOfDevices : taskObject.Targets.Count;
                foreach (var opType in operationsTypeList)
                {
                    // Progress is summed per operation type and divided as integers; for example,
                    // 100, 50 and 0 over 3 devices gives 50.
                    var operationTypeProgress = operationProgress.DeviceProgress.Where(_ => _.DetailedStatus == opType).Sum(_ => (int)_.Progress) / numOfNotFailedDevices;
                    operationCumulativeProgress.Add(new OperationProgressAndEstTime
                    {
                        Type = opType,
                        Percentage = operationTypeProgress,
                    });
                }

                operationProgress.OperationCumulativeProgress = operationCumulativeProgress;
            }
            else
            {
                // Keeps only the device rows whose DetailedStatus has the given numeric value; no
                // cumulative list is built in this case.
                operationProgress.DeviceProgress = operationProgress.DeviceProgress.Where(_ => (int)_.DetailedStatus == type.Value);
            }

            return operationProgress;
        }

        /// <summary>
        /// Get temp Operations type list.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <returns>Collection of type of temp operations.</returns>
        public IEnumerable<OperationResult> GetTempOperationsByTaskId(int taskId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            return taskTableService.GetTempOperationsByTaskId(taskId);
        }

        /// <summary>
        /// Helper function for translating the database targets.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <returns>Target info.</returns>
        private int CalculateNumberOfDb(TaskListResult task)
        {
            ScheduleTaskRequest taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            // Number of expected operation rows: 4 targets and 2 operations give 8.
            return taskDefinition.Targets.Count * taskDefinition.Operations.Count;
        }

        /// <summary>
        /// Helper function for translating the database targets.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <returns>Target info.</returns>
        private IEnumerable<string> GetDeviceIdsFromJsonDefinition(TaskListResult task)
        {
            ScheduleTaskRequest taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            // A definition with no targets yields an empty list rather than null.
            if (taskDefinition.Targets == null)
            {
                return new List<string>();
            }

            // Returns only Device targets, with duplicates removed. The query is lazy, so it runs
            // again each time the result is enumerated.
            return taskDefinition.Targets
                .Where(_ => _.TargetType == TargetType.Device)
                .Select(_ => _.Target).Distinct();
        }

        /// <summary>
        /// Helper function for translating the database targets.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <returns>Target info.</returns>
        private ScheduleTaskRequest GetScheduleTaskRequestFromJsonDefinition(TaskListResult task)
        {
            // Parses the stored definition on every call; nothing is cached.
            return JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
        }

        /// <summary>
        /// Helper function for translating the database targets.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <returns>Target info.</returns>
        private IEnumerable<Operation> GetOperationsFromJsonDefinition(TaskListResult task)
        {
            return JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions).Operations;
        }

        /// <summary>
        /// Takes the first View target's value and parses it as an integer. A definition with no
        /// targets, or a missing or empty value, gives null.
        /// </summary>
        private int? GetSingleDeviceIdFromJsonDefinition(TaskListResult task)
        {
            ScheduleTaskRequest taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            string? deviceId = taskDefinition.Targets != null ? taskDefinition.Targets.Where(_ => _.TargetType == TargetType.View).Select(_ => _.Target).FirstOrDefault()  : null;
            if (string.IsNullOrEmpty(deviceId)) { return null; }
            return int.Parse(deviceId);
        }

        private List<OperationTarget> GetTargetsFromJsonDefinition(TaskListResult task)
        {
            ScheduleTaskRequest taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            if (taskDefinition.Targets == null)
            {
                return new List<OperationTarget>();
            }

            // Returns the deserialized list itself, or a new empty list when the definition has
            // none.
            return taskDefinition.Targets;
        }

        /// <summary>
        /// Fills task.deviceIds and task.Targets from the definition, then picks a display type by
        /// the first rule that matches. The order is any view, then any device, then network, then
        /// zone or zone group, then IP address or model name. The chosen info is stored on the task
        /// and also returned.
        /// </summary>
        private TargetTypeInfo GetTargetTypeAndInfo(TaskListResult task, ITaskDataAccess dbService)
        {
            TargetTypeInfo targetTypeInfo = null;
            task.deviceIds = this.GetDeviceIdsFromJsonDefinition(task);
            task.Targets = GetTargetsFromJsonDefinition(task);
            if (task.Targets.Count > 0)
            {
                if (task.Targets.Any(x => x.TargetType == TargetType.View))
                {
                    // A view shows its stored name; the id is the first target's value parsed as
                    // an integer.
                    int viewId = int.Parse(task.Targets.FirstOrDefault().Target.ToString());
                    targetTypeInfo = new TargetTypeInfo();
                    targetTypeInfo.TargetInfo = dbService.GetViewName(viewId);
                    targetTypeInfo.TargetDisplayType = TargetDisplayType.View;
                    task.TargetTypeInfo = targetTypeInfo;
                }
                else if (task.Targets.Any(x => x.TargetType == TargetType.Device))
                {
                    var countDeviceTargets = task.Targets.Where(x => x.TargetType == TargetType.Device).Count();
                    // A single device target shows that device's model, serial number and IP from
                    // the data layer, and a missing record leaves them null. The device id is read
                    // from the first target in the list.
                    if (countDeviceTargets == 1)
                    {
                        string? deviceId = task.Targets.FirstOrDefault().Target;
                        DeviceBaseInfoLight device = dbService.GetBaseInfo(deviceId);
                        targetTypeInfo = new TargetTypeInfo();
                        targetTypeInfo.TargetInfo = device?.ModelName;
                        targetTypeInfo.SerialNumber = device?.SerialNumber;
                        targetTypeInfo.DeviceIp = device?.IpAddress;
                        targetTypeInfo.TargetDisplayType = TargetDisplayType.SerialNumber;
                        task.TargetTypeInfo = targetTypeInfo;
                    }
                    else
                    {
                        targetTypeInfo = new TargetTypeInfo();
                        // Several device targets show only their count as text, for example "3".
                        targetTypeInfo.TargetInfo = countDeviceTargets.ToString();
                        targetTypeInfo.TargetDisplayType = TargetDisplayType.Devices;
                        task.TargetTypeInfo = targetTypeInfo;
                    }
                }
                else if (task.Targets.Any(x => x.TargetType == TargetType.Network))
                {
                    // Network, zone and address or model targets all show the Devices display type
                    // with empty text.
                    targetTypeInfo = new TargetTypeInfo();
                    targetTypeInfo.TargetInfo = string.Empty;
                    targetTypeInfo.TargetDisplayType = TargetDisplayType.Devices;
                    task.TargetTypeInfo = targetTypeInfo;
                }
                else if (task.Targets.Any(x => x.TargetType == TargetType.Zone || x.TargetType == TargetType.ZoneGroup))
                {
                    targetTypeInfo = new TargetTypeInfo();
                    targetTypeInfo.TargetInfo = string.Empty;
                    targetTypeInfo.TargetDisplayType = TargetDisplayType.Devices;
                    task.TargetTypeInfo = targetTypeInfo;
                }
                else if (task.Targets.Any(x => x.TargetType == TargetType.IpAdress || x.TargetType == TargetType.ModelName))
                {
                    targetTypeInfo = new TargetTypeInfo();
                    targetTypeInfo.TargetInfo = string.Empty;
                    targetTypeInfo.TargetDisplayType = TargetDisplayType.Devices;
                    task.TargetTypeInfo = targetTypeInfo;
                }
            }
            else
            {
                // With no targets, the task's info is cleared and null is returned. If there are
                // targets but none of the rules matches, null is returned and the task's info is
                // left as it was.
                task.TargetTypeInfo = null;
            }

            return targetTypeInfo;
        }

        /// <summary>
        /// Computes progress only for Processing or Cancelling tasks. Any other status returns (0,
        /// 0) with numOfDevices set to -1, and the task is left untouched.
        /// </summary>
        private Tuple<int, double> GetTaskProgressAndEstimatedTime(TaskListResult task, ITaskDataAccess dbService, out int numOfDevices)
        {
            Tuple<int, double> percentageAndEstTime = new Tuple<int, double>(0, 0);
            numOfDevices = -1;
            if (task.StatusId == (int)Status.Processing || task.StatusId == (int)Status.Cancelling)
            {
                List<KeyValuePair<int, string>> deviceMapping = new List<KeyValuePair<int, string>>();
                // Display info already on the task is reused; otherwise it is computed, which also
                // fills the task's targets and device ids.
                TargetTypeInfo taskDisplayInfo = task.TargetTypeInfo != null ? task.TargetTypeInfo : this.GetTargetTypeAndInfo(task, dbService);
                if (taskDisplayInfo.TargetDisplayType == TargetDisplayType.View)
                {
                    // For views, the device count comes from the stored task-to-device mapping,
                    // because the definition holds one view target instead of devices.
                    deviceMapping = dbService.GetTaskDeviceMapping(new List<int>() { task.TaskId });
                    numOfDevices = deviceMapping.Count;
                }

                if (taskDisplayInfo.TargetDisplayType == TargetDisplayType.View)
                {
                    // Passes the number of mapping entries keyed by this task's id as the device
                    // count.
                    percentageAndEstTime = this.GetTaskProgressAndEstimatedTime(task, dbService, deviceMapping.Where(_ => _.Key == task.TaskId).Count());
                }
                else
                {
                    // For other target types, the count falls back to the definition's target
                    // count inside the overload.
                    percentageAndEstTime = this.GetTaskProgressAndEstimatedTime(task, dbService);
                }

                task.PercentageDone = percentageAndEstTime.Item1;
                // Writes the percentage, and the same one-minute minimum as GetTaskListByType,
                // onto the task itself. The returned tuple keeps the raw estimate.
                task.TimeNeeded = percentageAndEstTime.Item2 > 60000 ? (long)percentageAndEstTime.Item2 : (long)percentageAndEstTime.Item2 < 0 ? (long)percentageAndEstTime.Item2 : 60000;
            }

            return percentageAndEstTime;
        }

        /// <summary>
        /// Without a deviceCount, the definition's target count is used as the number of devices.
        /// </summary>
        private Tuple<int, double> GetTaskProgressAndEstimatedTime(TaskListResult task, ITaskDataAccess dbService, int? deviceCount = null)
        {
            ScheduleTaskRequest taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            // Progress rows for this one task, with the flag argument set to true.
            var operationsProgress = dbService.GetTaskListOperationsProgress(new List<int>() { task.TaskId }, true);
            var operationsInfo = this.CalculateOperationsInfo(task);
            IEnumerable<OperationType> operationsArray = operationsInfo.Item1;
            int numberOfDevices = deviceCount ?? operationsInfo.Item2;

            double estimatedTime = 0;
            // If any progress row has neither a start nor a finish time, the whole estimate
            // switches to the first-operation formula. The number of slots is operation types
            // times devices, for example 3 × 4 = 12.
            if (operationsProgress.Any(_ => _.StartTime == DateTime.MinValue && _.FinishTime == DateTime.MinValue))
            {
                return this.GetFirstOperationProgressAndEstimatedTime(operationsProgress, operationsArray.Count() * numberOfDevices, task.StartTime);
            }

            List<double> prevAvgOpsTimes = new List<double>();
            // Sums one duration estimate per operation type, in definition order.
            foreach (var operation in operationsArray)
            {
                var operationsWithProgress = operationsProgress.Where(_ => _.Type == operation);
                if (operationsWithProgress.Count() > 0)
                {
                    var avgOperationTime = this.GetOperationProgressAndEstimatedTime(operationsWithProgress, numberOfDevices, taskDefinition.RetryInterval);
                    estimatedTime += avgOperationTime;
                    prevAvgOpsTimes.Add(avgOperationTime);
                }
                else
                {
                    // A type with no rows yet is assumed to take the average of the estimates so
                    // far, or 0 when it is the first type.
                    if (prevAvgOpsTimes.Count < 1)
                    {
                        prevAvgOpsTimes.Add((double)0);
                    }

                    estimatedTime += prevAvgOpsTimes.Average();
                }
            }

            // The percentage done is the sum of all row percentages divided, as integers, by the
            // number of slots. For example, 2 types × 3 devices with percentages summing to 300
            // gives 300 / 6 = 50.
            return new Tuple<int, double>(operationsProgress.Sum(_ => _.Percentage) / (operationsArray.Count() * numberOfDevices), estimatedTime);
        }

        private Tuple<IEnumerable<OperationType>, int> CalculateOperationsInfo(TaskListResult task)
        {
            ScheduleTaskRequest taskDefinition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
            return new Tuple<IEnumerable<OperationType>, int>(taskDefinition.Operations.Select(_ => _.Type), taskDefinition.Targets.Count());
        }

        private double GetOperationProgressAndEstimatedTime(IEnumerable<OperationProgressAndEstTime> opProgress, int numOfDevices, int retryInterval)
        {
            // One TimeSpan tick is 100 nanoseconds, so the divisions by 10000 below turn ticks
            // into milliseconds.
            long retryIntrevalTicks = TimeSpan.FromSeconds(retryInterval).Ticks;
            List<OperationProgressAndEstTime> finishedDevices = opProgress.Where(_ => (_.Status == OperationStatus.Succeed || _.Status == OperationStatus.Failed) && _.Percentage == 100).ToList();
            // Average duration of the targets that finished this operation, whether it succeeded
            // or failed, at 100 percent.
            double prefinishedDevicesAvgEstTime = finishedDevices.Any() ? finishedDevices.Average(_ => _.FinishTime.Ticks - _.StartTime.Ticks) / 10000 : 0;

            List<OperationProgressAndEstTime> inProgressDevices = opProgress.Where(_ => _.Status == OperationStatus.Processing).ToList();
            // Extrapolates each running target with non-zero progress p: remaining time = elapsed
            // × (1 − p) / p. At 25 percent after 30 seconds, that gives 90 seconds left. Targets
            // still at 0 percent are ignored.
            double inProgressDevicesAvgEstTime = !inProgressDevices.Any(_ => _.Percentage != 0) ? 0 : inProgressDevices.Where(_ => _.Percentage != 0).Average(_ => (1 - (_.Percentage / 100d)) * (DateTime.UtcNow.Ticks - _.StartTime.Ticks) / (_.Percentage / 100d)) / 10000;

            // Rows that failed at 0 percent with no retries left.
            List<OperationProgressAndEstTime> retryingDevices = opProgress.Where(_ => _.Status == OperationStatus.Failed && _.RetriesLeft < 1 && _.Percentage == 0).ToList();
            // The time since the latest failure among those rows, or the full retry interval when
            // there are none.
            long retryDevicesMaxFinishTicks = retryingDevices.Any() ? DateTime.UtcNow.Ticks - retryingDevices.Max(_ => _.FinishTime.Ticks) : retryIntrevalTicks;
            // Averages the two estimates, with an empty set counting as 0, and adds the part of
            // the retry interval still left since the last failure. For example, finished 40000 ms
            // and running 20000 ms give 30000, plus a 60 s interval minus 20 s since the failure,
            // for 70000 ms in total. With no such failures, the second term is 0.
            return ((prefinishedDevicesAvgEstTime + inProgressDevicesAvgEstTime) / 2) + ((retryIntrevalTicks - retryDevicesMaxFinishTicks) / 10000);
        }

        /// <summary>
        /// Estimate used before every operation has a time. Remaining time = (100 × slots − summed
        /// percentages) / summed percentages × milliseconds since the task started.
        /// </summary>
        private Tuple<int, double> GetFirstOperationProgressAndEstimatedTime(IEnumerable<OperationProgressAndEstTime> progress, int totalNumberOfTasks, long? startTime)
        {
            Tuple<int, double> currentPercentageAndEstimation = new Tuple<int, double>(0, 0);
            // No rows at all gives (0, 0).
            if (progress.Count() == 0)
            {
                return currentPercentageAndEstimation;
            }

            int totalProgress = progress.Sum(_ => _.Percentage);

            // No progress yet also gives (0, 0), which keeps the formula below from dividing by
            // zero.
            if (totalProgress == 0)
            {
                return currentPercentageAndEstimation;
            }

            // The task's start time is stored in milliseconds and must be set here, since .Value
            // is read.
            DateTime startTimeFromTask = DateTimeUtil.MilliSecToDateTime(startTime.Value);
            TimeSpan taskInProgress = DateTime.UtcNow.Subtract(startTimeFromTask);
            // With 4 slots, a sum of 100 and 60 s elapsed: (400 − 100) / 100 × 60000 = 180000 ms.
            double estimatedTime = ((double)(100 * totalNumberOfTasks - totalProgress) / totalProgress) * new TimeSpan(taskInProgress.Ticks).TotalMilliseconds;

            // The percentage uses integer division, so the same example gives 100 / 4 = 25.
            return new Tuple<int, double>(totalProgress / totalNumberOfTasks, estimatedTime);
        }

        /// <summary>
        /// Reports a finished event for the task to the rule manager. The method does not look at
        /// the task's outcome; it is called both after cancellation and after completion. The event
        /// model is serialized to JSON into the event's Value, and its type is set on both the
        /// inner model and the wrapper.
        /// </summary>
        private void CheckAndSendPersistentTempTaskFails(int taskId, bool isPersistent)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            var ruleManagerClient               = IoC.Instance().Get<IRuleManagerClient>();

            ApplicationEvent eventArgs = new ApplicationEvent();
            if (isPersistent)
            {
                // Persistent tasks list their operation types from the persistent operation table.
                List<OperationType> operationTypes = taskTableService.GetOperationTypeByTaskId(taskId);
                PersisTaskFinishedEventModel persisTaskFinishedEventModel = new PersisTaskFinishedEventModel
                {
                    TaskId           = taskId,
                    OperationTypes = operationTypes
                };
                persisTaskFinishedEventModel.EventType = ApplicationEventType.PersistentTaskFinished;

                ApplicationEventArgs applicationEvent = new ApplicationEventArgs
                {
                    Value            = JsonConvert.SerializeObject(persisTaskFinishedEventModel)
                };

                eventArgs.EventArgs = applicationEvent;
                eventArgs.EventType      = ApplicationEventType.PersistentTaskFinished;
            }
            else
            {
                // Temporary tasks list their types from the temporary operation table.
                List<OperationType> operationTypes = taskTableService.GetTempOperationTypeByTaskId(taskId);
                TempTaskFinishedEventModel tempTaskFinishedEventModel = new TempTaskFinishedEventModel
                {
                    TaskId           = taskId,
                    OperationTypes = operationTypes
                };
                tempTaskFinishedEventModel.EventType = ApplicationEventType.TempTaskFinished;

                ApplicationEventArgs applicationEvent = new ApplicationEventArgs
                {
                    Value            = JsonConvert.SerializeObject(tempTaskFinishedEventModel)
                };
                eventArgs.EventArgs = applicationEvent;
                eventArgs.EventType      = ApplicationEventType.TempTaskFinished;
            }

            ruleManagerClient.ReportEvent(eventArgs);
        }

        /// <summary>
        /// Reports a started event to the rule manager. It has the same shape as the finished
        /// event, with operation types taken from the JSON definition rather than from stored rows.
        /// </summary>
        private void NotifyRuleManagerTaskIsStarted(TaskListResult task)
        {
            this.logger.LogDebug("Entering NotifyRuleManagerTaskIsStarted.TaskId:" + task.TaskId.ToString());
            var taskTableService                = IoC.Instance().Get<ITaskDataAccess>();
            var ruleManagerClient               = IoC.Instance().Get<IRuleManagerClient>();

            IEnumerable<OperationType> operationTypes = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions)
                                                        .Operations.Select(_ => _.Type);
            ApplicationEvent eventArgs = new ApplicationEvent();
            if (task.IsPersistent)
            {
                this.logger.LogDebug("NotifyRuleManagerTaskIsStarted-The task is persistent task.TaskId:" + task.TaskId.ToString());
                PersisTaskStartedEventModel persisTaskStartedEventModel = new PersisTaskStartedEventModel
                {
                    TaskId           = task.TaskId,
                    OperationTypes = operationTypes
                };
                persisTaskStartedEventModel.EventType = ApplicationEventType.PersistentTaskStarted;

                ApplicationEventArgs applicationEvent = new ApplicationEventArgs
                {
                    Value = JsonConvert.SerializeObject(persisTaskStartedEventModel)
                };
                eventArgs.EventArgs = applicationEvent;
                eventArgs.EventType = ApplicationEventType.PersistentTaskStarted;
            }
            else
            {
                this.logger.LogDebug("NotifyRuleManagerTaskIsStarted-The task is temporary task.TaskId:" + task.TaskId.ToString());
                TempTaskStartedEventModel tempTaskStartedEventModel = new TempTaskStartedEventModel
                {
                    TaskId = task.TaskId,
                    OperationTypes = operationTypes
                };
                tempTaskStartedEventModel.EventType = ApplicationEventType.TempTaskStarted;

                ApplicationEventArgs applicationEvent = new ApplicationEventArgs
                {
                    Value = JsonConvert.SerializeObject(tempTaskStartedEventModel)
                };
                eventArgs.EventArgs = applicationEvent;
                eventArgs.EventType = ApplicationEventType.TempTaskStarted;
            }

            this.logger.LogDebug("NotifyRuleManagerTaskIsStarted-Reporting to Rule Manager about application event type:" + eventArgs.EventType.ToString());
            ruleManagerClient.ReportEvent(eventArgs);
        }

        /// <summary>
        /// Runs until the process ends and never returns normally, so it needs a thread of its own.
        /// It waits 30 seconds before each pass and swallows any exception so the loop keeps going.
        /// </summary>
        internal static void RunRefusedOperationsLoop()
        {
            while (true)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(30));
                try
                {
                    // Blocks this thread until the async pass completes.
                    NotifyRefusedOperations().Wait();
                }
                catch (Exception)
                {
                }
            }
        }

        public static async Task NotifyRefusedOperations()
        {
            // Static, so it reads the in-memory manager and resolves the registry client and
            // logger itself.
            var taskInMemoryManager = TaskInMemoryManager.Instance;
            var registryClient = IoC.Instance().Get<IRegistryClient>();
            var logger = IoC.Instance().Get<ILogger<ITaskService>>();

            // Each refused operation type is announced again to every service the registry returns
            // for it.
            var operationTypes = taskInMemoryManager.GetAllRefusedOperations();
            foreach (var operationType in operationTypes)
            {
                // A failure is logged per type, and the next type is still tried.
                try
                {
                    var services = await registryClient.GetServices(operationType);

                    foreach (var service in services)
                    {
                        await PostHelper.PostRequest(WorkerDependentRoutes.GetNotifyOperationRequestedRoute(service.ServiceEndpoint.ToString()), operationType);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError($"NotifyRefusedOperations(): Exception Message: {e.Message}");
                    logger.LogError($"NotifyRefusedOperations(): Exception Stack Trace: {e.StackTrace}");
                    logger.LogError($"NotifyRefusedOperations(): Exception Inner Exception: {e.InnerException}");
                }
            }
        }

        /// <summary>
        /// Every minute, fails timed-out operations and then closes cancelling tasks. An exception
        /// from the first check skips the second until the next round.
        /// </summary>
        internal static void RunOperationMonitorLoop()
        {
            while (true)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromMinutes(1));
                try
                {
                    CheckOperationTimeout();
                    CheckCancelingOperations();
                }
                catch (Exception)
                {
                }
            }
        }

        public static void CheckOperationTimeout()
        {
            var logger = IoC.Instance().Get<ILogger<ITaskService>>();
            // Static, so it resolves the task service from the container and routes each timed-out
            // operation through NotifyOperationFinished.
            var taskService = IoC.Instance().Get<ITaskService>();
            logger.LogDebug($"CheckOperationTimeout(): Check operation timeout");

            var timeoutOperations = TaskInMemoryManager.Instance.GetTimeoutOperations();
            foreach (var operation in timeoutOperations)
            {
                // Reported as a failure that does not continue the chain. One retry is used if any
                // remain; otherwise the operation fails and the target's remaining operation types
                // are recorded as skipped by dependency.
                taskService.NotifyOperationFinished(new OperationStatusUpdate() { ContinueTargetExecutionChain = false, IgnoreRetrySettings = false, OperationId = operation.Id, OperationKind = operation.Kind, Result = null, Status = OperationStatus.Failed, StatusInfo = OperationStatusInfo.OperationTimeout });
                logger.LogWarning($"Force {operation.Kind} operation id = {operation.Id} failed.");
            }
        }

        public static void CheckCancelingOperations()
        {
            var logger = IoC.Instance().Get<ILogger<ITaskService>>();
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            var ruleManagerClient = IoC.Instance().Get<IRuleManagerClient>();
            var taskInMemoryManager = TaskInMemoryManager.Instance;

            logger.LogDebug($"CheckCancelingOperations(): Check canceling operation");
            // Tasks whose stored status is Cancelling.
            var cancellingTasks = taskTableService.GetCancellingTasks();
            if (cancellingTasks.Count() == 0) { return; }
            logger.LogDebug($"CheckCancelingOperations(): Found cancelling tasks ids = {cancellingTasks}");
            // Asks memory to finish the retrying operations of those tasks. Only the ids it
            // returns as fully cancelled are closed below.
            var cancelledTasks = taskInMemoryManager.MoveRetryingOperationsToFinished(cancellingTasks);
            if (cancelledTasks.Count() == 0) { return; }
            logger.LogDebug($"CheckCancelingOperations(): Cancelled tasks ids = {cancelledTasks}");
            foreach (var taskId in cancelledTasks)
            {
                // Each closed task is marked Cancelled and always reported as a persistent task
                // finished, with operation types read from the persistent operation table.
                taskTableService.UpdateTaskStatusAfterAllOperationsFinished(taskId, (int)Status.Cancelled);
                ApplicationEvent eventArgs = new ApplicationEvent();
                List<OperationType> operationTypes = taskTableService.GetOperationTypeByTaskId(taskId);
                PersisTaskFinishedEventModel persisTaskFinishedEventModel = new PersisTaskFinishedEventModel
                {
                    TaskId = taskId,
                    OperationTypes = operationTypes
                };
                persisTaskFinishedEventModel.EventType = ApplicationEventType.PersistentTaskFinished;

                ApplicationEventArgs applicationEvent = new ApplicationEventArgs
                {
                    Value = JsonConvert.SerializeObject(persisTaskFinishedEventModel)
                };
                eventArgs.EventArgs = applicationEvent;
                eventArgs.EventType = ApplicationEventType.PersistentTaskFinished;
                ruleManagerClient.ReportEvent(eventArgs);
            }
        }

        /// <summary>
        /// Checking configuration file before upload and parsing into Task definition.
        /// </summary>
        /// <param name="request">Configuration file.</param>
        /// <returns>Task definition.</returns>
        public ScheduleTaskRequest DeserializelizeSourceFile(IFormFile request)
        {
            ScheduleTaskRequest scheduleTasksRequest;
            try
            {
                // The upload stream is disposed after deserializing.
                using (var stream = request.OpenReadStream())
                {
                    scheduleTasksRequest = this.taskValuesConvertor.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                this.logger.LogError($"DeserializelizeSourceFile() occurred error = {ex}");
                // Any failure while opening or parsing is logged and replaced by
                // TaskFileBadRequest, without the original exception attached.
                throw new TaskFileBadRequest();
            }

            return scheduleTasksRequest;
        }

        /// <summary>
        /// translatedTaskString is used as a format string whose {0} receives the current local
        /// time in MMddyyyy-HHmm form, so callers must pass a string holding that placeholder. The
        /// result then gets a per-user sequence suffix from the cache.
        /// </summary>
        public string GenegateTaskName(IMemoryCache memoryCache, string createdBy, string translatedTaskString = null)
        {
            var taskName = string.Empty;
            //// If the TaskName is not specified, we will use this
            taskName = string.Format(
                translatedTaskString,
                DateTime.Now.ToString("MMddyyyy-HHmm", CultureInfo.CurrentCulture));

            // The out parameter overwrites taskName with the name plus any suffix.
            this.GenerateSequenceNummberForTask(memoryCache, taskName, createdBy, out taskName);

            this.logger.LogDebug($"GenegateTaskName(). Localized task name is generated {taskName}, current culture {CultureInfo.CurrentCulture}");
            return taskName;
        }

        /// <summary>
        /// Cleanup old tasks.
        /// </summary>
        public async Task<int> CleanupTasks()
        {
            this.logger.LogDebug("Entering functuion CleanupTasks()");
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            var logger = IoC.Instance().Get<ILogger<ITaskService>>();
            // The method has no await, so the cleanup finishes before the returned task, whose
            // result is always 0.
            taskTableService.CleanupTasks();

            return 0;
        }

        /// <summary>
        /// Fail the given task id.
        /// </summary>
        /// <param name="taskId">The id of the tast to fail.</param>
        public void FailTask(int taskId)
        {
            this.logger.LogDebug($"Fail the task id = {taskId}");
            ITaskDataAccess taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // Writes Failed as the final status directly; in-memory state and the rule manager are
            // not touched here.
            taskTableService.UpdateTaskStatusAfterAllOperationsFinished(taskId, (int)Status.Failed);
        }

        /// <summary>
        /// Gets all tasks, if any, that are considered conflicting due to overlapping targets.
        /// </summary>
        /// <param name="request">The job scheduling details of the new or modified task.</param>
        /// <param name="taskId">The task id or zero if the task is new.</param>
        /// <returns>Collection of the conflicting tasks ids, each with a unique name to display in the UI.</returns>
        public List<ConflictingTasks> GetConflictingTasks(TaskScheduleDetailsRequest request, int taskId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            List<ConflictingTasks> tasks = null;
            List<string> targets = null;
            string viewId = null;

            // Conflicts are checked only for all-view targets, where exactly one view is required
            // by Single, or for all-device targets. Mixed or empty targets report no conflicts.
            if (request.Targets.Any() && request.Targets.All(x => x.TargetType == TargetType.View))
            {
                // Single throws if the request holds more than one view target.
                viewId = request.Targets.Single(x => x.TargetType == TargetType.View).Target;
            }
            else if (request.Targets.Any() && request.Targets.All(x => x.TargetType == TargetType.Device))
            {
                // All device targets are used as given.
                targets = request.Targets.Select(x => x.Target).ToList();
            }
            else
            {
                return new List<ConflictingTasks>();
            }

            // NOW checks against currently active tasks by device. A view is first resolved to its
            // current devices, because that query takes device ids only.
            if (request.RunSchedule == TaskRunSchedule.NOW)
            {
                // Get all currently executing tasks intersecting with this one
                if (!string.IsNullOrEmpty(viewId))
                {
                    var device = registryClient.GetService(ServiceName.DeviceService).Result;
                    IEnumerable<string> deviceIds =
                        PostHelper.GetRequestParams<IEnumerable<DeviceRow>>(
                            DeviceRoutes.DeviceRouteHelper(
                                device.ServiceEndpoint.ToString(),
                                "devices"),
                            new Dictionary<string, string>() { { "viewId", viewId } }).Result.Select(x => x.DeviceId);
                    targets = deviceIds.ToList();
                }

                // taskId excludes the task itself; it is zero for a new task.
                tasks = taskTableService.GetActiveConflictingTasksByDeviceIds(targets, taskId);
            }
            else if (request.RunSchedule == TaskRunSchedule.LATER)
            {
                // Get all scheduled tasks for the same date and time and intersecting with this one
                if (!string.IsNullOrEmpty(viewId))
                {
                    tasks = taskTableService.GetScheduledConflictingByView(
                        int.Parse(viewId),
                        DateTimeUtil.MilliSecToDateTime(request.ScheduledTime),
                        taskId);
                }
                else
                {
                    tasks = taskTableService.GetScheduledConflictingTasksByDeviceIds(
                        targets,
                        DateTimeUtil.MilliSecToDateTime(request.ScheduledTime),
                        taskId);
                }
            }
            else if (request.RunSchedule == TaskRunSchedule.EVENT_OCCURENCE)
            {
                // Get all the triggered tasks with the same trigger definition and intersecting with this one
                if (!string.IsNullOrEmpty(viewId))
                {
                    tasks = taskTableService.GetTriggeredConflictingByView(
                        int.Parse(viewId),
                        request.TriggerDefinition,
                        taskId);
                }
                else
                {
                    tasks = taskTableService.GetTriggeredConflictingTasksByDeviceIds(
                        targets,
                        request.TriggerDefinition,
                        taskId);
                }
            }
            else if (request.RunSchedule == TaskRunSchedule.RECURRING)
            {
                // Get all the recurring task with the same trigger definition and intersecting with this one
                List<DateTime> firstScheduleDates = new List<DateTime>();
                // The request's scheduled time is in milliseconds and is converted to a DateTime
                // once for both the date list and the time of day.
                DateTime scheduledTime = DateTimeUtil.MilliSecToDateTime(request.ScheduledTime);
                // Weekly schedules with days, and monthly schedules, send the first year of run
                // dates. Daily schedules, and weekly ones with no days, send an empty date list.
                if (request.RecurringTaskSettings.Frequency == RecurringTaskScheduleType.Weekly)
                {
                    if (request.RecurringTaskSettings.DaysOfWeek != null && request.RecurringTaskSettings.DaysOfWeek.Count() > 0)
                    {
                        firstScheduleDates = this.GetFutureOneYearDates(RecurringTaskScheduleType.Weekly, scheduledTime, null, request.RecurringTaskSettings.DaysOfWeek);
                    }
                }
                else if (request.RecurringTaskSettings.Frequency == RecurringTaskScheduleType.Monthly)
                {
                    firstScheduleDates = this.GetFutureOneYearDates(RecurringTaskScheduleType.Monthly, scheduledTime, request.RecurringTaskSettings.DaysOfMonth);
                }

                if (!string.IsNullOrEmpty(viewId))
                {
                    tasks = taskTableService.GetRecurringConflictingByView(
                        taskId,
                        viewId,
                        request.RecurringTaskSettings.Frequency,
                        scheduledTime.ToString("HH:mm:ss"),
                        firstScheduleDates.Select(_ => _.ToString("yyyy-MM-dd HH:mm:ss")).ToArray());
                }
                else
                {
                    tasks = taskTableService.GetRecurringConflictingByDeviceIds(
                        taskId,
                        targets,
                        request.RecurringTaskSettings.Frequency,
                        scheduledTime.ToString("HH:mm:ss"),
                        firstScheduleDates.Select(_ => _.ToString("yyyy-MM-dd HH:mm:ss")).ToArray());
                }
            }

            // Null when RunSchedule matched none of the four branches.
            return tasks;
        }

        /// <summary>
        /// Gets all tasks, if any, that are conflicting with the task in the task details.
        /// </summary>
        /// <returns>Collection of the conflicting tasks ids, each with a unique name to display in the UI.</returns>
        public List<ConflictingTasks> GetConflictingTasks(int taskId)
        {
            this.logger.LogDebug("Conflicting tasks in TaskDetails for taskId:" + taskId.ToString());
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // Conflicts for an existing task are computed in the data layer.
            List<ConflictingTasks> tasks = taskTableService.GetConflictingTasksForTaskDetail(taskId);
            return tasks;
        }

        public bool ValidateChecksum(IFormFile file)
        {
            // A missing or empty file is reported as invalid without reading it.
            if (file == null || file.Length == 0)
            {
                return false;
            }

            var stream = file.OpenReadStream();

            MemoryStream memoryStream = new MemoryStream();
            // Copies the upload into memory and rewinds to position 0, so the SHA-256 checksum
            // validator reads from the first byte.
            stream.CopyTo(memoryStream);
            memoryStream.Position = 0;
            return XmlChecksumUtility.ValidateChecksumSha256(memoryStream);
        }

        private bool PersistantOperationFinished(OperationStatusUpdate operationStatus, out OperationInfo operationInfo)
        {
            this.logger.LogDebug($"TaskService.PersistantOperationFinished() OperationId = {operationStatus.OperationId}");
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // Looks up the task id, target and retry count stored for the operation.
            operationInfo = taskTableService.GetTaskDeviceByOperationId(operationStatus.OperationId);
            // Success, including Succeed_Skipped_Not_Applicable, is written at 100 percent.
            if (operationStatus.Status == OperationStatus.Succeed || operationStatus.Status == OperationStatus.Succeed_Skipped_Not_Applicable)
            {
                this.logger.LogDebug("NotifyOperationFinishedService. Operation {0} was succesful", operationStatus.OperationId);
                taskTableService.UpdateOperationStatus(operationStatus, (int)OperationProgress.Hundred);
            }
            else if (operationStatus.Status == OperationStatus.Failed)
            {
                // A failure with IgnoreRetrySettings, or with no retries left, is final: it is
                // written at 100 percent and moved to finished for its target.
                if (operationStatus.IgnoreRetrySettings)
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Failing operation {0}", operationStatus.OperationId);
                    taskTableService.UpdateOperationStatus(operationStatus, (int)OperationProgress.Hundred);
                    this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationInfo.taskId, operationInfo.target);
                }
                else if (operationInfo.retryAttempts > 0)
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Retrying operation {0}", operationStatus.OperationId);
                    // With retries left, one is used, progress is reset to zero and the running
                    // entry is cleared. Returning false tells NotifyOperationFinished to stop.
                    taskTableService.UpdateOperationRetryAttempts(operationInfo.retryAttempts - 1, operationStatus.OperationId, (int)OperationProgress.Zero, operationStatus.StatusInfo);
                    this.taskInMemoryManager.RemoveCurrentRunningOp(operationInfo.taskId, operationInfo.target);
                    return false;
                }
                else
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Failing operation {0}", operationStatus.OperationId);
                    taskTableService.UpdateOperationStatus(operationStatus, (int)OperationProgress.Hundred);
                    //// Move operation to finish
                    this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationInfo.taskId, operationInfo.target);
                }
            }

            // Any other status, and every final outcome, returns true so the caller goes on to the
            // next-operation step.
            return true;
        }

        private bool TempOperationFinished(OperationStatusUpdate operationStatus, out OperationInfo operationInfo)
        {
            this.logger.LogDebug($"TaskService.TempOperationFinished() OperationId = {operationStatus.OperationId}");
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // Same three cases as the persistent helper, using the temporary tables.
            operationInfo = taskTableService.GetTempOperationInfo(operationStatus.OperationId);
            if (operationStatus.Status == OperationStatus.Succeed || operationStatus.Status == OperationStatus.Succeed_Skipped_Not_Applicable)
            {
                taskTableService.UpdateTempOperationResult(operationStatus, (int)OperationProgress.Hundred);
            }
            else if (operationStatus.Status == OperationStatus.Failed)
            {
                if (operationStatus.IgnoreRetrySettings)
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Failing operation {0}", operationStatus.OperationId);
                    taskTableService.UpdateTempOperationResult(operationStatus, (int)OperationProgress.Hundred);
                    this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationInfo.taskId, operationInfo.target);
                }
                else if (operationInfo.retryAttempts > 0)
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Retrying operation {0}", operationStatus.OperationId);
                    int remainingRetries = operationInfo.retryAttempts - 1;
                    // Only the remaining count is passed, so unlike the persistent path, progress
                    // is not reset here.
                    taskTableService.UpdateTempOperationRetryAttempts(remainingRetries, operationStatus.OperationId);
                    this.taskInMemoryManager.RemoveCurrentRunningOp(operationInfo.taskId, operationInfo.target);
                    return false;
                }
                else
                {
                    this.logger.LogDebug("NotifyOperationFinishedService. Failing operation {0}", operationStatus.OperationId);
                    taskTableService.UpdateTempOperationResult(operationStatus, (int)OperationProgress.Hundred);
                    //// Move operation to finish
                    this.taskInMemoryManager.MoveCurentOperationToFinishedForDevice(operationInfo.taskId, operationInfo.target);
                }
            }

            return true;
        }

        /// <summary>
        /// Clean dead active tasks.
        /// </summary>
        public void CleanDeadActiveTasks()
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            this.logger.LogDebug("Clean dead active tasks started");
            taskTableService.CleanDeadActiveTasks();
            this.logger.LogDebug("Clean dead active tasks finished");
        }

        /// <summary>
        /// Get future one year dates.
        /// </summary>
        public List<DateTime> GetFutureOneYearDates(RecurringTaskScheduleType frequency, DateTime scheduledTime, IEnumerable<int> monthlyDate, DayOfWeek[] DaysOfWeek = null)
        {
            List<DateTime> dates = new List<DateTime>();

            if (frequency == RecurringTaskScheduleType.Daily)
            {
                // Starts today, by UTC date, at the scheduled hour and minute, with seconds
                // dropped. If that moment has already passed, it moves to the next day; for
                // example, 10:00 when it is now 11:00 starts tomorrow.
                DateTime currentScheduledTime = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, scheduledTime.Hour, scheduledTime.Minute, 0);
                if (currentScheduledTime < DateTime.UtcNow)
                {
                    currentScheduledTime = currentScheduledTime.AddDays(1);
                }

                // Dates are added up to and including one year after the first date. The final
                // RemoveAt drops that last one, leaving 365 dates, or 366 when a leap day falls in
                // the range.
                DateTime endofYear = currentScheduledTime.AddYears(1);
                while (currentScheduledTime <= endofYear)
                {
                    dates.Add(currentScheduledTime);
                    currentScheduledTime = currentScheduledTime.AddDays(1);
                }
            }
            else if (frequency == RecurringTaskScheduleType.Monthly)
            {
                DateTime monthVal;
                DateTime cScheduledTime;
                // The first value in monthlyDate is the day of the month. The value 32 selects the
                // last day of the current month, taken from local DateTime.Today.
                if (monthlyDate.FirstOrDefault() != 32)
                {
                    cScheduledTime = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, monthlyDate.FirstOrDefault(), scheduledTime.Hour, scheduledTime.Minute, 0);
                }
                else
                {
                    DateTime monthDs = DateTime.Today;
                    DateTime lastDayOfMonth = new DateTime(monthDs.Year, monthDs.Month, DateTime.DaysInMonth(monthDs.Year, monthDs.Month));
                    cScheduledTime = new DateTime(lastDayOfMonth.Year, lastDayOfMonth.Month, lastDayOfMonth.Day, scheduledTime.Hour, scheduledTime.Minute, 0);
                }

                // If this month's date has already passed, the series starts one step later, in
                // the next month.
                if (cScheduledTime < DateTime.UtcNow)
                {
                    // Each step adds a day, then a month, then removes the day, so month-end dates
                    // stay at month end. For example, 30 Apr becomes 1 May, then 1 Jun, then 31
                    // May. A mid-month date keeps its day: 15 Apr becomes 16 Apr, then 16 May,
                    // then 15 May.
                    monthVal = cScheduledTime.AddDays(1).AddMonths(1);
                    cScheduledTime = monthVal.AddDays(-1);
                }

                DateTime endofYear = cScheduledTime.AddYears(1);
                while (cScheduledTime <= endofYear)
                {
                    dates.Add(cScheduledTime);
                    monthVal = cScheduledTime.AddDays(1).AddMonths(1);
                    cScheduledTime = monthVal.AddDays(-1);
                }
            }
            else if (frequency == RecurringTaskScheduleType.Weekly)
            {
                // Each requested weekday produces its own yearly series, appended one after
                // another, so the list is grouped by weekday rather than sorted.
                foreach (DayOfWeek day in DaysOfWeek)
                {
                    DateTime recurringTimeeekly = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, scheduledTime.Hour, scheduledTime.Minute, 0);
                    int daysToBecome;
                    // Days until the target weekday, with Sunday counted as 0. Today Friday and
                    // target Monday gives 7 − (5 − 1) = 3, and today Monday with target Friday
                    // gives 5 − 1 = 4. On the same weekday, the date stays today unless the time
                    // has passed, and then it moves one week ahead.
                    if (DateTime.UtcNow.DayOfWeek > day)
                    {
                        daysToBecome = 7 - (DateTime.UtcNow.DayOfWeek - day);
                        recurringTimeeekly = recurringTimeeekly.AddDays(daysToBecome);
                    }
                    else if (DateTime.UtcNow.DayOfWeek < day)
                    {
                        daysToBecome = (int)day - (int)DateTime.UtcNow.DayOfWeek;
                        recurringTimeeekly = recurringTimeeekly.AddDays(daysToBecome);
                    }
                    else
                    {
                        if (recurringTimeeekly < DateTime.UtcNow)
                        {
                            recurringTimeeekly = recurringTimeeekly.AddDays(7);
                        }
                    }

                    DateTime endofYear = recurringTimeeekly.AddYears(1);
                    while (recurringTimeeekly <= endofYear)
                    {
                        dates.Add(recurringTimeeekly);
                        recurringTimeeekly = recurringTimeeekly.AddDays(7);
                    }
                }
            }

            // The loops include the date exactly one year after the start, and removing the last
            // entry drops it. In weekly mode only the last weekday's series loses its final date.
            dates.RemoveAt(dates.Count - 1);
            return dates;
        }

        /// <summary>
        /// Handle tasks timeline.
        /// </summary>
        public void HandleTasksTimeLine(int taskId)
        {
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            DateTime newTimeline = default(DateTime);
            TaskListResult task = this.GetTaskByTaskId(taskId);
            // Appends one date after the last stored timeline date: one day later for daily, one
            // month later for monthly. Weekly adds a week to the last date returned for today's
            // UTC weekday.
            if (task.RecurringTaskSettings.Frequency == RecurringTaskScheduleType.Daily)
            {
                newTimeline = taskTableService.GetLastTimelineDate(taskId, null);
                newTimeline = newTimeline.AddDays(1);
            }
            else if (task.RecurringTaskSettings.Frequency == RecurringTaskScheduleType.Weekly)
            {
                DayOfWeek day = DateTime.UtcNow.DayOfWeek;
                newTimeline = taskTableService.GetLastTimelineDate(taskId, day);
                newTimeline = newTimeline.AddDays(7);
            }
            else if (task.RecurringTaskSettings.Frequency == RecurringTaskScheduleType.Monthly)
            {
                newTimeline = taskTableService.GetLastTimelineDate(taskId, null);
                newTimeline = newTimeline.AddMonths(1);
            }

            // The new date is stored first, and the task's scheduled time is then refreshed from
            // the timeline.
            taskTableService.CreateTaskTimeLine(taskId, new List<DateTime> { newTimeline });
            taskTableService.UpdateScheduledTimeFromTimeline(taskId);
        }

        /// <summary>
        /// Remove active tasks to complete.
        /// </summary>
        public void RemoveActiveTasksToComplete()
        {
            this.logger.LogDebug("RemoveActiveTasksToComplete(): Remove active tasks to complete");
            var taskTableService = IoC.Instance().Get<ITaskDataAccess>();
            // Every task the data layer reports as active is closed by this loop.
            var activeTaskIds = taskTableService.GetAllActiveTaskIds();
            foreach (var activeTask in activeTaskIds)
            {
                this.logger.LogDebug($"RemoveActiveTasksToComplete(): Remove active tasks = [{activeTask.TaskId}]] to complete");
                var taskObject = JsonConvert.DeserializeObject<ScheduleTaskRequest>(activeTask.JsonDefinitions);
                // Only persistent tasks get placeholder rows; every active task, persistent or
                // not, ends Cancelled below.
                if (taskObject.Persistent)
                {
                    if (taskObject.Targets != null)
                    {
                        if (taskObject.Targets.Any(x => x.TargetType == TargetType.View))
                        {
                            // A view target is replaced by the devices mapped to the task, as in
                            // UpdateTaskToCancelled.
                            var deviceIds = taskTableService.GetDevicesByTaskId(activeTask.TaskId);
                            taskObject.Targets = deviceIds.Select(x => new OperationTarget { TargetType = TargetType.Device, Target = x }).ToList();
                        }
                    }

                    var operationTypes = taskObject.Operations.Select(_ => _.Type).ToList();
                    var expectedOperations = taskObject.Targets.SelectMany(_ => operationTypes, (target, type) => new Tuple<OperationTarget, OperationType>(target, type));
                    var executedOperations = taskTableService.GetOperationDetailsForDownload(activeTask.TaskId).ToList().Select(_ => new Tuple<OperationTarget, OperationType>(new OperationTarget() { Target = _.target, TargetType = (TargetType)_.targetType }, (OperationType)_.operation_type));
                    // Target and operation pairs without a stored row become Cancelled rows with
                    // TaskCancelledByUser. With 3 devices × 2 operations and 4 rows stored, 2 rows
                    // are added.
                    var operationsToPutIntoDb = expectedOperations.Except(executedOperations, new CancelledOperationComparator());
                    this.logger.LogDebug($"RemoveActiveTasksToComplete(): adding non-started operations [{operationsToPutIntoDb.Count()}] for active tasks = [{activeTask.TaskId}]] to complete");
                    foreach (var operation in operationsToPutIntoDb)
                    {
                        var operationCreate = new CreateCancelledOperations
                        {
                            operationType = operation.Item2,
                            progress = 0,
                            retryAttempts = 0,
                            taskId = activeTask.TaskId,
                            status = (int)OperationStatus.Cancelled,
                            target = operation.Item1.Target,
                            TargetType = operation.Item1.TargetType,
                            StatusInfo = OperationStatusInfo.TaskCancelledByUser
                        };
                        taskTableService.CreateCancelledOperation(operationCreate);
                    }

                    // Operations still running are set to Cancelled at 100 percent with the same
                    // status info.
                    taskTableService.UpdateRunningOperationStatus(activeTask.TaskId, OperationStatus.Cancelled, OperationStatusInfo.TaskCancelledByUser, OperationProgress.Hundred);
                }

                taskTableService.UpdateTaskStatusAfterAllOperationsFinished(activeTask.TaskId, (int)Status.Cancelled);
            }
        }

        /// <summary>
        /// Turns the request's search columns into constraints for the data layer. Each constraint
        /// holds filters that are either all required or alternatives, depending on
        /// MatchAllCriteria.
        /// </summary>
        private IEnumerable<TasksFilterConstraint> CreateFilter(IEnumerable<SearchTaskColumnType> searchColumns, IEnumerable<Condition> conditions, IEnumerable<string> searchValues, bool matchAllCriteria, string userLanguage)
        {
            // With no columns, null is returned rather than an empty list.
            if (!searchColumns.Any())
            {
                return null;
            }

            // The three inputs are parallel arrays read by the same index, so values and
            // conditions need at least as many entries as there are columns.
            SearchTaskColumnType[] searchColumnTypes = searchColumns.ToArray();
            string[] searchValuesData = searchValues.ToArray();
            Condition[] conditionData = conditions.ToArray();

            List<TasksFilterConstraint> constraints = new List<TasksFilterConstraint>();
            List<Filter<TaskColumnType>> generalFilters = new List<Filter<TaskColumnType>>();

            for (int idx = 0; idx < searchColumnTypes.Length; ++idx)
            {
                // Columns whose search value is empty are skipped.
                if (!string.IsNullOrEmpty(searchValuesData[idx]))
                {
                    // An all-columns search becomes its own constraint of alternatives across
                    // every column that GetColumns returns. The operation-type column matches
                    // localized TaskType names through EnumerationFilterHelper instead of the raw
                    // text.
                    if (searchColumnTypes[idx] == SearchTaskColumnType.AllColumns)
                    {
                        TaskColumnType[] generalColumns = searchColumnTypes[idx].GetColumns();
                        List<Filter<TaskColumnType>> filters = new List<Filter<TaskColumnType>>();
                        foreach (TaskColumnType columnType in generalColumns)
                        {
                            if (columnType == TaskColumnType.OperationType)
                            {
                                var filtersForTaskTypes = new EnumerationFilterHelper<TaskType>(userLanguage);
                                filters.AddRange(filtersForTaskTypes.CreateEnumFilters(TaskColumnType.OperationType, searchValuesData[idx]));
                                continue;
                            }

                            filters.Add(this.CreateFilter(columnType, conditionData[idx], searchValuesData[idx]));
                        }

                        constraints.Add(new TasksFilterConstraint
                        {
                            MatchAllCriteria = false,
                            Filters = filters.ToArray()
                        });

                        continue;
                    }

                    List<Filter<TaskColumnType>> specificColumnFilters = null;
                    // Operation-type and status searches each become their own constraint of
                    // alternatives built from localized enum filters. Any other column joins
                    // generalFilters, which are combined at the end under the request's
                    // MatchAllCriteria.
                    switch (searchColumnTypes[idx])
                    {
                        case SearchTaskColumnType.OperationType:
                            specificColumnFilters = new EnumerationFilterHelper<TaskType>(userLanguage)
                                       .CreateEnumFilters(TaskColumnType.OperationType, searchValuesData[idx]);
                            break;

                        case SearchTaskColumnType.Status:
                            specificColumnFilters = new EnumerationFilterHelper<Status>(userLanguage)
                                       .CreateEnumFilters(TaskColumnType.Status, searchValuesData[idx]);
                            break;

                        default:
                            generalFilters.Add(this.CreateFilter(searchColumnTypes[idx].GetColumn(), conditionData[idx], searchValuesData[idx]));
                            break;
                    }

                    if (specificColumnFilters != null)
                    {
                        constraints.Add(new TasksFilterConstraint
                        {
                            MatchAllCriteria = false,
                            Filters = specificColumnFilters.ToArray()
                        });
                    }
                }
            }

            // For example, a status search plus two plain column searches with matchAllCriteria
            // true gives a status constraint followed by one constraint that requires both plain
            // filters.
            if (generalFilters.Count > 0)
            {
                constraints.Add(new TasksFilterConstraint
                {
                    Filters = generalFilters.ToArray(),
                    MatchAllCriteria = matchAllCriteria
                });
            }

            return constraints;
        }

        private Filter<TaskColumnType> CreateFilter(TaskColumnType column, Condition condition, string value)
        {
            return new Filter<TaskColumnType>
            {
                Property = column,
                Condition = condition,
                Value = value
            };
        }

        /// <summary>
        /// The cache entry is keyed by the generated name and holds the users who received that
        /// name. Every Set renews a relative expiry of about one minute, computed as the difference
        /// of two clock reads.
        /// </summary>
        private void GenerateSequenceNummberForTask(IMemoryCache memoryCache, string taskName, string createdBy, out string returnTaskName)
        {
            List<string> createdByUserList;
            memoryCache.TryGetValue(taskName, out createdByUserList);
            // The first request for a name keeps the name unchanged and starts the list with this
            // user.
            if (createdByUserList == null)
            {
                createdByUserList = new List<string>();
                createdByUserList.Add(createdBy);

                returnTaskName = taskName;
                memoryCache.Set(taskName, createdByUserList, DateTime.Now.AddMinutes(1) - DateTime.Now);
                return;
            }

            // Handles a repeat by a user already in the list. The match is by substring, so "bob"
            // also matches "bob1". The user is appended with the current list count, and the
            // suffix is that entry's index. With ["alice"], alice again adds "alice1" and gets
            // "(1)"; the next time adds "alice2" and gets "(2)".
            if (createdByUserList.Where(_ => _.Contains(createdBy)).Any())
            {
                string createdUser = createdBy + createdByUserList.Count();
                createdByUserList.Add(createdUser);

                returnTaskName = taskName + $"({createdByUserList.IndexOf(createdUser)})";
                memoryCache.Set(taskName, createdByUserList, DateTime.Now.AddMinutes(1) - DateTime.Now);
                return;
            }

            // A user not yet listed is appended and gets their index as the suffix; ["alice"]
            // followed by bob gives "(1)".
            createdByUserList.Add(createdBy);

            returnTaskName = taskName + $"({createdByUserList.IndexOf(createdBy)})";
            memoryCache.Set(taskName, createdByUserList, DateTime.Now.AddMinutes(1) - DateTime.Now);
        }
    }
}
