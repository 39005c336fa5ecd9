/*
 * Holds the Firebird SQL text the task layer runs against tasks, their operations in "Operations"
 * and "TempOperations", the device, view and trigger mappings, and the "TasksTimeline" schedule.
 * The paged task lists share one template; static fields fill its status filter and extra joins
 * when the type is initialised, and a dictionary keyed by TaskTypeConstant picks the statement for
 * a list type. Callers fill the remaining brace placeholders and bind the named @ parameters.
 * Several inserts return the new key through RETURNING. Some groups of statements must run in
 * order, such as reading job ids before clearing them.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Task.Models;

namespace OBROVIK.DataAccess.Data.Task
{
    /// <summary>
    /// Static readonly fields are initialised in textual order, and several of them are built from
    /// fields declared above them. A readonly field moved below a dictionary that uses it would
    /// still be null when the dictionary is built, and that key would then map to null. Const
    /// fields have no such order, which is why the dictionaries can use TasksForTasklist before its
    /// declaration.
    /// </summary>
    internal class SQLConstants
    {
        #region TaskAPIDataProvider Tasks and Operations

        /// <summary>
        /// Shared shape of the paged task lists. Firebird's FIRST/SKIP sit outside the derived
        /// table T so that {SearchColumns} and {OrderByAndSortColumnAndOrder} can use the computed
        /// aliases "model_name" and "target_type". {StatusFilter}, {AdditionalSelectColumns} and
        /// {AdditionalJoins} are filled here in this class; the other four placeholders are left
        /// for the caller.
        /// </summary>
        internal const string PageStringTemplate = @"
SELECT FIRST {RowsCount} SKIP {RowsSkip} *
FROM (
SELECT
	tasks.""task_id"", ""task_name"", ""task_type"",""ui_task_type"", ""task_description"", ""created_by"",
    ""status_id"", ""taskJsonDefinition"", ""create_time"", ""scheduled_time"", ""start_time"",
    ""finish_time"", ""isPersistent"", ""isEnable"", ""send_notification"", ""trigger_type"", ""operations_count"",
	(CASE
		WHEN taskView.cnt=1 THEN taskView.name
		WHEN taskDevice.cnt=1 OR taskDeviceTrigger.cnt=1 THEN ""dbi"".""model_name""
		WHEN taskDevice.cnt>1 THEN CAST(taskDevice.cnt AS VARCHAR(10))
		WHEN taskDeviceTrigger.cnt>1 THEN CAST(taskDeviceTrigger.cnt AS VARCHAR(10))
		ELSE '0' END) AS ""model_name"",
	(CASE
		WHEN taskView.cnt=1 THEN 1
		WHEN taskDevice.cnt=1 OR taskDeviceTrigger.cnt=1 THEN 2
		ELSE 0 END) AS ""target_type"",
	""dbi"".""serial_number"",
	""DeviceNetworkInterfaces"".""ip_address"",
	""DeviceNetworkInterfaces"".""sortable_ip""
    {AdditionalSelectColumns}
FROM ""Tasks"" AS tasks
	LEFT JOIN (
		SELECT tvm.""task_id"", MAX(vt.""name"") AS name, COUNT(*) AS cnt
		FROM ""TaskViewMapping"" tvm
			LEFT JOIN ""ViewTree"" vt ON vt.""view_id"" = tvm.""view_id""
		GROUP BY tvm.""task_id""
	) AS taskView ON taskView.""task_id"" = tasks.""task_id""
	LEFT JOIN (
		SELECT ""task_id"", MAX(""device_id"") AS device_id, COUNT(*) AS cnt
		FROM ""TaskDeviceMapping""
        WHERE NOT EXISTS(SELECT *
                        FROM ""DeviceDeletedInfo""
                        WHERE ""DeviceDeletedInfo"".""device_id"" = ""TaskDeviceMapping"".""device_id"")
		GROUP BY ""task_id""
	) AS taskDevice ON taskDevice.""task_id"" = tasks.""task_id""
	LEFT JOIN (
		SELECT ""task_id"", MAX(""device_id"") AS device_id, COUNT(*) AS cnt
		FROM ""TriggerTaskDeviceMapping""
		GROUP BY ""task_id""
	) AS taskDeviceTrigger ON taskDeviceTrigger.""task_id"" = tasks.""task_id""
	LEFT JOIN ""DeviceBaseInfo"" ""dbi""
		ON ""dbi"".""device_id"" = (CASE
			WHEN taskView.cnt=1 THEN NULL
			WHEN taskDevice.cnt=1 THEN taskDevice.device_id
			WHEN taskDeviceTrigger.cnt=1 THEN taskDeviceTrigger.device_id
			ELSE NULL END)
    LEFT JOIN ""Device"" ON ""dbi"".""device_id"" = ""Device"".""device_id""
    LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
    LEFT JOIN ""TriggerData"" AS triggerData ON tasks.""task_id"" = triggerData.""task_id""
    {AdditionalJoins}
WHERE 
    ""isPersistent""=1 {StatusFilter}) AS T
WHERE {SearchColumns}
{OrderByAndSortColumnAndOrder}";

        /// <summary>
        /// Adds no status filter, so this page covers every persistent task whatever its status. It
        /// adds no extra columns or joins, which keeps its row set the same as the empty-key count
        /// statement.
        /// </summary>
        internal static readonly string PageStringAll = PageStringTemplate.Replace("{StatusFilter}", @"").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"");

        /// <summary>
        /// "progress" is the sum of "operation_progress" divided by the number of non-null "target"
        /// values for the task. For example, two operations at 50 and 0 give 50 / 2 = 25.
        /// "time_remaining" scales the elapsed milliseconds since "start_time" by (100 - progress)
        /// / progress. With progress 25 and 60000 ms elapsed it is (75 / 25) * 60000 = 180000 ms. A
        /// null or negative progress matches neither WHEN branch, so the result is NULL. Because
        /// both joins are INNER, an active task with no "Operations" row is left out of these
        /// pages. "retryCheck" is the sum of "InRetryMode" over the task's operations, so any
        /// operation with a value of 1 makes it non-zero.
        /// </summary>
        internal static readonly string PageStringActive = PageStringTemplate.Replace("{StatusFilter}", @"AND ""status_id"" IN (1,4)").Replace("{AdditionalSelectColumns}", @"
,counts.progress AS ""progress""
,(CASE 
    WHEN counts.progress > 0 THEN (((CAST((100-counts.progress) as DECIMAL(9,2))/CAST(counts.progress as DECIMAL(9,2))))*DATEDIFF(millisecond, tasks.""start_time"", @utcDate)) 
    WHEN counts.progress = 0 THEN 0 
    END) AS ""time_remaining""
,retryFlag.retryCheck ").Replace("{AdditionalJoins}", @"
INNER JOIN 
    (SELECT ""task_id"", (SUM(""operation_progress"")/COUNT (""target"")) as progress FROM ""Operations"" group by ""task_id"") as counts 
        ON tasks.""task_id""=counts.""task_id""
INNER JOIN
    (SELECT ""task_id"", (SUM(""InRetryMode"")) as retryCheck FROM ""Operations"" group by ""task_id"") as retryFlag
        ON tasks.""task_id""=retryFlag.""task_id""");

        /// <summary>
        /// Only tasks whose "status_id" is 0 are kept. The status filter sits inside the derived
        /// table, so it applies before the caller's {SearchColumns} condition.
        /// </summary>
        internal static readonly string PageStringScheduled = PageStringTemplate.Replace("{StatusFilter}", @"AND ""status_id""=0").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"");

        /// <summary>
        /// Keeps four status ids at once. These must match the list in PageStringCompletedCount, or
        /// the page and its total cover different rows.
        /// </summary>
        internal static readonly string PageStringCompleted = PageStringTemplate.Replace("{StatusFilter}", @"AND ""status_id"" IN (2,3,5,7)").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"");

        /// <summary>
        /// Counting twin of PageStringTemplate. Its FROM, JOIN and WHERE text must stay the same as
        /// the template, or the totals and the pages disagree. It has no paging or ordering
        /// placeholders, but {SearchColumns} must still be filled.
        /// </summary>
        internal const string PageStringAllCount = @"
SELECT COUNT(*)
FROM (
SELECT
	tasks.""task_id"", ""task_name"", ""task_type"",""ui_task_type"", ""task_description"", ""created_by"",
    ""status_id"", ""taskJsonDefinition"", ""create_time"", ""scheduled_time"", ""start_time"",
    ""finish_time"", ""isPersistent"", ""isEnable"", ""send_notification"", ""trigger_type"", ""operations_count"",
	(CASE
		WHEN taskView.cnt=1 THEN taskView.name
		WHEN taskDevice.cnt=1 OR taskDeviceTrigger.cnt=1 THEN ""dbi"".""model_name""
		WHEN taskDevice.cnt>1 THEN CAST(taskDevice.cnt AS VARCHAR(10))
		WHEN taskDeviceTrigger.cnt>1 THEN CAST(taskDeviceTrigger.cnt AS VARCHAR(10))
		ELSE '0' END) AS ""model_name"",
	(CASE
		WHEN taskView.cnt=1 THEN 1
		WHEN taskDevice.cnt=1 OR taskDeviceTrigger.cnt=1 THEN 2
		ELSE 0 END) AS ""target_type"",
	""dbi"".""serial_number"",
	""DeviceNetworkInterfaces"".""ip_address"",
	""DeviceNetworkInterfaces"".""sortable_ip""
    {AdditionalSelectColumns}
FROM ""Tasks"" AS tasks
	LEFT JOIN (
		SELECT tvm.""task_id"", MAX(vt.""name"") AS name, COUNT(*) AS cnt
		FROM ""TaskViewMapping"" tvm
			LEFT JOIN ""ViewTree"" vt ON vt.""view_id"" = tvm.""view_id""
		GROUP BY tvm.""task_id""
	) AS taskView ON taskView.""task_id"" = tasks.""task_id""
	LEFT JOIN (
		SELECT ""task_id"", MAX(""device_id"") AS device_id, COUNT(*) AS cnt
		FROM ""TaskDeviceMapping""
        WHERE NOT EXISTS(SELECT *
                        FROM ""DeviceDeletedInfo""
                        WHERE ""DeviceDeletedInfo"".""device_id"" = ""TaskDeviceMapping"".""device_id"")
		GROUP BY ""task_id""
	) AS taskDevice ON taskDevice.""task_id"" = tasks.""task_id""
	LEFT JOIN (
		SELECT ""task_id"", MAX(""device_id"") AS device_id, COUNT(*) AS cnt
		FROM ""TriggerTaskDeviceMapping""
		GROUP BY ""task_id""
	) AS taskDeviceTrigger ON taskDeviceTrigger.""task_id"" = tasks.""task_id""
	LEFT JOIN ""DeviceBaseInfo"" ""dbi""
		ON ""dbi"".""device_id"" = (CASE
			WHEN taskView.cnt=1 THEN NULL
			WHEN taskDevice.cnt=1 THEN taskDevice.device_id
			WHEN taskDeviceTrigger.cnt=1 THEN taskDeviceTrigger.device_id
			ELSE NULL END)
    LEFT JOIN ""Device"" ON ""dbi"".""device_id"" = ""Device"".""device_id""
    LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
    LEFT JOIN ""TriggerData"" AS triggerData ON tasks.""task_id"" = triggerData.""task_id""
    {AdditionalJoins}
WHERE 
    ""isPersistent""=1 {StatusFilter}) AS T
WHERE {SearchColumns}";

        /// <summary>
        /// The count variants replace {AdditionalSelectColumns} and {AdditionalJoins} with nothing.
        /// Only the status filter differs between them.
        /// </summary>
        internal static readonly string PageStringActiveCount = PageStringAllCount.Replace("{StatusFilter}", @"AND ""status_id"" IN (1,4)").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"");

        /// <summary>
        /// Uses the same status-0 filter as PageStringScheduled, so the scheduled page and its
        /// total count the same tasks.
        /// </summary>
        internal static readonly string PageStringScheduledCount = PageStringAllCount.Replace("{StatusFilter}", @"AND ""status_id""=0").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"");

        /// <summary>
        /// Uses the same status list as PageStringCompleted (2, 3, 5 and 7). Changing one list
        /// without the other makes the totals disagree with the pages.
        /// </summary>
        internal static readonly string PageStringCompletedCount = PageStringAllCount.Replace("{StatusFilter}", @"AND ""status_id"" IN (2,3,5,7)").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"");

        /// <summary>
        /// Has no entry for DeviceView. Looking up that key with the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        internal static Dictionary<string, string> PaginationSQLsForAllCount = new Dictionary<string, string>(){
            { string.Empty, PageStringAllCount.Replace("{StatusFilter}", @"").Replace("{AdditionalSelectColumns}", @"").Replace("{AdditionalJoins}", @"") },
            { TaskTypeConstant.Active, PageStringActiveCount },
            { TaskTypeConstant.Scheduled, PageStringScheduledCount },
            { TaskTypeConstant.Completed, PageStringCompletedCount },
        };

        /// <summary>
        /// The DeviceView entry is a complete statement with no placeholders, unlike the paged
        /// templates.
        /// </summary>
        internal static Dictionary<string, string> PaginationSQLs = new Dictionary<string, string>(){
            { string.Empty, PageStringAll },
            { TaskTypeConstant.Active, PageStringActive },
            { TaskTypeConstant.Scheduled, PageStringScheduled },
            { TaskTypeConstant.Completed, PageStringCompleted },
            { TaskTypeConstant.DeviceView, TasksForTasklist },
        };

        /// <summary>
        /// Unlike the paged lists, this does not filter on "isPersistent", so non-persistent tasks
        /// mapped to the devices are returned too.
        /// </summary>
        internal const string TasksForTasklist = @"SELECT tasks.""task_id"", ""task_name"", ""created_by"", ""status_id"", ""create_time"", ""scheduled_time"", ""taskJsonDefinition"",""start_time"", ""isPersistent"" FROM ""Tasks"" as tasks WHERE tasks.""task_id"" IN (SELECT ""task_id"" FROM ""TaskDeviceMapping"" WHERE ""device_id"" IN (@deviceIds))";

        /// <summary>
        /// Returns one row per operation of the task, in no set order. "jsonResult" is left out
        /// here; OperationsPerTaskIdCompleted below adds it.
        /// </summary>
        internal const string OperationsPerTaskId = @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_status_info"",""operation_progress"", ""target"" FROM ""Operations"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// Identical to OperationsPerTaskId except that "jsonResult" is added, which is filled only
        /// once an operation has a result.
        /// </summary>
        internal const string OperationsPerTaskIdCompleted = @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_status_info"", ""operation_progress"", ""target"", ""jsonResult""  FROM ""Operations"" WHERE ""task_id"" = @taskId";

        internal const string OperationsPerTaskIdAndDeviceId = @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_status_info"", ""operation_progress"" FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""target"" = @deviceId";

        /// <summary>
        /// Returns "jsonResult" but not "operation_status_info", unlike
        /// OperationsPerTaskIdAndDeviceId.
        /// </summary>
        internal const string OperationsPerTaskIdAndDeviceIdForReboot = @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_progress"", ""jsonResult"" FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""target"" = @deviceId";

        internal const string GetViewName = @"SELECT ""name"" AS ""view_name"" FROM ""ViewTree"" WHERE ""view_id""=@viewId";

        /// <summary>
        /// The interface row must match the device on both id and its current "ip_address". If the
        /// "Device" row or the matching interface is missing, "ip_address" comes back NULL while
        /// serial and model are still returned.
        /// </summary>
        internal const string GetDeviceBaseInfoById = @"SELECT ""serial_number"", ""model_name"", ""DeviceNetworkInterfaces"".""ip_address""
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" = @deviceId";

        #endregion

        #region TaskAPIDataProvider DeleteTask

        /// <summary>
        /// Sets status 5 on every listed task, whatever status it had before.
        /// </summary>
        internal const string UpdateTasksToStopped = @"Update ""Tasks"" set ""status_id"" = 5 where ""task_id"" IN (@taskIds)";

        /// <summary>
        /// Tasks already in status 2, 3 or 7 keep their status. UpdateTasksToStopped above has no
        /// such guard.
        /// </summary>
        internal const string UpdateTasksToCanceled = @"Update ""Tasks"" set ""status_id""=4 where ""task_id"" IN (@taskIds) and ""status_id"" NOT IN (2,3,7)";

        internal const string UpdateTasksEnableState = @"Update ""Tasks"" Set ""isEnable"" = @toggle WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// Read the job ids before UpdateJobIdsInTask sets them to NULL. After that they cannot be
        /// recovered from "Tasks".
        /// </summary>
        internal const string TasksForJobs = @"SELECT ""job_id"" FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// Clears "job_id" on every listed task. Once this runs, TasksForJobs returns NULL for
        /// those tasks.
        /// </summary>
        internal const string UpdateJobIdsInTask = @"Update ""Tasks"" Set ""job_id"" = NULL WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// Written with escaped quotes instead of a verbatim string; the SQL follows the same
        /// quoting rules as the rest. It sets "job_id" for one task only.
        /// </summary>
        internal const string UpdateJobIdInTask = "Update \"Tasks\" Set \"job_id\" = @jobId WHERE \"task_id\" = @taskId";

        /// <summary>
        /// Removes every listed task whatever its status or "isPersistent" value. The similarly
        /// named DeleteTask in the clean-up region uses its own age and job conditions instead.
        /// </summary>
        internal const string DeleteTasks = @"DELETE FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// SELECT * returns whatever columns "Tasks" has, so readers of this result must map
        /// columns by name, not by position.
        /// </summary>
        internal const string GetTaskDetails = @"SELECT * FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        #endregion

        #region TaskAPIDataProvider PersistentTasks

        /// <summary>
        /// Returns persistent tasks in every status, in no set order.
        /// </summary>
        internal const string PersistentTasks = @"select * from ""Tasks"" where ""isPersistent"" = 1";

        /// <summary>
        /// Returns at most one row, since "task_id" is the key the other statements join on.
        /// </summary>
        internal const string TaskdetailsPerTaskId = @"SELECT * FROM ""Tasks"" WHERE ""task_id"" =@taskId";

        /// <summary>
        /// Looks up the id by the triple of task, operation type and target. Several rows come back
        /// if the same triple was inserted more than once.
        /// </summary>
        internal const string GetOperationIdForTarget = @"SELECT ""operation_id"" FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""operation_type"" = @operationType AND ""target"" = @target";

        /// <summary>
        /// Reads "TempOperations". An id from here belongs to that table's sequence and must not be
        /// passed to statements that update "Operations".
        /// </summary>
        internal const string GetTempOperationIdForTarget = @" SELECT ""operation_id"" FROM ""TempOperations"" WHERE ""task_id"" = @taskId AND ""operation_type"" = @operationType AND ""target"" = @target";

        #endregion

        #region TaskPersistenceProvider 

        /// <summary>
        /// "finish_time" and "job_id" always start as NULL. The new key comes back through
        /// Firebird's RETURNING clause, so the statement must be run as a query, not a non-query.
        /// </summary>
        internal const string CreateTask = @"INSERT INTO ""Tasks""(""task_name"",""task_description"",""create_time"",""scheduled_time"",""status_id"",""finish_time"",""taskJsonDefinition"",""created_by"",""isPersistent"",""isEnable"",""job_id"",""task_type"",""ui_task_type"",""operations_count"",""retry_interval"",""send_notification"",""schedule_type"")VALUES (@taskName, @taskDescription,@createTime, @scheduledTime, @status, NULL, @taskJsonDef,@loginName,@isPersistent,@isEnable,NULL,@taskType,@uiTaskType,@operationsCount,@retryInterval,@sendNotification,@scheduleType) returning ""task_id""";

        /// <summary>
        /// RETURNING gives the new mapping id. A row here makes taskView.cnt count it in the paged
        /// lists, where a single view mapping takes priority over device mappings.
        /// </summary>
        internal const string InsertInTask_View_Mapping_table = @"INSERT INTO ""TaskViewMapping""(""task_id"",""view_id"")VALUES (@taskId, @viewId) returning ""task_view_mapping_id""";

        internal const string InsertInTriggerDataTable = @"INSERT INTO ""TriggerData""(""trigger_type"",""device_property"",""trigger_setting_value"",""trigger_settings"",""number_occurences_ui"",""unresolved_time"",""task_id"")VALUES(@triggerTypeId, @devicePropertyId, @settingValue, @triggerSettingId, @occurencesUI,  @unresolvedTime,@taskId) returning ""trigger_data_id""";

        /// <summary>
        /// Each row adds one to taskDevice.cnt in the paged lists unless the device appears in
        /// "DeviceDeletedInfo". It also makes the task visible to TasksForTasklist and the device
        /// conflict queries.
        /// </summary>
        internal const string InsertInTask_device_table = @"INSERT INTO ""TaskDeviceMapping""(""task_id"",""device_id"")VALUES( @taskId, @deviceId) returning ""task_device_mapping_id""";

        /// <summary>
        /// Rows here feed taskDeviceTrigger.cnt in the paged lists and the trigger conflict
        /// queries, which read this table and not "TaskDeviceMapping".
        /// </summary>
        internal const string InsertInTrigger_Task_Device_Mapping = @"INSERT INTO ""TriggerTaskDeviceMapping""(""task_id"",""device_id"")VALUES( @taskId, @deviceId) returning ""trigger_device_mapping_id""";

        internal const string InsertInNonEmbeddedOperations_table = @"INSERT INTO ""Operations""(""operation_type"",""task_id"",""retry_attempts"",""operation_status_id"",""operation_progress"",""target"",""jsonResult"",""target_type"",""start_time"")VALUES ( @operationType, @taskId,@retryAttempts, @statusId, @progress, @deviceId, NULL,@targetType,@startTime) returning ""operation_id""";

        /// <summary>
        /// Same as InsertInNonEmbeddedOperations_table, but it also stores status info and
        /// "finish_time" at insert time, for operations that are already settled when they are
        /// created.
        /// </summary>
        internal const string InsertInOperationsWithStatusInfoTable = @"INSERT INTO ""Operations""(""operation_type"",""task_id"",""retry_attempts"",""operation_status_id"",""operation_progress"",""target"",""jsonResult"",""target_type"",""operation_status_info"",""start_time"",""finish_time"")VALUES (@operationType, @taskId,@retryAttempts, @statusId, @progress, @deviceId, NULL,@targetType,@operationStatusInfo,@startTime, @finishTime) returning ""operation_id""";

        /// <summary>
        /// Writes to "TempOperations", which has its own "operation_id" sequence. An id from here
        /// must only be used with the *Temp statements.
        /// </summary>
        internal const string InsertInOperationsTempTable = @"INSERT INTO ""TempOperations""(""operation_type"",""task_id"",""retry_attempts"",""operation_progress"",""operation_status_id"",""target"",""jsonResult"",""target_type"",""operation_status_info"")VALUES (@operationType, @taskId,@retryAttempts, @progress,@statusId,@deviceId,NULL,@targetType,@statusInfo) returning ""operation_id""";

        /// <summary>
        /// Overwrites "create_time" along with the name, description, schedule and definition.
        /// Status, persistence, enable flag and job id stay as they are.
        /// </summary>
        internal const string UpdateTask = "UPDATE \"Tasks\" SET " +
        " \"task_name\" =   @taskName, " +
        "\"task_description\" = @taskDescription, " +
        "\"create_time\" =  @createTime, " +
        "\"scheduled_time\" = @scheduledTime, " +
        "\"taskJsonDefinition\" = @taskJsonDef " +
        "WHERE \"task_id\" = @taskId;";

        /// <summary>
        /// Returns only the id and status, for checking the state of several tasks before acting on
        /// them.
        /// </summary>
        internal const string GetById = @"SELECT ""task_id"", ""status_id"" FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        #endregion

        #region TaskProgressDataProvider

        /// <summary>
        /// Changes only "operation_progress". Status, result and finish time are left for
        /// UpdateOperation.
        /// </summary>
        internal const string UpdateOperationRealTime = @"UPDATE ""Operations"" SET  ""operation_progress"" =   @progress WHERE ""operation_id"" = @id;";

        internal const string UpdateTempOperationInRealTime = @"UPDATE ""TempOperations"" SET  ""operation_progress"" =   @progress WHERE ""operation_id"" = @id;";

        /// <summary>
        /// Sets the final status, progress, result, info and finish time in one statement.
        /// "retry_attempts" and "InRetryMode" are not touched.
        /// </summary>
        internal const string UpdateOperation = @"UPDATE ""Operations"" SET ""operation_status_id"" =   @statusId,""operation_progress""=@progress,""jsonResult""=@result,""operation_status_info""=@operationStatusInfo,""finish_time"" = @finishTime WHERE ""operation_id"" = @id;";

        /// <summary>
        /// Clears "InRetryMode" to 0 while the status is set again. This takes the operation out of
        /// the "retryCheck" sum in PageStringActive.
        /// </summary>
        internal const string SetOperationToRetrying = @"UPDATE ""Operations"" SET  ""operation_status_id"" = @statusId,""operation_progress""= @progress,""InRetryMode"" = 0,""operation_status_info""= @operationStatusInfo WHERE ""operation_id"" = @id;";

        /// <summary>
        /// Sets status, progress and info without a result. "TempOperations" has no "finish_time"
        /// column written by any statement here.
        /// </summary>
        internal const string UpdateOperationTemp = @"Update ""TempOperations"" SET  ""operation_status_id"" = @statusId, ""operation_progress"" = @progress, ""operation_status_info"" = @operationStatusInfo WHERE  ""operation_id"" = @id;";

        internal const string UpdateOperationWithResultTemp = @"UPDATE ""TempOperations"" SET  ""operation_status_id"" =   @statusId,""jsonResult""=@result,""operation_progress""=@progress, ""operation_status_info"" = @statusInfo WHERE ""operation_id"" = @id;";

        /// <summary>
        /// Despite the Temp in its name, this updates "Operations". It forces status 3, sets
        /// "InRetryMode" to 1 and records "finish_time".
        /// </summary>
        internal const string SetTempOperationToRetrying = @"UPDATE ""Operations"" SET  ""retry_attempts"" =   @retryAttempts,""operation_progress""=@progress,""operation_status_id""=3,""operation_status_info""=@operationStatusInfo, ""InRetryMode"" = 1,""finish_time""=@finishTime WHERE ""operation_id"" = @id;";

        /// <summary>
        /// The TempOperations counterpart only bumps "retry_attempts" and the status.
        /// TempOperations is not given an "InRetryMode" value.
        /// </summary>
        internal const string SetTempOperationToRetryingTemp = @"UPDATE ""TempOperations"" SET  ""retry_attempts"" =   @retryAttempts,""operation_status_id"" =3 WHERE ""operation_id"" = @id;";

        /// <summary>
        /// UpdateTask2 records the start, and UpdateTask1 below records the finish. Each one
        /// overwrites only its own time column.
        /// </summary>
        internal const string UpdateTask2 = @"UPDATE ""Tasks"" SET  ""status_id"" =   @statusId,""start_time""=@startTime WHERE ""task_id"" = @id;";

        /// <summary>
        /// Pairs with UpdateTask2. A task given status through UpdateTask1 alone keeps a NULL
        /// "start_time".
        /// </summary>
        internal const string UpdateTask1 = @"UPDATE ""Tasks"" SET  ""status_id"" =   @statusId,""finish_time""=@finishTime WHERE ""task_id"" = @id;";

        /// <summary>
        /// Counts the task's operations whose status is 3, returned as FailedCount.
        /// SetTempOperationToRetrying also sets status 3, so operations waiting for a retry are
        /// included in this count.
        /// </summary>
        internal const string SelectFailedOperationsCount = @"Select count(*) as FailedCount from ""Operations"" where ""operation_status_id"" =3 and ""task_id""=@taskId;";

        /// <summary>
        /// TempOperations counterpart of SelectFailedOperationsCount, counting status 3 under the
        /// same alias.
        /// </summary>
        internal const string SelectFailedOperationsCountTemp = @"Select count(*) as FailedCount from ""TempOperations"" where ""operation_status_id"" =3 and ""task_id""=@taskId;";

        /// <summary>
        /// Counts the task's operations in status 7, returned as SkippedCount.
        /// </summary>
        internal const string SelectSkippedOperationsCount = @"Select count(*) as SkippedCount from ""Operations"" where ""operation_status_id"" =7 and ""task_id""=@taskId;";

        /// <summary>
        /// Counts the task's operations in status 1, returned as ProcessingCount. It returns 0 for
        /// a task with no operations.
        /// </summary>
        internal const string SelectProcessingOperationsCount = @"Select count(*) as ProcessingCount from ""Operations"" where ""operation_status_id"" =1 and ""task_id""=@taskId;";

        /// <summary>
        /// TempOperations counterpart of SelectProcessingOperationsCount.
        /// </summary>
        internal const string SelectProcessingOperationCountTemp = @"Select count(*) as ProcessingCount from ""TempOperations"" where ""operation_status_id"" =1 and ""task_id""=@taskId;";

        internal const string SelectIDsAndPriorityFromOperations = @"Select ""task_id"",""target"",""retry_attempts"" from ""Operations"" where ""operation_id""=@operationId;";

        /// <summary>
        /// Same lookup by operation id, but against the "TempOperations" sequence.
        /// </summary>
        internal const string SelectIDsAndPriorityFromOperationsTemp = @"Select ""task_id"",""target"",""retry_attempts"" from ""TempOperations"" where ""operation_id""=@operationId;";

        /// <summary>
        /// Returns only the id and progress of each operation, enough to average the task's
        /// progress.
        /// </summary>
        internal const string GetOperationsRelatedToTaskId = @"SELECT ""operation_id"", ""operation_progress"" FROM ""Operations"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// TempOperations counterpart of GetOperationsRelatedToTaskId.
        /// </summary>
        internal const string GetOperationsRelatedToTaskIdTemp = @"SELECT ""operation_id"", ""operation_progress"" FROM ""TempOperations"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// Covers several tasks at once and includes start and finish times.
        /// </summary>
        internal const string GetOperationProgressAndStatusFromTaskId = @"SELECT ""operation_id"", ""operation_status_id"", ""operation_type"", ""operation_progress"", ""retry_attempts"", ""start_time"", ""finish_time"" FROM ""Operations"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// TempOperations counterpart of GetOperationProgressAndStatusFromTaskId. It has no time
        /// columns, since no statement here writes them to "TempOperations".
        /// </summary>
        internal const string GetOperationProgressAndStatusFromTaskIdTemp = @"SELECT ""operation_id"", ""operation_status_id"", ""operation_type"", ""operation_progress"", ""retry_attempts"" FROM ""TempOperations"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// An implicit inner join on "Status", so an operation whose status id has no "Status" row
        /// is left out. Rows are ordered by "target".
        /// </summary>
        internal const string GetTargetResultForAllOperationsInTask = @"Select ""Operations"".""operation_type"",""Status"".""status"",""Operations"".""target"",""Operations"".""target_type"" from ""Operations"",""Status"" where ""Status"".""status_id""=""Operations"".""operation_status_id"" and ""Operations"".""task_id""=@taskId order by ""Operations"".""target""";

        /// <summary>
        /// For "target_type" 0, "target" holds a device id. RIGHT JOIN keeps every operation even
        /// when the device row is gone, in which case the device columns come back NULL.
        /// </summary>
        internal const string GetTargetResultForIpDevicesInTask = @"Select 
               ""DeviceBaseInfo"".""model_name"",
               ""DeviceBaseInfo"".""serial_number"",
               ""DeviceNetworkInterfaces"".""ip_address"",
               ""DeviceNetworkInterfaces"".""host_name"",
               ""Operations"".""operation_type"",
               ""Operations"".""operation_status_info"",
               ""Operations"".""jsonResult"",
               ""Operations"".""operation_status_id""
              from ""DeviceBaseInfo""
              RIGHT JOIN ""Operations"" ON ""DeviceBaseInfo"".""device_id"" = ""Operations"".""target""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              where ""Operations"".""target_type"" = 0 and ""Operations"".""task_id"" = @taskId";

        /// <summary>
        /// For "target_type" 1, "target" holds an address or a host name, matched against either
        /// one. An interface matching on both, or several interfaces matching, returns one row per
        /// match.
        /// </summary>
        internal const string GetTargetResultForNonIpDevicesInTask = @"Select 
                 ""DeviceBaseInfo"".""model_name"",
                 ""DeviceBaseInfo"".""serial_number"",
                 ""DeviceNetworkInterfaces"".""ip_address"",
                 ""Operations"".""target"",
                 ""DeviceNetworkInterfaces"".""host_name"",
                 ""Operations"".""operation_type"",
                 ""Operations"".""operation_status_info"",
                 ""Operations"".""jsonResult"",
                 ""Operations"".""operation_status_id"" 
              from ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              RIGHT JOIN  ""Operations"" ON ""DeviceNetworkInterfaces"".""ip_address"" = ""Operations"".""target"" OR ""DeviceNetworkInterfaces"".""host_name"" = ""Operations"".""target""
              where ""Operations"".""target_type"" = 1 and 
                    ""Operations"".""task_id"" = @taskId";

        /// <summary>
        /// Single-device form of GetTargetResultForIpDevicesInTask. The WHERE test on
        /// "DeviceBaseInfo"."device_id" rejects the NULL rows that the RIGHT JOIN would keep, so an
        /// operation whose device row is gone returns nothing here.
        /// </summary>
        internal const string GetTargetResultForIpDeviceInTask = @"Select 
                ""DeviceBaseInfo"".""model_name"",
                ""DeviceBaseInfo"".""serial_number"",
                ""DeviceNetworkInterfaces"".""ip_address"",
                ""DeviceNetworkInterfaces"".""host_name"",
                ""Operations"".""operation_type"",
                ""Operations"".""operation_status_info"",
                ""Operations"".""jsonResult"",
                ""Operations"".""operation_status_id"" 
              from ""DeviceBaseInfo""
              RIGHT JOIN ""Operations"" ON ""DeviceBaseInfo"".""device_id"" = ""Operations"".""target""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              where ""Operations"".""target_type"" = 0 and 
                   ""Operations"".""task_id"" = @taskId and 
                   ""DeviceBaseInfo"".""device_id"" = @deviceId";

        /// <summary>
        /// Despite the name, only "operation_type" is selected. One row per operation, so repeated
        /// types appear repeatedly.
        /// </summary>
        internal const string GetOperationTypeAndStatus = @"select ""operation_type"" from ""Operations"" where ""task_id""=@taskId;";

        /// <summary>
        /// TempOperations counterpart of GetOperationTypeAndStatus.
        /// </summary>
        internal const string GetOperationTypeAndStatusTemp = @"select ""operation_type"" from ""TempOperations"" where ""task_id""=@taskId;";

        internal const string GetDeviceIdAndRebootResponse = @"SELECT ""target"", COALESCE(""jsonResult"",'') as jsonResult FROM ""TempOperations"" WHERE ""task_id"" = @TaskId;";

        /// <summary>
        /// One row per device mapped to the task. A value from "Operations" wins over the
        /// "TempOperations" value through COALESCE. A device with several operations in either
        /// table appears once for each combination.
        /// </summary>
        internal const string GetTargetResultForIpDevicesInTaskRealTime = @"SELECT
                ""DeviceBaseInfo"".""device_id"",
                ""model_name"",
                ""serial_number"",
                ""DeviceNetworkInterfaces"".""ip_address"",
                ""InRetryMode"",
                COALESCE(""Operations"".""operation_type"", ""TempOperations"".""operation_type"") as ""operation_type"",
                COALESCE(""Operations"".""operation_status_id"", ""TempOperations"".""operation_status_id"") as ""operation_status_id"", 
                COALESCE(""Operations"".""operation_status_info"", ""TempOperations"".""operation_status_info"") as ""operation_status_info"",
                COALESCE(""Operations"".""operation_progress"",""TempOperations"".""operation_progress"") as ""operation_progress"" 
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              INNER JOIN ""TaskDeviceMapping"" ON ""DeviceBaseInfo"".""device_id"" = ""TaskDeviceMapping"".""device_id"" 
              LEFT JOIN ""Operations"" ON ""DeviceBaseInfo"".""device_id"" = ""Operations"".""target"" AND ""Operations"".""task_id"" = @taskId
              LEFT JOIN ""TempOperations"" ON ""DeviceBaseInfo"".""device_id"" = ""TempOperations"".""target"" AND ""TempOperations"".""task_id"" = @taskId
              WHERE ""TaskDeviceMapping"".""task_id"" = @taskId";

        /// <summary>
        /// Reads only "TempOperations" for the task, including status info for every operation, not
        /// just failed ones.
        /// </summary>
        internal const string GetTaskOperationDetailsForFailedPageTemp = @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_progress"", ""operation_status_id"", ""operation_status_info"" FROM ""TempOperations"" where ""task_id"" = @taskId";

        /// <summary>
        /// Covers every task in one pass, one row per task that has at least one device mapping. A
        /// task with no mapping has no row, not a row with 0.
        /// </summary>
        internal const string GetDeviceCountInTask = @"select count(*) as DeviceCountInTask, ""task_id"" from ""TaskDeviceMapping"" group by ""task_id""";

        /// <summary>
        /// Per-task operation counts across all tasks. A task without operations is absent from the
        /// result.
        /// </summary>
        internal const string GetOperationCountInTask = @"select count(*) as OperationCountInTask, ""task_id"" from ""Operations"" group by ""task_id""";

        #endregion

        #region TaskHistoryReportingDataProvider

        /// <summary>
        /// Counts waiting (status 0) persistent tasks whose "scheduled_time" is set and differs
        /// from "create_time". Tasks where the two are equal are counted by
        /// GetScheduledTasksWithDate.
        /// </summary>
        internal const string GetNormalScheduledTasks = @"select count(*) as TaskCount from ""Tasks"" where ""create_time""<>""scheduled_time"" and ""scheduled_time"" is not NULL and ""status_id""=0 and ""isPersistent""=1";

        /// <summary>
        /// Immediate here means status 0, no "scheduled_time" and no job yet.
        /// </summary>
        internal const string GetImmediateTasks = @"select count(*) as TaskCount from ""Tasks"" where ""scheduled_time"" is NULL and ""job_id"" is null and ""status_id""=0 and ""isPersistent""=1";

        internal const string GetImmediateTasksWithDate = @"select count(*) as TaskCount from ""Tasks"" where ""scheduled_time"" is NULL and ""job_id"" is null and ""status_id""=0 and ""isPersistent""=1 and ""create_time"" >=@dateParam";

        internal const string GetNormalScheduledTasksWithDate = @"select count(*) as TaskCount from ""Tasks"" where ""create_time""<>""scheduled_time"" and ""scheduled_time"" is not NULL and ""status_id""=0 and ""isPersistent""=1 and ""create_time"" >=@dateParam";

        /// <summary>
        /// Applies no status or schedule condition, so its count includes the tasks counted by the
        /// immediate and scheduled queries created in the same period.
        /// </summary>
        internal const string GetRecurringScheduledTasksWithDate = @"select count(*) as TaskCount from ""Tasks"" where ""isPersistent""=1 and ""create_time"">=@dateParam";

        /// <summary>
        /// Tasks whose "scheduled_time" is NULL never satisfy the equality, so they are never
        /// counted here.
        /// </summary>
        internal const string GetScheduledTasksWithDate = @"select count(*) as TaskCount from ""Tasks"" where ""isPersistent""=1 and ""create_time""=""scheduled_time"" and ""create_time"" >=@dateParam";

        /// <summary>
        /// Tasks without any "TaskDeviceMapping" row drop out because of the implicit inner join.
        /// </summary>
        internal const string GetTasksWithCount = @"select count(*) as DeviceCount, ""TaskDeviceMapping"".""task_id"",""Tasks"".""start_time"",""Tasks"".""finish_time"" from ""TaskDeviceMapping"",""Tasks"" where ""TaskDeviceMapping"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""isPersistent""=1 and ""create_time"" >=@dateParam group by ""TaskDeviceMapping"".""task_id"",""Tasks"".""start_time"",""Tasks"".""finish_time""";

        /// <summary>
        /// COUNT over CASE counts only status-3 rows, because the NULLs are skipped. Each operation
        /// type and task pair still appears with 0 when nothing matched.
        /// </summary>
        internal const string GetDeviceFailedCountPerTaskTypePersistent = @"select ""Operations"".""operation_type"",""Tasks"".""task_id"",COUNT(CASE WHEN ""Operations"".""operation_status_id"" = 3  THEN 1 ELSE NULL END) AS FailedCount  from ""Operations"",""Tasks"" where ""Operations"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""create_time"" >=@dateParam group by ""Operations"".""operation_type"",""Tasks"".""task_id""";

        /// <summary>
        /// Not limited by date. GROUP BY here only removes duplicates, since nothing is aggregated.
        /// </summary>
        internal const string GetSuccessCountPerTaskTypeNonPeristentGeneric = @"select ""Tasks"".""task_id"",""TempOperations"".""operation_type"",""Tasks"".""start_time"", ""Tasks"".""finish_time"" from ""Tasks"", ""TempOperations"" where ""Tasks"".""task_id""=""TempOperations"".""task_id"" and ""Tasks"".""isPersistent""=0 and ""Tasks"".""status_id"" in (2,3) and ""TempOperations"".""operation_type"" in(20,21,22,23) group by ""TempOperations"".""operation_type"",""Tasks"".""task_id"",""Tasks"".""start_time"", ""Tasks"".""finish_time""";

        /// <summary>
        /// Returns one row per matching operation, not a count. The caller counts the rows. Only
        /// operations of type 8 on "target_type" 0 with status 3 are included.
        /// </summary>
        internal const string GetSuccessCountPerTaskTypeReboot = @"select ""Operations"".""operation_type"", ""Tasks"".""task_id"",""Tasks"".""finish_time"" from ""Operations"",""Tasks"" where ""Operations"".""operation_status_id""=3 and ""Operations"".""operation_type""=8 and ""Operations"".""target_type""=0 and ""Operations"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""create_time"" >=@dateParam";

        /// <summary>
        /// Same shape as GetSuccessCountPerTaskTypeReboot with operation type 9.
        /// </summary>
        internal const string GetSuccessCountPerTaskTypeFactoryReset = @"select ""Operations"".""operation_type"", ""Tasks"".""task_id"",""Tasks"".""finish_time"" from ""Operations"",""Tasks"" where ""Operations"".""operation_status_id""=3 and ""Operations"".""operation_type""=9 and ""Operations"".""target_type""=0 and ""Operations"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""create_time"" >=@dateParam";

        /// <summary>
        /// Same shape as GetSuccessCountPerTaskTypeReboot with operation type 10.
        /// </summary>
        internal const string GetSuccessCountPerTaskTypeMoveToSite = @"select ""Operations"".""operation_type"", ""Tasks"".""task_id"",""Tasks"".""finish_time"" from ""Operations"",""Tasks"" where ""Operations"".""operation_status_id""=3 and ""Operations"".""operation_type""=10 and ""Operations"".""target_type""=0 and ""Operations"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""create_time"" >=@dateParam";

        /// <summary>
        /// Returns the rows of the type-8 and type-9 queries together, since nothing else differs
        /// between them.
        /// </summary>
        internal const string GetSuccessCountPerTaskTypeRebootAndFactoryReset = @"select ""Operations"".""operation_type"", ""Tasks"".""task_id"",""Tasks"".""finish_time"" from ""Operations"",""Tasks"" where ""Operations"".""operation_status_id""=3 and ""Operations"".""operation_type"" in (8,9) and ""Operations"".""target_type""=0 and ""Operations"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""create_time"" >=@dateParam";

        #endregion

        #region TaskCleanUpService

        internal const string DeleteTask = @"DELETE FROM ""Tasks"" WHERE ""isPersistent"" = 0 AND ""scheduled_time"" is not NULL AND ""create_time"" < DATEADD(day, -5, @finishTime) AND (""job_id"" IS NULL OR ""job_id"" NOT IN (SELECT ""JOB_NAME"" FROM ""QRTZ_TRIGGERS""))";

        #endregion

        #region TaskExclusionService

        /// <summary>
        /// Returns one row per task and device pair, so a task mapped to three devices appears
        /// three times.
        /// </summary>
        internal const string GetRelatedTasks = @"SELECT ""task_id"", ""device_id"" FROM ""TaskDeviceMapping"" WHERE ""task_id"" in (@taskIds)";

        #endregion

        #region TaskProcessingService

        /// <summary>
        /// Returns every task in status 4, whatever its "isPersistent" value.
        /// </summary>
        internal const string EmbeddedTaskIds = @" SELECT ""task_id"" FROM ""Tasks"" WHERE  ""status_id"" = 4";

        #endregion

        #region Trigger/Manual task

        /// <summary>
        /// Reads the direct device mappings. Trigger-bound devices are in
        /// "TriggerTaskDeviceMapping", read by the next statement.
        /// </summary>
        internal const string getDeviceInTaskDeviceMapping = @"SELECT ""device_id"" from ""TaskDeviceMapping"" where ""task_id""=@taskId";

        /// <summary>
        /// Trigger counterpart of getDeviceInTaskDeviceMapping.
        /// </summary>
        internal const string getDeviceInTriggerTaskDeviceMapping = @"SELECT ""device_id"" from ""TriggerTaskDeviceMapping"" where ""task_id""=@taskId";

        internal const string GetScheduledTasksByDeviceIdManual = @"SELECT T.""task_id"",T.""taskJsonDefinition"",T.""task_name"",T.""create_time"",T.""created_by"",TML.""schedule_time"" AS ""scheduled_time"",DLV.""name"" AS ""target""FROM ""Tasks"" AS T INNER JOIN ""TaskViewMapping"" AS TVM ON TVM.""task_id"" = T.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=T.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" WHERE TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @endTime AND TVM.""view_id"" = @viewId   AND T.""isPersistent"" = 1 AND T.""task_id"" <> @taskId";

        /// <summary>
        /// The first half returns tasks in status 1 or 4 on the devices at any time. The second
        /// half returns status-0 tasks only when a timeline entry falls strictly inside the window.
        /// UNION removes rows repeated in both halves.
        /// </summary>
        internal const string GetScheduledTasksByDeviceId = @"select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE tdm.""device_id"" in (@deviceIds) AND tasks.""status_id"" IN (1, 4) AND tasks.""isPersistent"" = 1 AND tasks.""task_id"" <> @taskId UNION select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" AND tdm.""device_id"" in (@deviceIds) INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE tasks.""status_id"" IN (0) AND  tasks.""isPersistent"" = 1 AND TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @endTime AND tasks.""task_id"" <> @taskId";

        internal const string ConflictingTasksWithTime = @"select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE  TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @realTime and tdm.""device_id"" in (@deviceIds) AND tasks.""status_id"" IN (1, 4) AND tasks.""task_id"" <> @taskId UNION select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @endTime  AND tasks.""status_id"" IN (0) AND  tasks.""isPersistent"" = 1 AND  tdm.""device_id"" in (@deviceIds) AND tasks.""task_id"" <> @taskId";

        /// <summary>
        /// LEFT JOINs keep the task row even when it has no trigger or view mapping, so the mapping
        /// ids can be NULL. The view join goes through TD, so a task with no trigger gets no view
        /// mapping id.
        /// </summary>
        internal const string GetBoundTaskForPersistentTaskView = @"SELECT t.""status_id"", t.""schedule_type"", TD.""task_id"",TD.""trigger_data_id"",TVM.""task_view_mapping_id"" FROM ""Tasks"" AS t LEFT JOIN ""TriggerData"" AS TD ON TD.""task_id"" = t.""task_id"" LEFT JOIN ""TaskViewMapping"" AS TVM ON TD.""task_id"" = TVM.""task_id"" WHERE t.""task_id"" = @taskId";

        /// <summary>
        /// Conflict means same trigger type and same trigger settings on any of the given devices.
        /// </summary>
        internal const string GetScheduledTasksForView = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TD.""trigger_type"", D.""model_name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TriggerData"" AS TD ON T.""task_id"" = TD.""task_id"" INNER JOIN ""TriggerTaskDeviceMapping"" AS TTDM ON TTDM.""task_id"" = T.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON D.""device_id"" = TTDM.""device_id"" WHERE TD.""trigger_type"" = @triggerType AND TD.""trigger_settings"" = @triggerSetting AND TTDM.""device_id"" IN (@deviceIds) AND T.""isPersistent"" = 1AND T.""task_id"" <> @taskId";

        internal const string GetScheduledTasksForDeviceView = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TD.""trigger_type"", DLV.""name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TriggerData"" AS TD ON T.""task_id"" = TD.""task_id"" INNER JOIN ""TaskViewMapping"" AS TVM ON TVM.""task_id"" = T.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" WHERE TD.""trigger_type"" = @triggerType AND TD.""trigger_settings"" = @triggerSetting AND TVM.""view_id"" = @viewId AND T.""isPersistent"" = 1AND T.""task_id"" <> @taskId";

        /// <summary>
        /// No RETURNING clause, so this runs as a plain non-query. A task can hold several timeline
        /// rows, one per scheduled time.
        /// </summary>
        internal const string InsertTaskTimeline = @"INSERT INTO ""TasksTimeline""(""task_id"",""schedule_time"")VALUES( @taskId, @scheduleTime)";

        /// <summary>
        /// Orders by "scheduled_time" within a single task id, so FIRST 1 just takes that task's
        /// row, or returns nothing for an unknown id.
        /// </summary>
        internal const string SchedulingTime = @"SELECT FIRST 1 ""scheduled_time"" from ""Tasks"" where ""task_id""=@taskId order by ""scheduled_time"" DESC";

        internal const string SchedulingTimeByWeek = @"SELECT FIRST 1 ""scheduled_time"" from ""Tasks"" where ""task_id""=@taskId and EXTRACT (WEEKDAY FROM ""scheduled_time"")=@dayOfWeek order by ""scheduled_time"" DESC";

        internal const string GetScheduledTasksForTimeView = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", D.""model_name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON D.""device_id"" = TDM.""device_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = @time AND @type = 0 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) ||':'|| right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN (@datetimes)	AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TDM.""device_id"" IN (@deviceIds) AND T.""isPersistent"" = 1 AND T.""task_id"" <> @taskId";

        internal const string GetScheduledTasksForTimeViewByDevice = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", DLV.""name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskViewMapping"" AS TVM ON T.""task_id"" = TVM.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = @time AND @type = 0 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) ||':'|| right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN (@datetimes)	AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TVM.""view_id"" = @viewId AND T.""isPersistent"" = 1 AND T.""task_id"" <> @taskId";

        /// <summary>
        /// Takes the comparison values from the task's own timeline instead of from parameters. The
        /// time-of-day match uses the first row FIRST 1 returns, which is not ordered, and applies
        /// only when that task's "schedule_type" is 1. The date-and-time match uses all of its
        /// entries. Devices come from the task's own "TaskDeviceMapping" rows.
        /// </summary>
        internal const string GetScheduledTasksForTimeViewByRecur = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", D.""model_name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON D.""device_id"" = TDM.""device_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = ( SELECT FIRST 1 cast(EXTRACT(hour from (cast(TT1.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT1.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT1.""schedule_time"" as time))),2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId) AND (SELECT ""schedule_type"" FROM ""Tasks"" where ""task_id"" = @taskId) = 1 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN ( SELECT cast(TT1.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT1.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT1.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT1.""schedule_time"" as time))), 2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId ) AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TDM.""device_id"" IN ( SELECT TDM1.""device_id"" FROM ""TaskDeviceMapping"" AS TDM1 WHERE TDM1.""task_id"" = @taskId) AND T.""isPersistent"" = 1AND T.""task_id"" <> @taskId";

        /// <summary>
        /// View variant. The subquery on "TaskViewMapping" must return a single row, or Firebird
        /// raises a singleton-select error.
        /// </summary>
        internal const string GetScheduledTasksForTimeViewDeviceByRecur = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", DLV.""name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskViewMapping"" AS TVM ON T.""task_id"" = TVM.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = ( SELECT FIRST 1 cast(EXTRACT(hour from (cast(TT1.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT1.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT1.""schedule_time"" as time))),2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId) AND (SELECT ""schedule_type"" FROM ""Tasks"" where ""task_id"" = @taskId) = 1 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN ( SELECT cast(TT1.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT1.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT1.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT1.""schedule_time"" as time))), 2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId ) AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TVM.""view_id"" = (SELECT ""view_id"" FROM ""TaskViewMapping"" WHERE ""task_id"" = @taskId) AND T.""isPersistent"" = 1 AND T.""task_id"" <> @taskId";

        internal const string UpdateScheduledTimeBasedOnCurTime = @"
            UPDATE ""Tasks"" 
            SET ""scheduled_time"" = 
                (SELECT FIRST 1 ""schedule_time"" 
                    FROM ""TasksTimeline""
                    WHERE ""task_id"" = @taskId AND ""schedule_time"" > @dateTime
                    ORDER BY ""schedule_time"")
            WHERE ""task_id"" = @taskId";

        #endregion

        #region TempTaskAPIDataProvider 

        internal static string RefreshTempTasksForDevice = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", D.""model_name"" AS target FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=T.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON TDM.""device_id"" = D.""device_id"" WHERE TDM.""device_id"" IN ( SELECT TDM1.""device_id"" FROM ""TaskDeviceMapping"" AS TDM1 WHERE TDM1.""task_id"" = @taskId) AND T.""status_id"" IN (2, 3, 5) AND T.""task_id""<>@taskId AND T.""isPersistent"" = 1 AND T.""start_time"" <= (SELECT T1.""finish_time"" FROM ""Tasks"" AS T1 WHERE T1.""task_id"" = @taskId) AND T.""finish_time"" >= (SELECT T1.""start_time"" FROM ""Tasks"" AS T1 WHERE T1.""task_id"" = @taskId)";

        internal static string GetTasksBetweenTaskStartAndEndTime = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", D.""model_name"" AS target FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=T.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON TDM.""device_id"" = D.""device_id"" WHERE TDM.""device_id"" IN ( SELECT TDM1.""device_id"" FROM ""TaskDeviceMapping"" AS TDM1 WHERE TDM1.""task_id"" = @taskId )AND T.""status_id"" IN (1, 4) AND T.""isPersistent"" = 1 AND T.""task_id""<>@taskId";

        internal static string GetTasksFromTimelineAndTaskTimeForDevices = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", D.""model_name"" AS target FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=T.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON TDM.""device_id"" = D.""device_id"" WHERE TDM.""device_id"" IN ( SELECT TDM1.""device_id"" FROM ""TaskDeviceMapping"" AS TDM1 WHERE TDM1.""task_id"" = @taskId ) AND( ( TML.""schedule_time"" >= DATEADD(minute, -1, (SELECT TML1.""schedule_time"" FROM ""TasksTimeline"" AS TML1 WHERE TML1.""task_id"" = @taskId)) AND TML.""schedule_time"" < (SELECT TML1.""schedule_time"" FROM ""TasksTimeline"" AS TML1 WHERE TML1.""task_id"" = @taskId) AND T.""status_id"" IN (1,4) ) OR ( TML.""schedule_time"" >= DATEADD(minute, -1, (SELECT TML1.""schedule_time"" FROM ""TasksTimeline"" AS TML1 WHERE TML1.""task_id"" = @taskId)) AND TML.""schedule_time"" <= DATEADD(minute, 1, (SELECT TML1.""schedule_time"" FROM ""TasksTimeline"" AS TML1 WHERE TML1.""task_id"" = @taskId))  AND T.""status_id"" = 0 ) ) AND T.""isPersistent"" = 1 AND T.""task_id""<>@taskId";

        internal static string GetTasksFromTimelineAndTaskTimeForView = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", DLV.""name"" as target FROM ""Tasks"" AS T INNER JOIN ""TaskViewMapping"" AS TVM ON TVM.""task_id"" = T.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=T.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" WHERE TML.""schedule_time"" >= DATEADD(minute, -1, (SELECT TML1.""schedule_time"" FROM ""TasksTimeline"" AS TML1 WHERE TML1.""task_id"" = @taskId)) AND TML.""schedule_time"" <= DATEADD(minute, 1,(SELECT TML1.""schedule_time"" FROM ""TasksTimeline"" AS TML1 WHERE TML1.""task_id"" = @taskId)) AND TVM.""view_id"" = (SELECT TVM1.""view_id"" FROM ""TaskViewMapping"" TVM1 WHERE TVM1.""task_id"" = @taskId) AND T.""isPersistent"" = 1 AND T.""task_id""<>@taskId";

        internal static string GetConflictingEnabledMultiDeviceTriggersByDevice = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TD.""trigger_type"", D.""model_name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TriggerData"" AS TD ON T.""task_id"" = TD.""task_id"" INNER JOIN ""TriggerTaskDeviceMapping"" AS TTDM ON TTDM.""task_id"" = T.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON D.""device_id"" = TTDM.""device_id"" WHERE TD.""trigger_type"" = (SELECT TD1.""trigger_type"" FROM ""TriggerData"" AS TD1 WHERE TD1.""task_id"" = @taskId) AND TD.""trigger_settings"" = (SELECT TD1.""trigger_settings"" FROM ""TriggerData"" AS TD1 WHERE TD1.""task_id"" = @taskId) AND TTDM.""device_id"" IN  ( SELECT TTDM1.""device_id"" FROM ""TriggerTaskDeviceMapping"" AS TTDM1 WHERE TTDM1.""task_id"" = @taskId ) AND T.""isPersistent"" = 1 AND T.""task_id""<>@taskId";

        /// <summary>
        /// View counterpart of GetConflictingEnabledMultiDeviceTriggersByDevice. The reference task
        /// must have exactly one view mapping and one trigger row.
        /// </summary>
        internal static string GetConflictingEnabledMultiDeviceTriggersByView = @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TD.""trigger_type"", DLV.""name"" AS target FROM ""Tasks"" AS T INNER JOIN ""TriggerData"" AS TD ON T.""task_id"" = TD.""task_id"" INNER JOIN ""TaskViewMapping"" AS TVM ON TVM.""task_id"" = T.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" WHERE TD.""trigger_type"" = (SELECT TD1.""trigger_type"" FROM ""TriggerData"" AS TD1 WHERE TD1.""task_id"" = @taskId) AND TD.""trigger_settings"" = (SELECT TD1.""trigger_settings"" FROM ""TriggerData"" AS TD1 WHERE TD1.""task_id"" = @taskId) AND TVM.""view_id"" = (SELECT TVM1.""view_id"" FROM ""TaskViewMapping"" TVM1 WHERE TVM1.""task_id"" = @taskId) AND T.""isPersistent"" = 1 AND T.""task_id""<>@taskId";

        /// <summary>
        /// Returns no row for an unknown id.
        /// </summary>
        internal static string GetTaskJsonDefinitionById = @"select ""taskJsonDefinition"" from ""Tasks"" where ""task_id"" = @taskId";

        internal static string DeleteCancelledTasksPriorToFiveDays = @"Delete from ""Tasks"" where ""status_id"" in (1,4) and datediff(day, ""start_time"",  @utcDate) >= 20";

        #endregion

        #region Task Job

        /// <summary>
        /// Selects tasks in status 1 or 4, with no test on "isPersistent", along with their JSON
        /// definitions.
        /// </summary>
        internal static string SelectIDsFromTaskWherePersistantAndCanceled = @"SELECT ""task_id"", ""taskJsonDefinition"" FROM ""Tasks"" WHERE (""status_id"" = 1 OR ""status_id"" = 4)";

        internal static string GetTargetDevicesAndTaskIdFromTime = @"
        UPDATE ""Operations""
        SET  ""operation_status_id"" =   @statusId,
             ""operation_progress"" = @progress,
             ""operation_status_info"" = @operationStatusInfo,
             ""finish_time"" = @utcTime
        WHERE ""task_id"" = @taskId
        AND ""operation_status_id"" = 1
        ";
        #endregion

        #region TaskUtility 

        /// <summary>
        /// UNION ALL keeps duplicates, so an operation present in both tables is counted twice.
        /// </summary>
        internal static string GetOperationCount = @"SELECT COUNT(*)
                FROM(
                 SELECT ""target"",""task_id"",""operation_type"" FROM ""Operations""
                    UNION ALL
                SELECT ""target"",""task_id"",""operation_type"" FROM ""TempOperations"") ""a""
             WHERE ""a"".""task_id"" = @taskId AND ""a"".""operation_type"" = @operationType ";

        internal static string GetDuplicateEmbeddedTasks = @"SELECT  ""task_id""
            FROM ""Tasks"" t
            WHERE ""task_type"" = @taskType
            AND ""status_id"" NOT IN (2, 3, 5)";

        #endregion
    }
}
