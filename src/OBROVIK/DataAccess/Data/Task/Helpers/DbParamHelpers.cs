/*
 * Builds the named ADO.NET parameter sets that the task data layer binds to its commands. Each
 * method asks the given IDbController to create parameters from task, trigger, operation or search
 * inputs and returns them as a List or an array. The class runs no SQL and holds no state apart
 * from two placeholder constants and the column map. Many methods stamp DateTime.UtcNow, so those
 * times are taken when the parameters are built, not when the command runs. Two methods also
 * produce SQL text: one inlines an id list in place of a placeholder, and the search builder
 * writes a WHERE fragment whose parameter names match the parameters it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.DataAccess.Data.Task.Helpers;

/// <summary>
/// Holds only static members, so callers use it without creating an instance.
/// </summary>
public class DbParamHelpers
{
    /// <summary>
    /// These placeholder tokens carry the @ prefix, unlike the bare names passed to CreateParameter
    /// elsewhere in this class. A token like this can be the replace argument of
    /// ReplaceParameterPlaceholderWithValue, which swaps in literal SQL text instead of binding a
    /// parameter.
    /// </summary>
    internal const string ParamNameTaskId = "@taskIds";
    internal const string ParamNameDeviceIds = "@deviceIds";

    /// <summary>
    /// Maps a search filter's column enum to a database column name, which
    /// GetCreateSearchQueryParams wraps in double quotes; for example, TaskColumnType.Status
    /// becomes "status_id". A filter property with no entry here makes the dictionary indexer in
    /// the search builder throw KeyNotFoundException, so any new searchable column needs an entry.
    /// </summary>
    internal static Dictionary<TaskColumnType, string> PropertyColumnMap = new()
    {
        { TaskColumnType.TaskName, "task_name" },
        { TaskColumnType.Status, "status_id" },
        { TaskColumnType.StartTime, "start_time" },
        { TaskColumnType.ScheduledTime, "scheduled_time" },
        { TaskColumnType.CreateTime, "create_time" },
        { TaskColumnType.FinishTime, "finish_time" },
        { TaskColumnType.CreatedBy, "created_by" },
        { TaskColumnType.Description, "task_description" },
        { TaskColumnType.OperationType, "ui_task_type" },
        { TaskColumnType.SerialNumber, "serial_number" },
        { TaskColumnType.ModelName, "model_name" },
        { TaskColumnType.DeviceIpAddress, "device_ip" },
        { TaskColumnType.Progress, "progress" },
        { TaskColumnType.TimeRemaining, "time_remaining" },
        { TaskColumnType.IsEnabled, "isEnable" },
        { TaskColumnType.TaskType, "task_type" },
    };
    /// <summary>
    /// Turns a CreateTask into the insert parameters for a new task. The caller's status is
    /// ignored, and createTime is taken from the clock at build time.
    /// </summary>
    internal static List<IDbDataParameter> GetCreateTaskParams(IDbController dbController, CreateTask createTask)
    {
        // Each bare parameter name must match what the consuming statement expects, so renaming
        // one here means changing the SQL as well.
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("taskName", createTask.taskName),
            dbController.CreateParameter("taskDescription", createTask.taskDescription),
            dbController.CreateParameter("isPersistent", Convert.ToInt32(createTask.isPersistent)),
            dbController.CreateParameter("status", Status.OnHold),
            createTask.schedule != TaskTrigger.Immediate ?  dbController.CreateParameter("scheduledTime", createTask.scheduledTime) :
            dbController.CreateParameter("scheduledTime", null),
            dbController.CreateParameter("createTime", DateTime.UtcNow),
            dbController.CreateParameter("taskJsonDef", createTask.jsonDefinition),
            dbController.CreateParameter("loginName", createTask.CreatedBy),
            dbController.CreateParameter("isEnable", Convert.ToInt32(createTask.IsEnabled)),
            dbController.CreateParameter("taskType", createTask.TaskType),
            dbController.CreateParameter("uiTaskType", createTask.UiTaskType),
            dbController.CreateParameter("operationsCount", createTask.OperationsCount),
            dbController.CreateParameter("retryInterval", createTask.RetryInterval),
            dbController.CreateParameter("sendNotification", createTask.SendNotification),
            createTask.schedule == TaskTrigger.Recurring ? dbController.CreateParameter("scheduleType", createTask.RecurringScheduleType) :
            dbController.CreateParameter("scheduleType", null)
        };
    }

    /// <summary>
    /// Binds the task id together with a view id. The two ids are independent inputs from the
    /// caller.
    /// </summary>
    internal static List<IDbDataParameter> GetTaskInfoByTaskIdParams(IDbController dbController, int taskId, int viewId)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("viewId", viewId),
        };
    }

    /// <summary>
    /// Reads createTrigger.triggerSettingData.occurence.occurrence and triggerSettingData.time.time
    /// directly, so triggerSettingData and both inner objects must be non-null or a
    /// NullReferenceException is thrown while the list is built. The taskId comes from the caller,
    /// not from createTrigger. The triggerSettings value is bound under the name triggerSettingId,
    /// and triggerValue under settingValue.
    /// </summary>
    internal static List<IDbDataParameter> GetCreateTrigger(
       IDbController dbController,
       int taskId,
       CreateTrigger createTrigger)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("triggerTypeId", createTrigger.triggerTypeId),
            dbController.CreateParameter("devicePropertyId", createTrigger.devicePropertyId),
            dbController.CreateParameter("settingValue", createTrigger.triggerValue),
            dbController.CreateParameter("triggerSettingId", createTrigger.triggerSettings),
            dbController.CreateParameter("occurencesUI", createTrigger.triggerSettingData.occurence.occurrence),
            dbController.CreateParameter("unresolvedTime", createTrigger.triggerSettingData.time.time),
            dbController.CreateParameter("taskId", taskId),
        };
    }
    /// <summary>
    /// Builds one task-to-device pair. To map several devices, callers build this list once per
    /// device.
    /// </summary>
    internal static List<IDbDataParameter> GetAddTaskDeviceMappingParams(IDbController dbController, int taskId, string deviceId)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("deviceId", deviceId),
        };
    }
    /// <summary>
    /// Binds the source taskId with the new name, description, JSON definition and creator taken
    /// from createTask. Status is again forced to OnHold.
    /// </summary>
    internal static List<IDbDataParameter> GetDuplicateTaskParams(
        IDbController dbController,
        int taskId,
        CreateTask createTask)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("taskName", createTask.taskName),
            dbController.CreateParameter("taskDescription", createTask.taskDescription),
            dbController.CreateParameter("status", Status.OnHold),
            createTask.schedule == TaskTrigger.Scheduled ? dbController.CreateParameter("scheduledTime", createTask.scheduledTime) : dbController.CreateParameter("scheduledTime", DateTime.UtcNow),
            dbController.CreateParameter("createTime", DateTime.UtcNow),
            dbController.CreateParameter("taskJsonDef", createTask.jsonDefinition),
            dbController.CreateParameter("loginName", createTask.CreatedBy),
        };
    }

    /// <summary>
    /// The scheduleTime is passed through unchanged, so the caller decides whether it is UTC or
    /// local.
    /// </summary>
    internal static List<IDbDataParameter> GetStatusParams(IDbController dbController, int taskId, DateTime scheduleTime)
    {
        return new List<IDbDataParameter>
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("scheduleTime", scheduleTime)
        };
    }

    internal static List<IDbDataParameter> GetCurrentTimeParams(IDbController dbController, DateTime currentUTCTime)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("currentUTCTime", currentUTCTime)
        };
    }

    /// <summary>
    /// Builds the insert for one operation. The target is bound as deviceId, the TargetType enum is
    /// cast to its integer value, and startTime is stamped with the current UTC time.
    /// </summary>
    internal static List<IDbDataParameter> GetInsertOperationParam(IDbController dbController, CreateOperation operation)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("operationType", operation.operationType),
            dbController.CreateParameter("progress", operation.progress),
            dbController.CreateParameter("statusId", operation.status),
            dbController.CreateParameter("deviceId", operation.target),
            dbController.CreateParameter("taskId", operation.taskId),
            dbController.CreateParameter("retryAttempts", operation.retryAttempts),
            dbController.CreateParameter("targetType", (int)operation.TargetType),
            dbController.CreateParameter("startTime", DateTime.UtcNow),
        };
    }

    /// <summary>
    /// Same shape as GetInsertOperationParam plus a status-info integer and a finish time.
    /// startTime and finishTime come from two separate UtcNow reads, so they can differ by a tiny
    /// amount while still marking the operation as starting and ending at once.
    /// </summary>
    internal static List<IDbDataParameter> GetCancelledOperationParam(IDbController dbController, CreateCancelledOperations cancelledoperation)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("operationType", cancelledoperation.operationType),
            dbController.CreateParameter("progress", cancelledoperation.progress),
            dbController.CreateParameter("statusId", cancelledoperation.status),
            dbController.CreateParameter("deviceId", cancelledoperation.target),
            dbController.CreateParameter("taskId", cancelledoperation.taskId),
            dbController.CreateParameter("retryAttempts", cancelledoperation.retryAttempts),
            dbController.CreateParameter("targetType", (int)cancelledoperation.TargetType),
            dbController.CreateParameter("operationStatusInfo", (int)cancelledoperation.StatusInfo),
            dbController.CreateParameter("startTime", DateTime.UtcNow),
            dbController.CreateParameter("finishTime", DateTime.UtcNow),
        };
    }
    /// <summary>
    /// Unlike the other operation inserts, this one binds no start or finish time. The statusInfo
    /// value is passed as given rather than cast to int.
    /// </summary>
    internal static List<IDbDataParameter> GetCreateTempOperationParam(IDbController dbController, CreateTempOperation operation)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("operationType", operation.operationType),
            dbController.CreateParameter("deviceId", operation.target),
            dbController.CreateParameter("taskId", operation.taskId),
            dbController.CreateParameter("retryAttempts", operation.retryAttempts),
            dbController.CreateParameter("statusId", operation.status),
            dbController.CreateParameter("targetType", (int)operation.TargetType),
            dbController.CreateParameter("progress", operation.progress),
            dbController.CreateParameter("statusInfo", operation.statusInfo),
        };
    }

    /// <summary>
    /// Binds only the operation id and its new progress value.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateProgessParam(IDbController dbController, OperationProgressUpdate progress)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", progress.OperationId),
            dbController.CreateParameter("progress", progress.Progress),
        };
    }

    /// <summary>
    /// Sets a status and a finish time of now. It pairs with GetUpdateStartTimeParams, which has
    /// the same shape but stamps startTime instead.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateFinishTimeParams(IDbController dbController, int operationId, int statusId)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", operationId),
            dbController.CreateParameter("statusId", statusId),
            dbController.CreateParameter("finishTime", DateTime.UtcNow),

        }; 
    }

    internal static List<IDbDataParameter> GetUpdateStartTimeParams(IDbController dbController, int operationId, int statusId)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", operationId),
            dbController.CreateParameter("statusId", statusId),
            dbController.CreateParameter("startTime", DateTime.UtcNow),
        };
    }

    /// <summary>
    /// Records a final result. Progress comes from a separate argument, not from update, and
    /// finishTime is stamped now. The status info is bound as operationStatusInfo here, whereas
    /// GetUpdateOperationParams binds it as statusInfo without a time.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateOperationResultParams(IDbController dbController, OperationStatusUpdate update, int progress)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", update.OperationId),
            dbController.CreateParameter("statusId", update.Status),
            dbController.CreateParameter("result", update.Result),
            dbController.CreateParameter("progress", progress),
            dbController.CreateParameter("operationStatusInfo", update.StatusInfo),
            dbController.CreateParameter("finishTime", DateTime.UtcNow),
        };
    }

    /// <summary>
    /// Callers may omit progress, which defaults to OperationProgress.None, and status info, which
    /// defaults to the enum's zero value. Those defaults are still written as parameters, not left
    /// out.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateOperationStatusParams(IDbController dbController, int operationId, OperationStatus status, OperationProgress progress = OperationProgress.None, OperationStatusInfo operationStatusInfo = default)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", operationId),
            dbController.CreateParameter("statusId", status),
            dbController.CreateParameter("progress", progress),
            dbController.CreateParameter("operationStatusInfo", operationStatusInfo),
        };
    }

    /// <summary>
    /// Targets every operation of a task through taskId instead of one operation id, and binds the
    /// current UTC time as utcTime.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateTaskOperationsStatusParams(IDbController dbController, int taskId, OperationStatus status, OperationStatusInfo operationStatusInfo, OperationProgress progress)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("statusId", status),
            dbController.CreateParameter("progress", progress),
            dbController.CreateParameter("operationStatusInfo", operationStatusInfo),
            dbController.CreateParameter("utcTime", DateTime.UtcNow),
        };
    }

    /// <summary>
    /// Has the same fields as GetUpdateOperationResultParams but stamps no finish time and uses the
    /// name statusInfo. The statement it feeds must use that name.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateOperationParams(IDbController dbController, OperationStatusUpdate update, int progress)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", update.OperationId),
            dbController.CreateParameter("statusId", update.Status),
            dbController.CreateParameter("result", update.Result),
            dbController.CreateParameter("progress", progress),
            dbController.CreateParameter("statusInfo", update.StatusInfo),
        };
    }

    /// <summary>
    /// This overload is for retries: it binds the retry count, progress and status info cast to
    /// int, and stamps finishTime with now.
    /// </summary>
    internal static List<IDbDataParameter> GetUpdateOperationParams(IDbController dbController, int retryAttempts, int operationId, int progress, OperationStatusInfo operationStatusInfo)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", operationId),
            dbController.CreateParameter("retryAttempts", retryAttempts),
            dbController.CreateParameter("progress", progress),
            dbController.CreateParameter("operationStatusInfo", (int)operationStatusInfo),
            dbController.CreateParameter("finishTime", DateTime.UtcNow),
        };
    }

    /// <summary>
    /// Binds only the operation id and retry count; no time or status is included.
    /// </summary>
    internal static List<IDbDataParameter> GetupdateOperationsParam(IDbController dbController, int retryAttempts, int operationId)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("id", operationId),
            dbController.CreateParameter("retryAttempts", retryAttempts)
        };
    }

    /// <summary>
    /// The only parameter is the current UTC time, bound as finishTime.
    /// </summary>
    internal static List<IDbDataParameter> GetStatusInfoParam(IDbController dbController)
    {
        return new List<IDbDataParameter>()
        {
            dbController.CreateParameter("finishTime", DateTime.UtcNow)
        }; 
    }

    internal static IDbDataParameter[] GetGetTaskAndGroupIdsParams(IDbController dbController, int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId)
        };
    }

    /// <summary>
    /// The current UTC time is sent as a string in the form year-month-day and 24-hour
    /// hour:minute:second, rather than as a DateTime parameter.
    /// </summary>
    internal static IDbDataParameter[] GetTaskScheduleParams(IDbController dbController, int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("utcDate", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")),
        };
    }

    /// <summary>
    /// Shifts the day number up by one before binding, so an input of 0 is stored as 1 and 6 as 7.
    /// </summary>
    internal static IDbDataParameter[] GetTaskWeekScheduleParams(IDbController dbController, int taskId, int dayOfWeek)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("dayOfWeek", dayOfWeek + 1),
        };
    }

    /// <summary>
    /// Passes dateParam unchanged; the caller chooses the instant that eligibility is checked
    /// against.
    /// </summary>
    internal static IDbDataParameter[] GetTaskEligible(IDbController dbController, DateTime dateParam)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("dateParam", dateParam)
        };
    }

    internal static IDbDataParameter[] GetViewIdParam(IDbController dbController, int viewId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("viewId", viewId)
        };
    }

    internal static IDbDataParameter[] GetDeviceIdParam(IDbController dbController, string deviceId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("deviceId", deviceId)
        };
    }

    internal static IDbDataParameter[] GetTaskIdAndDeviceIdParam(IDbController dbController, int taskId, string deviceId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("deviceId", deviceId)
        };
    }

    internal static IDbDataParameter[] GetOperationIdParam(IDbController dbController, int operationId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("operationId", operationId)
        };
    }

    /// <summary>
    /// The toggle is bound as a bool, with no conversion to an integer as the create-task flags
    /// have.
    /// </summary>
    internal static IDbDataParameter[] GetOperationToggleParam(IDbController dbController, bool toggle)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("toggle", toggle)
        };
    }

    internal static IDbDataParameter[] GetTaskIdAndJobIdParam(IDbController dbController, int taskId, string jobId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("jobId", jobId),
        };
    }

    /// <summary>
    /// Returns query with every occurrence of replace swapped for a literal comma-separated list,
    /// so the values become SQL text, not bound parameters. Only int[] and string[] are accepted;
    /// any other runtime array type throws NotSupportedException. The array must have at least one
    /// element, because with an empty one the Substring call below throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static string ReplaceParameterPlaceholderWithValue<T>(string query, string replace, T[] deviceIds)
    {
        var deviceIdss = string.Empty;

        // The runtime array type, not T alone, decides the branch. An object[] holding strings is
        // therefore still rejected.
        var type = deviceIds.GetType();

        if (type != typeof(int[]) && type != typeof(string[]))
        {
            throw new NotSupportedException("This object array type is not supported");
        }
        else
        {
            foreach (var deviceId in deviceIds)
            {
                if (type == typeof(int[]))
                {
                    // Integers are written bare, each with a leading comma; for example, {4, 7}
                    // builds ",4,7".
                    deviceIdss += $",{deviceId}"; 
                }
                else
                {
                    // Each string is wrapped in single quotes, and any embedded quote is doubled,
                    // so O'Neil becomes 'O''Neil'. A null element yields ''. Each item ends with a
                    // trailing comma, so {"a","b"} builds "'a','b',".
                    deviceIdss += $"'{deviceId?.ToString().Replace("'", "''")}',";
                }
            }
            // Drops the extra comma, which is at the front for integers and at the end for
            // strings. With the examples above, ",4,7" becomes "4,7" and "'a','b'," becomes
            // "'a','b'".
            deviceIdss = type == typeof(int[]) ? deviceIdss.Substring(1, deviceIdss.Length - 1) : deviceIdss.Substring(0, deviceIdss.Length - 1);
        }

        // string.Replace swaps every match of replace, so a placeholder that is also the prefix of
        // a longer name in the query would be replaced inside that name too.
        query = query.Replace(replace, deviceIdss);

        return query;
    }

    /// <summary>
    /// This overload differs from the List-returning GetCreateTaskParams by its argument list. It
    /// binds the task, the operation type and the device id as target.
    /// </summary>
    internal static IDbDataParameter[] GetCreateTaskParams(IDbController dbController, int taskId, OperationType operationType, string deviceId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("operationType", operationType),
            dbController.CreateParameter("target", deviceId),
        };
    }

    /// <summary>
    /// Defines the time window from currentTime to endTime and binds the task id. The overload
    /// below adds realTime as a fourth value.
    /// </summary>
    internal static IDbDataParameter[] GetTasksOverlapQueryParams(IDbController dbController, DateTime currentTime, DateTime endTime, int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("currentTime", currentTime),
            dbController.CreateParameter("endTime", endTime),
            dbController.CreateParameter("taskId", taskId),
        };
    }
    internal static IDbDataParameter[] GetTasksOverlapQueryParams(IDbController dbController, DateTime currentTime, DateTime endTime, DateTime realTime, int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("currentTime", currentTime),
            dbController.CreateParameter("endTime", endTime),
            dbController.CreateParameter("realTime", realTime),
            dbController.CreateParameter("taskId", taskId),
        };
    }

    /// <summary>
    /// Has the same window as GetTasksOverlapQueryParams but narrows it by viewId instead of a
    /// separate real time.
    /// </summary>
    internal static IDbDataParameter[] GetViewTasksOverlapQueryParams(IDbController dbController, DateTime currentTime, DateTime endTime, int viewId, int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("currentTime", currentTime),
            dbController.CreateParameter("endTime", endTime),
            dbController.CreateParameter("viewId", viewId),
            dbController.CreateParameter("taskId", taskId),
        };
    }


    /// <summary>
    /// Binds the trigger event and setting with the task id. The deviceIds argument adds no
    /// parameter, so a device list would have to reach the SQL some other way, such as placeholder
    /// replacement.
    /// </summary>
    internal static IDbDataParameter[] GetUpdateTaskScheduleParams(IDbController dbController, TriggerDefinition trigger, string[] deviceIds, int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("triggerType", trigger.TriggerEvent),
            dbController.CreateParameter("triggerSetting", trigger.TriggerSetting),
            dbController.CreateParameter("taskId", taskId),
        };
    }

    internal static IDbDataParameter[] GetUpdateTaskScheduleParams(IDbController dbController, TriggerDefinition trigger, int viewId ,int taskId)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("triggerType", trigger.TriggerEvent),
            dbController.CreateParameter("triggerSetting", trigger.TriggerSetting),
            dbController.CreateParameter("viewId", viewId),
            dbController.CreateParameter("taskId", taskId),
        };
    }


    /// <summary>
    /// The occurrence type is cast to int, and the current UTC time is again sent as a formatted
    /// string. Only time, taskId, type and utcDate become parameters.
    /// </summary>
    internal static IDbDataParameter[] UpdateTaskOccurrencesParam(IDbController dbController, int taskId, string[] deviceIds, RecurringTaskScheduleType occurrenceType, string time, string[] utcTime)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("time", time),
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("type", (int)occurrenceType),
            dbController.CreateParameter("utcDate", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")),
        };
    }

    /// <summary>
    /// This overload takes viewId as a string and binds it as such, while the other view-based
    /// methods bind an int.
    /// </summary>
    internal static IDbDataParameter[] UpdateTaskOccurrencesParam(IDbController dbController, int taskId, string viewId, RecurringTaskScheduleType occurrenceType, string time, string[] utcTime)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("time", time),
            dbController.CreateParameter("viewId", viewId),
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("type", (int)occurrenceType),
            dbController.CreateParameter("utcDate", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")),
        };
    }

    internal static IDbDataParameter[] GetTaskDateTimeParams(IDbController dbController, int taskId, DateTime dateTime)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId" , taskId),
            dbController.CreateParameter("dateTime" , dateTime),
        };
    }

    #region Query Params

    /// <summary>
    /// Builds a parenthesised WHERE fragment from filter constraints and returns the values it
    /// references as parameters. whereClause is assigned only when at least one filter has a
    /// non-empty value; otherwise the caller's string is left as it was and an empty array comes
    /// back. Parameter names here keep the @ prefix, and the generated SQL cites them directly.
    /// </summary>
    internal static IDbDataParameter[] GetCreateSearchQueryParams(IDbController dbController, IEnumerable<TasksFilterConstraint> constraints, bool asSearchQuery, bool isPostgres, ref string whereClause)
    {
        var parameters = new List<IDbDataParameter>();
        // Neither a null nor an empty constraint list touches whereClause, so callers should start
        // it at a neutral value such as an empty string.
        if (constraints == null || !constraints.Any())
        {
            return parameters.ToArray();
        }

        var whereClauseBuilder = new StringBuilder();

        // One counter spans every constraint, so names stay unique across groups: @searchFilter0,
        // @searchFilter1 and so on.
        int iCount = 0;
        foreach (var constraint in constraints)
        {
            // A joiner is added only when text is already present and this constraint will add a
            // predicate. A group whose filters are all empty therefore adds neither a joiner nor
            // empty parentheses. Groups are joined with AND when asSearchQuery is true, and with
            // OR otherwise.
            if (whereClauseBuilder.Length > 0 && constraint.Filters.Any(f => !string.IsNullOrEmpty(f.Value)))
            {
                whereClauseBuilder.Append(asSearchQuery ? " AND " : " OR ");
            }

            StringBuilder fieldClauseBuilder = new StringBuilder();
            foreach (var filter in constraint.Filters)
            {
                // A filter with an empty or null value is skipped completely: it gets no parameter
                // and no predicate, and the counter does not advance.
                if (string.IsNullOrEmpty(filter.Value))
                {
                    continue;
                }

                if (fieldClauseBuilder.Length > 0)
                {
                    // Filters inside one constraint are joined with AND when MatchAllCriteria is
                    // set, and with OR otherwise.
                    fieldClauseBuilder.Append(constraint.MatchAllCriteria ? " AND " : " OR ");
                }

                var valueParameterName = "@searchFilter" + iCount++;
                parameters.Add(dbController.CreateParameter(
                    valueParameterName,
                    filter.Value));

                // The column is quoted as an identifier, for example "task_name". If the filter's
                // property has no map entry, this line throws.
                var propertyColumn = "\"" + PropertyColumnMap[filter.Property] + "\"";
                string predicate;
                switch (filter.Property)
                {
                    // The four date columns ignore filter.Condition and always test whether the
                    // value text appears inside the column's rendered date text, so a partial date
                    // matches.
                    case TaskColumnType.StartTime:
                    case TaskColumnType.ScheduledTime:
                    case TaskColumnType.CreateTime:
                    case TaskColumnType.FinishTime:
                        if (!isPostgres)
                        {
                            // On SQL Server the date is converted to text with CONVERT style 22
                            // and searched with CHARINDEX.
                            predicate = $"CHARINDEX({valueParameterName}, CONVERT(NVARCHAR(MAX), {propertyColumn}, 22)) > 0 ";
                        }
                        else
                        {
                            // On PostgreSQL the text is assembled from EXTRACT parts as
                            // month/day/year hour:minute:second, without zero padding, and then
                            // searched with POSITION.
                            predicate = $" POSITION({valueParameterName}, \r\n" +
                                $"                                    EXTRACT(month FROM {propertyColumn}) || '/' \r\n" +
                                $"                                    || EXTRACT(day FROM {propertyColumn}) || '/' \r\n" +
                                $"                                    || EXTRACT(year FROM {propertyColumn}) || ' ' \r\n" +
                                $"                                    || EXTRACT(hour FROM {propertyColumn}) || ':' \r\n" +
                                $"                                    || EXTRACT(minute FROM {propertyColumn}) ||':' \r\n" +
                                $"                                    || EXTRACT(second FROM {propertyColumn})) > 0 ";
                        }
                        break;
                    case TaskColumnType.SerialNumber: // "serial_number"
                        // Serial numbers are not on the task row, so this correlated EXISTS checks
                        // devices mapped to the task through either TaskDeviceMapping or
                        // TriggerTaskDeviceMapping. It refers to T."task_id", so the outer query
                        // must alias the task table as T.
                        predicate = $"EXISTS(\r\n" +
                            $"                                SELECT tDeviceMapping.\"device_id\"\r\n" +
                            $"                                FROM(\r\n" +
                            $"                                        SELECT tdm.\"task_id\", tdm.\"device_id\"\r\n" +
                            $"                                        FROM \"TaskDeviceMapping\" tdm\r\n" +
                            $"                                        UNION\r\n" +
                            $"                                        SELECT ttdm.\"task_id\", ttdm.\"device_id\"\r\n" +
                            $"                                        FROM \"TriggerTaskDeviceMapping\" ttdm                       \r\n" +
                            $"                                    ) AS tDeviceMapping\r\n" +
                            $"                                    LEFT JOIN \"DeviceBaseInfo\" d ON d.\"device_id\" = tDeviceMapping.\"device_id\"\r\n" +
                            $"                                WHERE tDeviceMapping.\"task_id\" = T.\"task_id\" AND \r\n" +
                            $"                                    {(filter.Condition != Condition.IS ? $"{(isPostgres ? "POSITION" : "CHARINDEX")}(LOWER({valueParameterName}), LOWER(d.{propertyColumn})) > 0 " : $"LOWER(d.{propertyColumn}) = LOWER({valueParameterName}) ")}" +
                            $") ";
                        break;
                    default:
                        // Both this branch and the serial-number branch compare in lower case.
                        // Condition.IS gives exact equality, and any other condition gives a
                        // contains test with POSITION on PostgreSQL or CHARINDEX on SQL Server.
                        predicate = $"{(filter.Condition != Condition.IS ? $"{(isPostgres ? "POSITION" : "CHARINDEX")}(LOWER({valueParameterName}), LOWER({propertyColumn})) > 0 " : $"LOWER({propertyColumn}) = LOWER({valueParameterName}) ")}";
                        break;
                }

                fieldClauseBuilder.Append(predicate);
            }

            if (fieldClauseBuilder.Length > 0)
            {
                // Each non-empty group is wrapped in parentheses so its inner joiner cannot mix
                // with the joiner between groups.
                whereClauseBuilder.Append("(").Append(fieldClauseBuilder).Append(")");
            }
        }

        if (whereClauseBuilder.Length > 0)
        {
            // Trace: a task-name filter "abc" in one group and a created-by filter "x" in a second
            // group, with asSearchQuery true, give "((pred0) AND (pred1))" and two parameters,
            // @searchFilter0 = "abc" and @searchFilter1 = "x".
            whereClause = whereClauseBuilder.Insert(0, "(").Append(")").ToString();
        }

        return parameters.ToArray();
    }

    /// <summary>
    /// The operation type is cast to int before binding.
    /// </summary>
    internal static IDbDataParameter[] GetGetOperationsByOperationTypeParams(IDbController dbController, int taskId, OperationType operationType)
    {
        return new IDbDataParameter[]
        {
            dbController.CreateParameter("taskId", taskId),
            dbController.CreateParameter("operationType", (int)operationType)
        };
    }
    #endregion
}
