/*
 * Stores and reads background tasks, their device and view mappings, triggers, timelines and
 * operations in a database that speaks one of two SQL dialects. The constructor picks a query
 * provider once, and every method then opens its own IDbController, runs one or more provider
 * queries and disposes the controller before returning, so calls share no connection or
 * transaction. Parameters are built by DbParamHelpers, and id lists are substituted into the query
 * text through ReplaceParameterPlaceholderWithValue, which returns the rewritten text. Rows are
 * mapped to models by TaskConverter callbacks handed to Select. Where the dialects differ, such as
 * paging, literal UTC timestamps and weekday numbers, the code branches on the concrete provider
 * type (MsSqlQueryProvider or FirebirdQueryProvider).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device.Helpers;
using OBROVIK.DataAccess.Data.Task.Helpers;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.DataAccess.Data.Task.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.DataAccess.Data.Task.Converter;
using OBROVIK.Utility.DomainModel.Discovery;


namespace OBROVIK.DataAccess.Data.Task;

/// <summary>
/// Settings and ConnectionString, passed to every DatabaseFactory call below, come from
/// BaseDataAccess; each public method here is self-contained and can be called in any order.
/// </summary>
public class TaskDataAccess : BaseDataAccess, ITaskDataAccess
{
    /// <summary>
    /// Holds every query string used here. It is assigned only in the constructor, and its concrete
    /// type (MsSqlQueryProvider or otherwise) drives the dialect branches in GetTasksByType,
    /// CleanDeadActiveTasks and GetLastTimelineDate.
    /// </summary>
    private QueryProvider _queryProvider;

    /// <summary>
    /// Resolved from the IoC container only when .Value is first read, which happens in
    /// CreateTaskDeviceMapping and CleanupTasks; constructing this class does not touch the logger.
    /// </summary>
    private readonly Lazy<ILogger<TaskDataAccess>> _log = IoC.Instance().GetLazy<ILogger<TaskDataAccess>>();

    public TaskDataAccess() :
        base()
    {
        // DatabaseFactory chooses between the SQL Server and Firebird providers according to
        // Settings, so the same class runs unchanged against either database.
        _queryProvider = DatabaseFactory.CreateQueryProvider<
            QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
    }

    /// <summary>
    /// Creates new task by its definition
    /// </summary>
    /// <param name="taskDefinition"></param>
    /// <returns></returns>
    public int CreateTask(OBROVIK.DataAccess.Data.Task.Models.CreateTask taskDefinition)
    {
        // The new id is the scalar returned by the CreateTask query; unboxing it with (int) throws
        // if the query yields null or a non-int numeric type.
        int taskId;
        using IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        // Parameters are materialised into an array because the controller methods take
        // IDbDataParameter[].
        IDbDataParameter[] parameters = DbParamHelpers.GetCreateTaskParams(dbController, taskDefinition).ToArray();
        // Executes the insert on a fresh controller that the using declaration disposes when the
        // method returns.
        taskId = (int)dbController.ExecuteScalar(_queryProvider.CreateTask, parameters);

        return taskId;
    }

    /// <summary>
    /// Maps newed task to specific device view
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="viewId"></param>
    /// <returns>Mapping id</returns>
    public int CreateTaskViewMapping(int taskId, int viewId)
    {
        using IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        // The same helper that builds task-info parameters is used to bind both the task id and
        // the view id for the mapping insert.
        IDbDataParameter[] parameters = DbParamHelpers.GetTaskInfoByTaskIdParams(dbController, taskId, viewId).ToArray();
        // Returns the mapping row id produced by the insert; as with CreateTask, a null scalar
        // makes the unboxing cast throw.
        return (int) dbController.ExecuteScalar(_queryProvider.CreateTaskViewMapping, parameters);
    }

    /// <summary>
    /// Builds one page of the task list for a given task type: picks the base query by type, fills
    /// in device ids, ORDER BY, search filter and paging, then reads the rows and the total count.
    /// The count comes from a Total column in the SQL Server branch and from a second count query
    /// otherwise.
    /// </summary>
    public TaskListUiResponse GetTasksByType(GetTaskListRequest request, IEnumerable<TasksFilterConstraint> constraints, string userLanguage, string[] deviceIds = null)
    {
        using IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        // A null TaskType is looked up under the empty string key, so the provider's taskTypes map
        // decides which query serves an unspecified type.
        string query = _queryProvider.taskTypes[request.TaskType ?? string.Empty];

        // Only the device view query carries an @deviceIds placeholder; other task types skip this
        // substitution and ignore the deviceIds argument.
        if (request.TaskType == TaskTypeConstant.DeviceView)
        {
            query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(query, "@deviceIds", deviceIds);
        }

        // Only "desc" in any letter case gives DESC; null, empty or any other value falls back to
        // ASC, so only these two keywords ever reach the SQL text.
        string OrderByDirection = request.Order?.ToUpper() == "DESC" ? "DESC" : "ASC";
        string queryOrderClause;
        
        // Columns that need language-aware or computed sorting are handed to CustomSorter, which
        // returns a complete sort expression including the direction and user language.
        if(CustomSorter.SupportedCustomSortColumns.Contains(request.ColumnSortBy))
        {
            queryOrderClause = CustomSorter.GetCustomSortQueryPart(request.ColumnSortBy,OrderByDirection , userLanguage);
        }
        else
        {
            // Column choice order: DeviceIpAddress sorts by the sortable_ip column, then any
            // column present in PropertyColumnMap uses its mapped name, and anything else sorts by
            // task_id. TryGetValue writes into queryOrderClause directly, and the ternary keeps
            // that value only when the lookup succeeds.
            queryOrderClause = request.ColumnSortBy == TaskColumnType.DeviceIpAddress ? "sortable_ip" : DbParamHelpers.PropertyColumnMap.TryGetValue(request.ColumnSortBy, out queryOrderClause) ? queryOrderClause : "task_id";
            // The plain column name is wrapped in double quotes so it is treated as a quoted
            // identifier; the custom sort expression from CustomSorter is used as returned,
            // without quotes.
            queryOrderClause = "\"" + queryOrderClause + "\"";
        }

        // The ORDER BY keeps spaces on both sides because it is pasted into the middle of the
        // provider query.
        string orderByClause = $" ORDER BY {queryOrderClause} {OrderByDirection} ";

        // A StringBuilder is used so the remaining placeholders can be replaced in a chain before
        // converting back to a string.
        StringBuilder newQuery = new StringBuilder(query)
                        .Replace("{OrderByAndSortColumnAndOrder}", orderByClause);

        string queryComponent = null;
        var result = new TaskListUiResponse();

        IEnumerable<IDbDataParameter> parameters;
        // Which paging dialect is used depends on the concrete provider type: MsSqlQueryProvider
        // uses row-number ranges and anything else uses Firebird skip/count. The boolean passed to
        // GetCreateSearchQueryParams differs between the two branches.
        if (_queryProvider is MsSqlQueryProvider )
        {
            // GetCreateSearchQueryParams fills queryComponent through ref with the WHERE fragment
            // for the constraints; if it leaves it null, the filter below becomes 1=1 so every row
            // matches.
            parameters = DbParamHelpers.GetCreateSearchQueryParams(dbController,
                constraints, request.MatchAllCriteria, false, ref queryComponent);

            // SQL Server paging uses an inclusive row-number range: page 3 with 20 tasks per page
            // gives Start = (3 - 1) * 20 + 1 = 41 and End = 3 * 20 = 60.
            query = newQuery
                .Replace("{SearchColumns}", queryComponent ?? "1=1")
                .Replace("{Start}", ((request.PageNumber - 1) * request.TasksPerPage + 1).ToString())
                .Replace("{End}", (request.PageNumber * request.TasksPerPage).ToString()).ToString();
            // The SQL Server query returns the overall match count in a Total column on every row,
            // so no second count query is needed here.
            result.Tasks = dbController.Select(query, parameters.ToArray(), rd => TaskConverter.ModelsFrom(rd, row =>
            {
                // The total is read from the first row only; later rows keep the stored value.
                // With no rows TaskCount stays 0.
                if(result.TaskCount == 0)
                {
                    result.TaskCount = row.GetInt32(row.GetOrdinal("Total"));
                }
                return TaskConverter.OneTaskFrom(row);
            }));
        }
        else
        {
            // The Firebird-style search parameters are built with the boolean set to true, and
            // queryComponent is filled the same way as in the other branch.
            parameters = DbParamHelpers.GetCreateSearchQueryParams(dbController,
                constraints, request.MatchAllCriteria, true, ref queryComponent);

            // Here @utcDate is replaced by a literal timestamp in dd.MM.yyyy, HH:mm:ss.fff form
            // rather than bound as a parameter. Paging is skip/count: page 3 with 20 per page
            // gives RowsSkip = 40 and RowsCount = 20.
            query = newQuery
                .Replace("{SearchColumns}", queryComponent ?? "1=1")
                .Replace("@utcDate", $"timestamp '{DateTime.UtcNow:dd.MM.yyyy, HH:mm:ss.fff}' ")
                .Replace("{RowsSkip}", ((request.PageNumber - 1) * request.TasksPerPage).ToString())
                .Replace("{RowsCount}", request.TasksPerPage.ToString()).ToString();

             // TasksFrom maps the whole reader at once, so the total is not known from this query.
             result.Tasks = dbController.Select(query, parameters.ToArray(), l => TaskConverter.TasksFrom(l));

            // The count query is chosen by the same task type key, with null again mapped to the
            // empty string.
            string query1 = _queryProvider.taskCountTypes[request.TaskType ?? string.Empty];

            // Only {SearchColumns} is replaced in the count query, with the same fragment as the
            // page query so both apply the same filter.
            query1 = query1.Replace("{SearchColumns}", queryComponent ?? "1=1");
            // The same search parameters are bound again for the count query, and the converter's
            // result is cast to int.
            result.TaskCount = (int) dbController.Select(query1, parameters.ToArray(), x => TaskConverter.TaskCount(x));
        }

        // A null task list or a count of -1 is treated as a failed read and raised as an exception
        // rather than returned to the caller.
        if (result.Tasks == null || result.TaskCount == -1)
        {
            throw new Exception(message: "GetTaskListDataAccess query returned null/invalid values");
        }

        return result;
    }

    /// <summary>
    /// Return all active discovery taskIds.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<int> GetActiveDiscoveryTaskIds()
    {
        IEnumerable<int> taskIds;
        // Takes no parameters; the provider query alone decides which discovery tasks count as
        // active.
        string query = _queryProvider.SelectActiveDiscoveryTaskIds;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The controller is disposed when the block ends, after Select has returned the mapped
            // ids.
            taskIds = dbController.Select(query, l => TaskConverter.TaskIds(l));
        }

        return taskIds;
    }

    /// <summary>
    /// Return all operation detatils for download csv file.
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public IEnumerable<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId)
    {
        // Stays null only if the Select throws, and that exception is rethrown, so a normal return
        // carries the converter's result.
        IEnumerable<OperationDetailsDownload> operationDetailsresult = null;
        try
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // GetGetTaskAndGroupIdsParams is the helper used throughout this class to bind a
                // single task id.
                IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
                operationDetailsresult = dbController.Select(_queryProvider.SelectOperationsForDownload, parameters, rd => TaskConverter.OpertainDetailsForDownload(rd));                  
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return operationDetailsresult;
    }

    /// <summary>
    /// Fetch device details for csv file 
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownload(int taskId)
    {
        IEnumerable<DeviceInfoTaskResultDownload> operationDetailsresult = null;
        try
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
                // Same pattern as the operations download, but the query groups model info by
                // status for the CSV export.
                operationDetailsresult = dbController.Select(_queryProvider.SelectModelInfoGroupByStatus, parameters, rd => TaskConverter.DeviceInfoForTaskDownload(rd));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return operationDetailsresult;
    }

    public IEnumerable<DeviceInfoTaskResultDownload> GetGatewayDiscoveryInfoForTaskDownload(int taskId)
    {
        IEnumerable<DeviceInfoTaskResultDownload> operationDetailsresult = null;
        try
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
                // Uses the gateway discovery query and the gateway-specific converter, returning
                // the same DeviceInfoTaskResultDownload shape as the device export.
                operationDetailsresult = dbController.Select(_queryProvider.SelectGatewayDiscoveryInfoGroupByStatus, parameters, rd => TaskConverter.DeviceInfoForTaskDownloadForGW(rd));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return operationDetailsresult;
    }

    public IEnumerable<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownloadByDeviceId(int taskId, string deviceId)
    {
        IEnumerable<DeviceInfoTaskResultDownload> operationDetailsresult = null;
        try
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Binds both the task id and the device id so the export is limited to one
                // device's operations.
                IDbDataParameter[] parameters = DbParamHelpers.GetTaskIdAndDeviceIdParam(dbController, taskId, deviceId);
                operationDetailsresult = dbController.Select(_queryProvider.SelectModelInfoGroupByStatusByDeviceId, parameters, rd => TaskConverter.DeviceInfoForTaskDownload(rd));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return operationDetailsresult;
    }

    /// <summary>
    /// Checks and extracts task type for task identifier.
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public TaskListResult GetTaskByTaskId(int taskId)
    {
        // Assigned from Select inside the using block; TaskFrom decides what is returned when no
        // row matches.
        TaskListResult task = null;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // TaskFrom maps a single task from the reader for this id.
            task = dbController.Select(_queryProvider.SelectTaskByTaskId, parameters,
                (rd) => TaskConverter.TaskFrom(rd));
        }

        return task;
    }

    /// <summary>
    /// Fetches task JSON definition by its ID
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public string GetJsonDefinition(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Returning inside the using block still disposes the controller after Select has
            // produced the string.
            return dbController.Select(_queryProvider.SelectJsonDefinition,
                                               parameters,
                                               rd => TaskConverter.GetJsonDefinition(rd));
        }
    }

    public int CreateTriggerData(int taskId, CreateTrigger triggerData)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Binds the task id together with the trigger settings from triggerData.
            IDbDataParameter[] parameters = DbParamHelpers.GetCreateTrigger(dbController, taskId, triggerData).ToArray();
            // Returns the id of the inserted trigger settings row; the (int) cast requires the
            // scalar to be a non-null int.
            return (int)dbController.ExecuteScalar(_queryProvider.CreateTaskTriggerSettings, parameters);
        }
    }

    public bool EditTask(int taskId, OBROVIK.DataAccess.Data.Task.Models.CreateTask task)
    {
        int rows = -1;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Parameters come from GetDuplicateTaskParams, which binds the task id together with
            // the new definition for the update.
            IDbDataParameter[] parameters = DbParamHelpers.GetDuplicateTaskParams(dbController, taskId, task).ToArray();
            rows = dbController.ExecuteNonQuery(_queryProvider.UpdateTask, parameters);
        }

        // true when at least one row was updated; an unknown task id affects zero rows and gives
        // false.
        return rows > 0;
    }
    /// <summary>
    /// Remove tasks by their IDs
    /// </summary>
    /// <param name="tasks"></param>
    /// <returns></returns>
    public bool DeleteTasks(int[] tasks)
    {
        int count = -1;

        try
        {
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The ids are substituted into the @taskIds placeholder of the delete query, so no
                // parameter array is passed to ExecuteNonQuery.
                var deleteQuery = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.DeleteTasks, "@taskIds", tasks);
                count = dbController.ExecuteNonQuery(deleteQuery);
            }
        }
        catch (Exception)
        {
            // A bare throw rethrows the original exception with its stack trace.
            throw;
        }
        // true if at least one task row was deleted; the initial -1 is only kept when execution
        // throws, which leaves the method anyway.
        return count > 0;
    }

    /// <summary>
    /// Update Task Status to Cancelling
    /// </summary>
    /// <param name="taskIds"></param>
    /// <returns></returns>
    public int UpdateTaskToCancelling(int[] taskIds)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Returns the affected row count, so a caller can tell how many of the given tasks
            // were moved to Cancelling.
            var updateQuery = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.UpdateTasktoCancelling, "@taskIds", taskIds);
            return dbController.ExecuteNonQuery(updateQuery);
        }
    }

    public int UpdateTaskStatusAfterAllOperationsFinished(int taskId, int statusId) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The finish-time helper binds the task id and new status for UpdateTaskStatus.
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateFinishTimeParams(dbController, taskId, statusId).ToArray();
            return dbController.ExecuteNonQuery(_queryProvider.UpdateTaskStatus, parameters);
        }
    }

    public int UpdateTaskStatusStartTime (int taskId, int statusId) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The start-time helper pairs with the UpdateTaskStatusOtherStatus query; both return
            // affected row counts.
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateStartTimeParams(dbController, taskId, statusId).ToArray();
            return dbController.ExecuteNonQuery(_queryProvider.UpdateTaskStatusOtherStatus, parameters);
        }
    }

    /// <summary>
    /// Update operation progress
    /// </summary>
    /// <param name="progress"></param>
    /// <returns></returns>
    public int UpdateOperationProgress(OperationProgressUpdate progress)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateProgessParam(dbController, progress).ToArray();
            // Persistant operations update the operation table; every other kind updates the
            // temporary operation table.
            int count = dbController.ExecuteNonQuery(
                progress.OperationKind == OperationKind.Persistant
                ? _queryProvider.UpdateOperationProgress
                : _queryProvider.UpdateTempOperationProgress,
                parameters);
            return count;
        }
    }

    /// <summary>
    /// Update operation status
    /// </summary>
    /// <param name="progress"></param>
    /// <returns></returns>
    public int UpdateOperationStatus(OperationStatusUpdate operationStatus, int progress)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The progress value is bound together with the status and result fields from
            // operationStatus.
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateOperationResultParams(dbController, operationStatus, progress).ToArray();
            return dbController.ExecuteNonQuery(_queryProvider.UpdateOperationStatus, parameters);
        }
    }

    /// <summary>
    /// Update operation status and result as well
    /// </summary>
    /// <param name="progress"></param>
    /// <returns></returns>
    public int UpdateOperationStatus(int opId, OperationKind opKind, OperationStatus status, OperationProgress progress = OperationProgress.None, OperationStatusInfo statusInfo = OperationStatusInfo.Empty)
    {
        int count = -1;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateOperationStatusParams(dbController, opId, status, progress, statusInfo).ToArray();
            var query = string.Empty;

            // The query is chosen by operation kind: Persistant uses the status update without the
            // result column, Temporary uses the temp operation status query.
            if (opKind == OperationKind.Persistant)
            {
                query = _queryProvider.UpdateOperationStatusWOResult;
            }
            else if (opKind == OperationKind.Temporary)
            {
                query = _queryProvider.UpdateTempOperationStatus;
            }

            // Returns the number of rows the chosen update touched.
            count = dbController.ExecuteNonQuery(query, parameters);
        }

        return count;
    }

    /// <summary>
    /// Update status of operation by taskId 
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="status"></param>
    /// <returns></returns>
    public int UpdateRunningOperationStatus(int taskId, OperationStatus status, OperationStatusInfo statusInfo, OperationProgress progress)
    {
        int count = -1;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Updates every operation of the task in one statement, binding status, status info
            // and progress by task id.
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateTaskOperationsStatusParams(dbController, taskId, status, statusInfo, progress).ToArray();
            count = dbController.ExecuteNonQuery(_queryProvider.UpdateOperationStatusByTaskId, parameters);
        }
        return count;
    }

    public int UpdateTempOperationResult(OperationStatusUpdate operationStatus, int progress) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Writes the result of a temporary operation together with its progress.
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateOperationParams(dbController, operationStatus, progress).ToArray();
            return dbController.ExecuteNonQuery(_queryProvider.UpdateTempOperationResult, parameters);
        }
    }

    public int UpdateOperationRetryAttempts(int retryAttempts, int operationId,int progress,OperationStatusInfo StatusInfo) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Stores the retry counter, progress and status info for one persistent operation by
            // id.
            IDbDataParameter[] parameters = DbParamHelpers.GetUpdateOperationParams(dbController, retryAttempts, operationId, progress, StatusInfo).ToArray();
            return dbController.ExecuteNonQuery(_queryProvider.UpdateOperationRetryAttempts, parameters);
        }
    }
    public int UpdateTempOperationRetryAttempts(int retryAttempts, int operationId) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Only the retry counter and operation id are bound for the temporary variant.
            IDbDataParameter[] parameters = DbParamHelpers.GetupdateOperationsParam(dbController, retryAttempts, operationId).ToArray();
            return dbController.ExecuteNonQuery(_queryProvider.UpdateTempOperationRetryAttempts, parameters);
        }
    }


    public int GetFailedOperationsCount(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // FailedCount is the converter for a single count column and is reused by the other
            // count checks below.
            return dbController.Select(_queryProvider.CheckAnyFailedOperation, parameters, (rd) => TaskConverter.FailedCount(rd));
        }
    }

    public int GetSucceedSkippedOperationCount(int taskId) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Counts succeeded and skipped operations with the same single-count converter.
            return dbController.Select(_queryProvider.CheckAnySkippedSucceedOperation, parameters, (rd) => TaskConverter.FailedCount(rd));
        }
    }
    /// <summary>
    /// Check if task has any inprogresss or pending operations
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public bool IsTaskOperationsProcessing(int taskId)
    {
        int result;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            result = dbController.Select(_queryProvider.CheckAnyProcessingOperation, parameters, (rd) => TaskConverter.FailedCount(rd));
        }

        // Any nonzero count from the processing-operations query makes the task count as still
        // processing.
        if (result == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Check if any temporary operation is in progress or pending.
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public bool IsTempTaskOperationsProcessing(int taskId)
    {
        int result;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Same check as IsTaskOperationsProcessing but against the temporary operation query.
            result = dbController.Select(_queryProvider.CheckAnyProcessingOperationTempTask, parameters
            , (rd) => TaskConverter.FailedCount(rd));
        }

        if (result == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public int GetFailedTempOperationsCount(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Returns the raw count of failed temporary operations for the task.
            return dbController.Select(_queryProvider.CheckAnyFailedTempOperation, parameters
                , (rd) => TaskConverter.FailedCount(rd));
        }
    }

    public long GetScheduledTasksCount()
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // No parameters; the provider query alone defines which tasks are scheduled.
            result = dbController.Select(_queryProvider.ScheduledTasksCount, x => TaskConverter.TaskCount(x));
        }
        return result;
    }

    public string GetViewName(int viewId)
    {
        var viewName = string.Empty;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetViewIdParam(dbController, viewId);
            // Starts as the empty string, but Select's result replaces it, so the converter
            // decides what an unknown view id yields.
            viewName = dbController.Select(_queryProvider.SelectViewName, parameters, (rd) => TaskConverter.ViewName(rd));
        }
        return viewName;
    }

    public DeviceBaseInfoLight GetBaseInfo(string deviceId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Binds the device id for the base info query and maps the row with DeviceBaseInfo.
            var parameters = DbParamHelpers.GetDeviceIdParam(dbController, deviceId);
            return dbController.Select(_queryProvider.SelectBaseInfo, parameters, (rd) => TaskConverter.DeviceBaseInfo(rd));
        }
    }

    public long GetTriggeredTasksCount()
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // TaskCount is the same single-value converter used for the scheduled count.
            result = dbController.Select(_queryProvider.TriggeredTasksCount, x => TaskConverter.TaskCount(x));
        }
        return result;
    }

    public long GetTotalCreatedTasksCount(DateTime? createTime)
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // createTime must have a value: reading .Value on a null Nullable<DateTime> throws
            // InvalidOperationException. The same holds for every method below that calls
            // GetTaskEligible with createTime.Value.
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            result = dbController.Select(_queryProvider.CreatedTaskTypeCount, parameters, x => TaskConverter.TaskCount(x));
        }
        return result;
    }
    public long GetImmediateCreatedTasksTypeCount(DateTime? createTime)
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // Counts immediate tasks created within the window defined by the eligibility
            // parameter.
            result = dbController.Select(_queryProvider.ImmediateCreatedTaskTypeCount, parameters, x => TaskConverter.TaskCount(x));
        }

        return result;
    }
    public long GetScheduledCreatedTasksTypeCount(DateTime? createTime)
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // Counts scheduled tasks created within the same eligibility window.
            result = dbController.Select(_queryProvider.ScheduledCreatedTaskTypeCount, parameters, x => TaskConverter.TaskCount(x));
        }

        return result;
    }
    public long GetTriggeredCreatedTaskTypeCount(DateTime? createTime)
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // Counts triggered tasks created within the same eligibility window.
            result = dbController.Select(_queryProvider.TriggeredCreatedTaskTypeCount, parameters, x => TaskConverter.TaskCount(x));
        }

        return result;
    }

    /// <summary>
    /// Get task device id with its task id
    /// </summary>
    /// <param name="operationId"></param>
    /// <returns></returns>
    public OperationInfo GetTaskDeviceByOperationId (int operationId)
    {
        OperationInfo result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetOperationIdParam(dbController, operationId);
            // OperationData maps the task id and device id row found for this persistent operation
            // id.
            result = dbController.Select(_queryProvider.TaskIdDeviceIdByOperationId, parameters, (rd) => TaskConverter.OperationData(rd));
        }
        return result;
    }
    /// <summary>
    /// Get task and device id for temporary task operation with operation id.
    /// </summary>
    /// <param name="operationId"></param>
    /// <returns></returns>
    public OperationInfo GetTempOperationInfo(int operationId) 
    {
        OperationInfo result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetOperationIdParam(dbController, operationId);
            // Same mapping, but looked up in the temporary operation data.
            result = dbController.Select(_queryProvider.TempOperationInfo, parameters, (rd) => TaskConverter.OperationData(rd));
        }
        return result;
    }

    /// <summary>
    /// Creates new task operation.
    /// </summary>
    /// <param name="operation"></param>
    /// <returns></returns>
    public int CreateOperation(CreateOperation operation)
    {
        int operationId;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetInsertOperationParam(dbController, operation).ToArray();
            // Returns the id of the new operation row from the insert's scalar.
            operationId = (int)dbController.ExecuteScalar(_queryProvider.CreateOperation, parameters);
        }
        return operationId;
    }

    public int CreateCancelledOperation(CreateCancelledOperations operation) 
    {
        int operationId;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetCancelledOperationParam(dbController, operation).ToArray();
            // Inserts an operation already marked cancelled and returns its id.
            operationId = (int)dbController.ExecuteScalar(_queryProvider.CreateCancelledOperation, parameters);
        }
        return operationId;
    }

    /// <summary>
    /// Creates new temporary operation.
    /// </summary>
    /// <param name="operation"></param>
    /// <returns></returns>
    public int CreateTempOperation(CreateTempOperation operation) 
    {
        int operationId;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetCreateTempOperationParam(dbController, operation).ToArray();
            // Returns the id of the new temporary operation.
            operationId = (int)dbController.ExecuteScalar(_queryProvider.CreateTempOperation, parameters);
        }
        return operationId;
    }


    /// <summary>
    /// Checks a statuses of given tasks
    /// </summary>
    /// <param name="taskIds"></param>
    /// <returns></returns>
    public Dictionary<int, Status> GetTasksStatus(int[] taskIds)
    {

        Dictionary<int, Status> result = new Dictionary<int, Status>();
        var query = string.Empty;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // With SQL Server, a full transaction log stops the call before any query and throws
            // an ApplicationException carrying that key string; other controllers skip this check.
            if (dbController is MsSqlDbController sqlController && sqlController.IsDbTransactionLogFull)
            {
                throw new ApplicationException("str_lbl_TaskNotCreated_DbTransactionIsFull");
            }
            // The ids are substituted into @taskIds, and the converter builds the dictionary keyed
            // by task id.
            query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.TaskStatus, "@taskIds", taskIds);
            result = dbController.Select(query, (rd) => TaskConverter.TaskStatusesFrom(rd));
        }

        return result;
    }

    /// <summary>
    /// Fetches results of specific task
    /// </summary>
    /// <param name="taskId">Identifier of a task to be fetched</param>
    /// <param name="includeResult">Decides wheter to include operation result or not</param>
    /// <returns>Task operations including /excluding its result</returns>
    public IEnumerable<KeyValuePair<string, OperationResult>> GetTaskDetails(int taskId, bool includeResult = false)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // includeResult picks both the query and the converter, so the heavier result column
            // is only read when asked for.
            return includeResult
                ? dbController.Select(_queryProvider.SelectOperationsByTaskIdIncludeResult, parameters, rd => TaskConverter.OperationDetailsIncludeResult(rd))
                : dbController.Select(_queryProvider.SelectOperationsByTaskIdNoResult, parameters, rd => TaskConverter.OperationDetailsNoResult(rd));
        }
    }
    /// <summary>
    /// Fetches results of specific task and device id.
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="deviceId"></param>
    /// <param name="includeResult"></param>
    /// <returns></returns>
    public IEnumerable<OperationResult> GetTaskDetailsByDeviceId(int taskId, string deviceId, bool includeResult = false)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetTaskIdAndDeviceIdParam(dbController, taskId, deviceId);
            // Same choice as GetTaskDetails, limited to one device of the task.
            return includeResult
                ? dbController.Select(_queryProvider.SelectOperationsByDeviceIdAndTaskIdIncludeResult, parameters, rd => TaskConverter.OneDeviceOperationDetailsIncludeResult(rd))
                : dbController.Select(_queryProvider.SelectOperationsByDeviceIdAndTaskIdNoResult, parameters, rd => TaskConverter.OneDeviceOperationDetailsNoResult(rd));
        }
    }

    /// <summary>
    /// Fetches operation types of a specific task
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public List<OperationType> GetTempOperationTypeByTaskId(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Reads the operation types recorded for the task's temporary operations.
            return dbController.Select(_queryProvider.SelectTempOperationType, parameters, rd => TaskConverter.OperationsType(rd));
        }
    }
    public List<OperationType> GetOperationTypeByTaskId(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Reads the operation types of the task's persistent operations.
            return dbController.Select(_queryProvider.SelectOperationTypeByTaskId, parameters, rd => TaskConverter.OperationsType(rd));
        }
    }

    /// <summary>
    /// Fetches tasks with their relative devices count.
    /// </summary>
    /// <returns></returns>
    public List<TaskDeviceCount> GetDeviceCountForTasks()
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // No parameters; returns one device count per task.
            return dbController.Select(_queryProvider.SelectDeviceCount, rd => TaskConverter.TaskDeviceCount(rd));
        }
    }

    /// <summary>
    /// Fetches tasks in format: taskId, port count for relative polling type tasks.
    /// </summary>
    /// <returns></returns>
    public List<OperationsCount> GetOperationCountForTasks()
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // No parameters; returns one operation count per task.
            return dbController.Select(_queryProvider.SelectOperationCount, rd => TaskConverter.OperationsCount(rd));
        }
    }

    public List<PollingRelatedTasks> GetPollingRelatedTasks()
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // No parameters; maps rows with PoolingTaskInfo.
            return dbController.Select(_queryProvider.SelectPoolingTasks, rd => TaskConverter.PoolingTaskInfo(rd));
        }
    }
    /// <summary>
    /// Fetches operation progress by task id.
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public Dictionary<int,OperationProgress> GetTaskOperationProgress(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Returns the operation progress of the task keyed by operation id.
            return dbController.Select(_queryProvider.SelectOperationProgressByTaskId, parameters, rd => TaskConverter.OperationProgressFrom(rd));
        }
    }

    public Dictionary<int, OperationProgress> GetTempTaskOperationProgress(int taskId) 
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Same as GetTaskOperationProgress against the temporary operation progress query.
            return dbController.Select(_queryProvider.SelectTempOperationProgressByTaskId, parameters, rd => TaskConverter.OperationProgressFrom(rd));
        }
    }

    public IEnumerable<OperationProgressAndEstTime> GetTaskListOperationsProgress(IEnumerable<int> taskIds, bool useTempOperations = false)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {

            // taskIds is enumerated into an array for the placeholder substitution.
            var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.SelectOperationProgressbyTaskIds, "@taskIds", taskIds.ToArray());
            IEnumerable<OperationProgressAndEstTime> taskListOperations = dbController.Select(query, rd => TaskConverter.TasksOperationProgessFrom(rd));

            // The temporary progress query is tried only when the persistent query found nothing
            // and useTempOperations is set. For example, ids of a temporary task with the flag set
            // return no persistent rows and so fall through to the temp query.
            if (taskListOperations.Count() <= 0 & useTempOperations)
            {
                query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.SelectTempOperationProgressbyTaskIds, "@taskIds", taskIds.ToArray());
                // The controller is still open here because the fallback runs inside the same
                // using block.
                taskListOperations = dbController.Select(query, rd => TaskConverter.TasksOperationProgessFrom(rd));
            }

            return taskListOperations;
        }
    }

    /// <summary>
    /// Associates task to devices
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="targets"></param>
    /// <returns></returns>
    public int CreateTaskDeviceMapping(int taskId, IEnumerable<string> targets)
    {
        int queryResult = -1;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // All mapping inserts run in one transaction that is committed after the loop.
            dbController.BeginTransaction();
            foreach (string deviceId in targets)
            {
                try
                {
                    IDbDataParameter[] parameters = DbParamHelpers.GetAddTaskDeviceMappingParams(dbController, taskId, deviceId).ToArray();
                    // The return value is overwritten on each insert, so the method returns the id
                    // from the last insert that succeeded.
                    queryResult = (int)dbController.ExecuteScalar(_queryProvider.CreateTaskDeviceMapping, parameters);
                }
                catch (Exception ex)
                {
                    // A failing device is logged and skipped, so one bad id does not stop the
                    // others from being mapped.
                    _log.Value.LogError("CreateTaskDeviceMapping occured error {0}", ex);
                    //skip errors like unique constraint and keep iterating
                }
            }
            // Commit runs even when some inserts failed, keeping all successful mappings. With
            // empty targets, or when every insert fails, the method returns -1.
            dbController.Commit();
            return queryResult;
        }
    }

    public int CreateTriggeredTaskDeviceMapping(int taskId, IEnumerable<string> targets)
    {
        int queryResult = -1;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            dbController.BeginTransaction();
            foreach (string deviceId in targets)
            {
                // Unlike CreateTaskDeviceMapping there is no per-device catch: the first failing
                // insert propagates and Commit is never reached.
                IDbDataParameter[] parameters = DbParamHelpers.GetAddTaskDeviceMappingParams(dbController, taskId, deviceId).ToArray();
                queryResult = (int)dbController.ExecuteScalar(_queryProvider.CreateTriggerTaskDeviceMapping, parameters);
            }
            dbController.Commit();
        }
        // Returns the scalar of the last insert, or -1 when targets is empty.
        return queryResult;
    }

    public IEnumerable<TempOperationResult> GetTempOperationByTaskId(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Maps the temporary operations of the task with TempOperationInfo.
            return dbController.Select(_queryProvider.SelectTempOperationByTaskId, parameters, rd => TaskConverter.TempOperationInfo(rd));
        }
    }

    public void EnableOrDisableTasks(int[] tasksIds, bool toggle)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);

        // Ids go into the query text, while the toggle is bound as a parameter, so both the
        // selection and the new enabled state come from the caller.
        var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.EnableOrDisableTasks, "@taskIds", tasksIds);

        var parameters = DbParamHelpers.GetOperationToggleParam(dbController, toggle);
        dbController.ExecuteNonQuery(query, parameters);
    }


    public List<string> GetQuartzJobIdsByTaskIds(int[] tasksIds)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);

        // Returns the scheduler job ids stored for the given tasks.
        var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.GetQuartzJobIdByTaskIds, "@taskIds", tasksIds);

        return dbController.Select(query, rd => TaskConverter.QuartzJobIds(rd));
    }

    public void DeleteJobIdByTaskIds(int[] tasksIds)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        // Runs the job id delete with only the substituted task ids.
        var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.DeleteQuartzJobIdByTaskIds, "@taskIds", tasksIds);
        dbController.ExecuteNonQuery(query);
    }

    public void UpdateJobId(int taskId, string jobId)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);

        // Binds the task id and the new job id for the update.
        var parameters = DbParamHelpers.GetTaskIdAndJobIdParam(dbController, taskId, jobId);

        var query = _queryProvider.UpdateQuartzJobIdByTaskId;

        dbController.ExecuteNonQuery(query, parameters);
    }

    public List<TaskListResult> GetTasksByIds(int[] tasksIds)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);

        // Reuses TasksFrom, the converter used for the Firebird task list page.
        var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.SelectTasksByTaskIds, "@taskIds", tasksIds);

        return dbController.Select(query, rd => TaskConverter.TasksFrom(rd));
    }

    /// <summary>
    /// Return all not null jobIds from tasks
    /// </summary>
    /// <returns></returns>
    public List<TaskListResult> GetAllPersistentTasks()
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        // No parameters; the provider query defines which tasks are persistent.
        return dbController.Select(_queryProvider.SelectPersistentTasks, rd => TaskConverter.TasksFrom(rd));
    }

    public OperationProgressResult GetOperationProgressByTaskId(int taskId)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        var parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
        // Maps device operation progress for the task with DeviceOperationProgress.
        return dbController.Select(_queryProvider.SelectDeviceOperationProgressByTaskId, parameters, rd => TaskConverter.DeviceOperationProgress(rd));
    }

    public IEnumerable<OperationResult> GetTempOperationsByTaskId(int taskId)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        var parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
        // Reuses the one-device no-result converter for the temporary operations.
        return dbController.Select(_queryProvider.SelectTempOperationsByTaskId, parameters, rd => TaskConverter.OneDeviceOperationDetailsNoResult(rd));
    }

    public int TryGetPersistentOperation(int taskId, OperationType operationType, string target)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        // This overload of GetCreateTaskParams binds task id, operation type and target for the
        // lookup.
        var parameters = DbParamHelpers.GetCreateTaskParams(dbController, taskId, operationType, target);
        return dbController.Select(_queryProvider.TryGetPersistentOperation, parameters, rd => TaskConverter.TryGetOperation(rd));
    }

    public int TryGetTempOperation(int taskId, OperationType operationType, string target)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);
        var parameters = DbParamHelpers.GetCreateTaskParams(dbController, taskId, operationType, target);
        // Same lookup against temporary operations; TryGetOperation decides the value when no
        // operation matches.
        return dbController.Select(_queryProvider.TryGetTempOperation, parameters, rd => TaskConverter.TryGetOperation(rd));
    }

    public List<TaskGeneralInfoCollector> GetTaskGeneralInfoDataCollector(DateTime? createTime)
    {
        // Tasks and their operations are read by two separate queries and joined in memory below.
        List<TaskCollector> taskList;
        List<OperationCollector> operationList;

        // Each query opens its own controller; both bind the same createTime, which must not be
        // null.
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            taskList = dbController.Select(_queryProvider.TaskGeneralInfo, parameters, rd => TaskConverter.TasksGeneral(rd));
        }

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            operationList = dbController.Select(_queryProvider.OperationCollectorInfo, parameters, rd => TaskConverter.OperationGeneral(rd));
        }

        // Groups the operation rows by task id into a list of (operationType, FailedCount) pairs
        // per task. Rows (1, A, 2), (1, B, 0), (2, A, 1) give task 1 two entries and task 2 one.
        var operationListGroup = operationList.GroupBy(data => data.taskId).Select(res => new { taskId = res.Key, operationCollector = res.ToList() })
                .Select(results => new
                {
                    taskId = results.taskId,
                    operationCollector = results.operationCollector.ToList().Select(tblm => new { operationType = tblm.operationType, FailedCount = tblm.FailedCount }).ToList()
                }).ToList();

        // An inner join: tasks that have no operation rows are left out of the result, and
        // operation groups without a matching task are dropped.
        var taskOperations = taskList.Join(operationListGroup, task => task.taskId, operation => operation.taskId,
            (task, operation) => new { taskId = task.taskId, deviceCount = task.deviceCount, startTime = task.startTime, finishTime = task.finishTime, operationCollector = operation.operationCollector });

        List<TaskGeneralInfoCollector> taskCollectorInfo = new List<TaskGeneralInfoCollector>();

        // Copies each joined item into the public collector types, one TaskGeneralInfoCollector
        // per task.
        foreach (var item in taskOperations)
        {

            TaskGeneralInfoCollector taskCollector = new TaskGeneralInfoCollector();
            taskCollector.taskId = item.taskId;
            taskCollector.deviceCount = item.deviceCount;
            taskCollector.startTime = item.startTime;
            taskCollector.finishTime = item.finishTime;

            List<OperationTypeCollector> operationCollector = new List<OperationTypeCollector>();

            // Each grouped pair becomes an OperationTypeCollector in the same order as the
            // operation rows.
            foreach (var items in item.operationCollector)
            {

                OperationTypeCollector operations = new OperationTypeCollector();
                operations.OperationType = items.operationType;
                operations.FailedCount = items.FailedCount;

                operationCollector.Add(operations);
            }

            taskCollector.operation = operationCollector;
            taskCollectorInfo.Add(taskCollector);
        }

        return taskCollectorInfo;
    }

    public long GetInstalledApplicationCount(DateTime? createTime)
    {

        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // GetHypasAppCount maps the single count for installed applications in the eligibility
            // window.
            result = dbController.Select(_queryProvider.SelectInstalledApplicationCount, parameters, x => TaskConverter.GetHypasAppCount(x));
        }
        return result;
    }
    public long GetActivatedApplicationCount(DateTime? createTime)
    {

        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // Same count converter for activated applications.
            result = dbController.Select(_queryProvider.SelectActivatedApplicationCount, parameters, x => TaskConverter.GetHypasAppCount(x));
        }
        return result;
    }

    public long GetDeactivatedCount(DateTime? createTime)
    {

        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // Same count converter for deactivated applications.
            result = dbController.Select(_queryProvider.SelectDeactivatedApplicationCount, parameters, x => TaskConverter.GetHypasAppCount(x));
        }
        return result;
    }
    public long GetActiavtedAndInstalledCount(DateTime? createTime)
    {
        long result;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskEligible(dbController, createTime.Value);
            // Same count converter for applications that are both activated and installed.
            result = dbController.Select(_queryProvider.SelectActivatedAndInstalled, parameters, x => TaskConverter.GetHypasAppCount(x));
        }
        return result;
    }

    /// <summary>
    /// method which deletes all temporary tasks.
    /// Tasks with scheduled 1 are temporary tasks.
    /// </summary>
    public void CleanupTasks()
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The only bound parameter comes from GetStatusInfoParam; the task id list is decided
            // by the delete query itself.
            IDbDataParameter[] parameters = DbParamHelpers.GetStatusInfoParam(dbController).ToArray();
            int deletedCount = dbController.ExecuteNonQuery(_queryProvider.DeleteImpersistentTasks, parameters);
            // Logs the deleted row count at debug level, resolving the lazy logger if it has not
            // been used yet.
            _log.Value.LogDebug($"{nameof(TaskDataAccess.CleanupTasks)}(): Deleted {deletedCount} temporary tasks");
        }
    }

    /// <summary>
    /// Return taskIds and all device id's for device.
    /// </summary>
    /// <param name="taskIds"></param>
    /// <returns></returns>
    public List<KeyValuePair<int, string>> GetTaskDeviceMapping(IEnumerable<int> taskIds)
    {
        List<KeyValuePair<int, string>> result = new List<KeyValuePair<int, string>>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Returns one pair per task and device, so a task mapped to three devices yields three
            // pairs with the same key.
            var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.SelectTaskDeviceMapping, "@taskIds", taskIds.ToArray());
            result = dbController.Select(query, rd => TaskConverter.TaskDeviceMapping(rd)).ToList();
        }

        return result;
    }

    public List<int> GetCancellingTasks()
    {
        List<int> result = new List<int>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // No parameters; the provider query picks the tasks currently cancelling.
            result = dbController.Select(_queryProvider.GetCancellingTasks, rd => TaskConverter.TaskIds(rd)).ToList();
        }

        return result;
    }
    public List<ConflictingTasks> GetActiveConflictingTasksByDeviceIds(IEnumerable<string> deviceIds, int taskId)
    {
        List<ConflictingTasks> result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.GetActiveConflictingTasksByDeviceIds, "@deviceIds", deviceIds.ToArray());
            // The window runs from the local current time to one minute later; DateTime.Now is
            // read twice, so the two values can differ by a few ticks.
            var pastTime = DateTime.Now;
            var futureTime = DateTime.Now.Add(TimeSpan.FromMinutes(1));
            // Passes the window and taskId so the query can compare other tasks with the one being
            // checked.
            var parameters = DbParamHelpers.GetTasksOverlapQueryParams(dbController, pastTime, futureTime, taskId);
            result = dbController.Select(query, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
        }
        return GroupTasks(result);
    }
    public List<ConflictingTasks> GetScheduledConflictingTasksByDeviceIds(IEnumerable<string> deviceIds, DateTime time, int taskId)
    {
        List<ConflictingTasks> result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.GetScheduledConflictingTasksByDeviceIds, "@deviceIds", deviceIds.ToArray());

            // The window is one minute on each side of the requested time: 10:00 gives 09:59 to
            // 10:01, and time itself is also bound.
            var pastTime = time.Add(-TimeSpan.FromMinutes(1));
            var futureTime = time.Add(TimeSpan.FromMinutes(1));

            var parameters = DbParamHelpers.GetTasksOverlapQueryParams(dbController, pastTime, futureTime, time, taskId);
            result = dbController.Select(query, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
        }
        return GroupTasks(result);
    }

    public List<ConflictingTasks> GetScheduledConflictingByView(int viewId, DateTime time, int taskId)
    {
        var result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var pastTime = time.Add(-TimeSpan.FromMinutes(1));
            var futureTime = time.Add(TimeSpan.FromMinutes(1));
            // Binds the same one-minute window as the device version together with the view id
            // instead of device ids.
            var parameters = DbParamHelpers.GetViewTasksOverlapQueryParams(dbController, pastTime, futureTime, viewId, taskId);

            foreach (var item in dbController.Select(_queryProvider.GetScheduledConflictingByView, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList())
            {
                // Every row is marked as belonging to the default group when viewId is 1 and not
                // otherwise, before grouping.
                if (viewId == 1)
                {
                    item.defaultGroup = true;
                }
                else
                {
                    item.defaultGroup = false;
                }
                result.Add(item);
            }
        }

        return GroupTasks(result);
    }

    public List<ConflictingTasks> GetTriggeredConflictingTasksByDeviceIds(IEnumerable<string> deviceIds, TriggerDefinition trigger, int taskId)
    {
        List<ConflictingTasks> result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The trigger definition, device ids and task id are bound, and the device ids are
            // also substituted into the query text below.
            var parameters = DbParamHelpers.GetUpdateTaskScheduleParams(dbController, trigger, deviceIds.ToArray(), taskId);
            var query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.GetTriggeredConflictingTasksByDeviceIds, "@deviceIds", deviceIds.ToArray());
            result = dbController.Select(query, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
        }
        return GroupTasks(result);
    }

    public List<ConflictingTasks> GetTriggeredConflictingByView(int viewId, TriggerDefinition trigger, int taskId)
    {
        var conflictingByView = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The view overload of GetUpdateTaskScheduleParams binds the view id in place of
            // device ids, so no placeholder substitution is needed.
            var parameters = DbParamHelpers.GetUpdateTaskScheduleParams(dbController, trigger, viewId, taskId);
            conflictingByView = dbController.Select(_queryProvider.GetTriggeredConflictingTasksByView, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
        }
        return GroupTasks(conflictingByView);
    }

    public List<ConflictingTasks> GetConflictingTasksForTaskDetail(int taskId)
    {
        var result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.GetTaskScheduleParams(dbController, taskId);

            // The task's own type is read first, and it decides which of the conflict queries runs
            // below; all of them share these parameters.
            var taskType = dbController.Select(_queryProvider.GetTaskType, parameters, (rd) => TaskConverter.GetTaskType(rd));

            // Recurring, Schedule and Trigger each have a view query and a device query selected
            // by IsView; Active has a single query.
            if(taskType.Type is ConlictingTask.Recurring) 
            {
                if (taskType.IsView)
                {
                    result = dbController.Select(_queryProvider.ConflictRecurringTasksForScheduleTaskListView, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
                }
                else
                {
                    result = dbController.Select(_queryProvider.ConflictRecurringTasksForScheduleTaskListDevice, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
                }
            }
            else if(taskType.Type is ConlictingTask.Schedule)
            {
                if (taskType.IsView)
                {
                    result = dbController.Select(_queryProvider.ConflictScheduleTasksForScheduleTaskListView, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
                }
                else
                {
                    result = dbController.Select(_queryProvider.ConflictScheduleTasksForScheduleTaskListDevice, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
                }
            }
            else if(taskType.Type is ConlictingTask.Trigger)
            {
                if (taskType.IsView)
                {
                    result = dbController.Select(_queryProvider.ConflictTriggerTasksForScheduleTaskListView, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
                }
                else
                {
                    result = dbController.Select(_queryProvider.ConflictTriggerTasksForScheduleTaskListDevice, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
                }
            }
            else if(taskType.Type is ConlictingTask.Active)
            {
                result = dbController.Select(_queryProvider.ConflictTasksForActiveTaskList, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
            }
            else 
            {
                // Any type not matched above, including completed tasks, uses the completed task
                // list query.
                result = dbController.Select(_queryProvider.ConflictTasksForCompleteTaskList, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
            }
        }      
        
        // As in every conflict query, rows are merged per task by GroupTasks.
        return GroupTasks(result);
    }

    public List<string> GetDevicesByTaskId(int taskId)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
            // Device ids are first read from the ordinary task device mapping.
            List<string> result = dbController.Select(_queryProvider._selectDeviceByTaskId, parameters, 
                (rd) => TaskConverter.DeviceIdsByTaskId(rd)).ToList();

            // When the ordinary mapping is empty, the trigger task device mapping is tried with
            // the same parameters.
            if (result.Count == 0)
            {
                result = dbController.Select(_queryProvider._selectDeviceByTriggerTaskId, parameters,
                (rd) => TaskConverter.DeviceIdsByTaskId(rd)).ToList();
            }

            return result;
        }
    }

    public bool CreateTaskTimeLine(int taskId, List<DateTime> scheduledDates) 
    {
        int result = -1;

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Each date is inserted with its own statement and no transaction, so an exception
            // part way through leaves the earlier dates stored.
            foreach (var item in scheduledDates) 
            {
                IDbDataParameter[] parameters = DbParamHelpers.GetStatusParams(dbController, taskId, item).ToArray();
                result = dbController.ExecuteNonQuery(_queryProvider.CreateTaskTimeline, parameters);
            }

            // Reflects only the last insert: true if it affected a row, false for an empty list.
            return result > 0;
        }
    }

    public void CleanDeadActiveTasks()
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var query = _queryProvider.CleanDeadActiveTasks;

            // Firebird gets a literal timestamp for @utcDate in dd.MM.yyyy, HH:mm:ss.fff form;
            // other providers run the query text unchanged.
            if (_queryProvider is FirebirdQueryProvider)
            {
                var sqlDateFormatted = DateTime.UtcNow.ToString("dd.MM.yyyy, HH:mm:ss.fff");
                var firebirdDateString = $"timestamp '{sqlDateFormatted}'";
                query = query.Replace("@utcDate", firebirdDateString);
            }

            dbController.ExecuteNonQuery(query);
        }
    }

    public DateTime GetLastTimelineDate(int taskId, DayOfWeek? day =  null)
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Without a day the overall last timeline date is read; with a day the weekly query is
            // used.
            if (!day.HasValue)
            {
                IDbDataParameter[] parameters = DbParamHelpers.GetGetTaskAndGroupIdsParams(dbController, taskId);
                // FirstOrDefault returns default(DateTime), that is DateTime.MinValue, when no row
                // is found.
                return dbController.Select(_queryProvider.GetLastTimelineDate, parameters, rd => TaskConverter.GetLastTimelineDate(rd)).FirstOrDefault();
            }
            else
            {
                if (_queryProvider is MsSqlQueryProvider)
                {
                    // SQL Server receives the DayOfWeek number as is, where Sunday is 0 and
                    // Saturday is 6.
                    IDbDataParameter[] parameters = DbParamHelpers.GetTaskWeekScheduleParams(dbController, taskId, (int)day.Value);
                    return dbController.Select(_queryProvider.GetLastTimelineDateForWeek, parameters, rd => TaskConverter.GetLastTimelineDate(rd)).FirstOrDefault();
                }
                else
                {
                    // Firebird receives the number minus one, so Monday (1) is passed as 0 and
                    // Sunday (0) as -1.
                    IDbDataParameter[] parameters = DbParamHelpers.GetTaskWeekScheduleParams(dbController, taskId, (int)day.Value - 1);
                    return dbController.Select(_queryProvider.GetLastTimelineDateForWeek, parameters, rd => TaskConverter.GetLastTimelineDate(rd)).FirstOrDefault();
                }
            }
        }
    }

    public List<ConflictingTasks> GetRecurringConflictingByDeviceIds(int taskId, List<string> deviceIds, RecurringTaskScheduleType frequency, string time, string[] datetimes)
    {
        var query = string.Empty;
        var result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.UpdateTaskOccurrencesParam(dbController, taskId, deviceIds.ToArray(), frequency, time, datetimes);

            // A non-empty datetimes list is substituted into @datetimes; an empty one is replaced
            // with a quoted empty string literal so the query text is still complete.
            if (datetimes.Count() > 0)
            {
                query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.GetRecurringConflictingTasksByDeviceIds, "@datetimes", datetimes);
            }
            else
            {
                query = _queryProvider.GetRecurringConflictingTasksByDeviceIds.Replace("@datetimes", "''");
            }

            // Device ids are substituted after the datetimes, into the already rewritten query.
            query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(query, "@deviceIds", deviceIds.ToArray());

            // The same device ids and datetimes are also bound through the parameters built above.
            result = dbController.Select(query, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
        }
        return GroupTasks(result);
    }

    public List<ConflictingTasks> GetRecurringConflictingByView(int taskId, string viewId, RecurringTaskScheduleType frequency, string time, string[] datetimes)
    {
        var query = string.Empty;
        var result = new List<ConflictingTasks>();

        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamHelpers.UpdateTaskOccurrencesParam(dbController, taskId, viewId, frequency, time, datetimes);

            if (datetimes.Count() > 0)
            {
                // Same datetimes handling as the device version; the view id is bound only through
                // the parameters.
                query = DbParamHelpers.ReplaceParameterPlaceholderWithValue(_queryProvider.GetRecurringConflictingTasksByViewId, "@datetimes", datetimes);
            }
            else
            {
                query = _queryProvider.GetRecurringConflictingTasksByViewId.Replace("@datetimes", "''");
            }

            result = dbController.Select(query, parameters, (rd) => TaskConverter.GetConflictingTasks(rd)).ToList();
        }
        return GroupTasks(result);
    }

    public void UpdateScheduledTimeFromTimeline(int taskId)
    {
        using var dbController = DatabaseFactory.CreateController(Settings, ConnectionString);

        // The current UTC time is passed along with the task id for the update.
        var parameters = DbParamHelpers.GetTaskDateTimeParams(dbController, taskId, DateTime.UtcNow);

        dbController.ExecuteNonQuery(_queryProvider.UpdateScheduledTimeFromTimeline, parameters);
    }

    public List<TaskListResult> GetAllActiveTaskIds()
    {
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Despite returning task ids, each row is mapped with TaskJson into a TaskListResult.
            return dbController.Select(_queryProvider.GetAllActiveTaskIds, rd => TaskConverter.TaskJson(rd));
        }
    }

    public long GetOperationTargetsCount(int taskId, OperationType operationType)
    {
        long count;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            IDbDataParameter[] parameters = DbParamHelpers.GetGetOperationsByOperationTypeParams(dbController, taskId, operationType);
            // Convert.ToInt64 accepts whatever numeric type the provider returns for the count,
            // unlike the direct (int) casts used elsewhere.
            count = Convert.ToInt64(dbController.ExecuteScalar(_queryProvider.SelectOperationTargetsCount, parameters));
        }
        return count;
    }

    /// <summary>
    /// Merges conflict rows per task id: scalar fields are taken from the first row of each group
    /// and conflictTargets from all rows are concatenated. Two rows for task 5 with targets [a] and
    /// [b] become one entry with [a, b]. Each group has at least one row, so Aggregate always has a
    /// seed.
    /// </summary>
    private List<ConflictingTasks> GroupTasks(IEnumerable<ConflictingTasks> conflictingDevicesTask) => conflictingDevicesTask.GroupBy(_ => _.taskId).Select(res => new ConflictingTasks
    {
        taskId = res.Key,
        createdBy = res.First().createdBy,
        taskName = res.First().taskName,
        createTime = res.First().createTime,
        scheduledTime = res.First().scheduledTime,
        TriggerEvent = res.First().TriggerEvent,
        RecurringTaskSettings = res.First().RecurringTaskSettings,
        conflictTargets = res.Select(x => x.conflictTargets).Aggregate((i, j) => i.Concat(j)),
        defaultGroup = res.First().defaultGroup
    }).ToList();

    public IEnumerable<int> SelectNotCompletedTasksByTaskType(TaskType taskType)
    {
        IEnumerable<int> taskIds = null;
        using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // The task type is bound inline under the name taskType rather than through a
            // DbParamHelpers method.
            IDbDataParameter[] parameters = new IDbDataParameter[] { dbController.CreateParameter("taskType", taskType) };
            taskIds = dbController.Select(_queryProvider.SelectNotCompletedTasksByTaskType, parameters, rd => TaskConverter.TaskIds(rd));
        }
        return taskIds;
    }
}
