/*
 * Supplies the Firebird SQL text for the task subsystem. Each member is a get-only override of a
 * QueryProvider property that returns either an inline statement or one held in SQLConstants or
 * DBQuery.DBQueries, and no state is kept between calls. The statements follow a task through its
 * life: create the task row, then its view, device, trigger and timeline rows and its operations,
 * then update progress, status, retries and the scheduler job id, and finally read conflicts and
 * statistics and delete old rows. Values come in through named @ parameters that the caller must
 * bind by exactly these names. Table and column names are double-quoted, so Firebird matches them
 * with their exact mixed case.
 */
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Task.Query
{
    /// <summary>
    /// Implements both QueryProvider and IFirebirdQueryProviderType, so one instance can be passed
    /// wherever either type is expected. Firebird-only syntax such as FIRST 1, RETURNING, DATEADD
    /// and EXTRACT(WEEKDAY ...) is used throughout, so these strings are not portable to other
    /// engines.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {
        /// <summary>
        /// The pagination statements are looked up by string key. Their text lives in SQLConstants
        /// and not in this class, so changes to paging SQL belong there.
        /// </summary>
        public override Dictionary<string, string> taskTypes { get { return SQLConstants.PaginationSQLs; } }
        /// <summary>
        /// This is the counting counterpart of taskTypes, taken from
        /// SQLConstants.PaginationSQLsForAllCount. The statements themselves are defined there.
        /// </summary>
        public override Dictionary<string, string> taskCountTypes { get { return SQLConstants.PaginationSQLsForAllCount; } }
        /// <summary>
        /// Looks up operations in the persistent Operations table by the combination of task,
        /// operation type and target. An empty result means no such operation exists yet. Because
        /// nothing here forces the combination to be unique, several rows can come back.
        /// </summary>
        public override string TryGetPersistentOperation { get { return @"SELECT ""operation_id"" FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""operation_type"" = @operationType AND ""target"" = @target";} }
        /// <summary>
        /// Returns the view's name under the alias view_name, so readers must use that alias and
        /// not name. A view_id that does not exist gives no row at all, rather than a NULL.
        /// </summary>
        public override string SelectViewName { get { return "SELECT \"name\" AS \"view_name\" FROM \"ViewTree\" WHERE \"view_id\"=@viewId"; } }
        /// <summary>
        /// The interface join also matches the device's current ip_address, so only that
        /// interface's row is returned instead of one row per interface.
        /// </summary>
        public override string SelectBaseInfo { get {return  @"SELECT ""serial_number"", ""model_name"", ""DeviceNetworkInterfaces"".""ip_address""
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" = @deviceId";} }
        /// <summary>
        /// This is the TempOperations twin of TryGetPersistentOperation and matches on the same
        /// task, type and target triple. Its leading space in the string has no effect on the SQL.
        /// </summary>
        public override string TryGetTempOperation { get { return @" SELECT ""operation_id"" FROM ""TempOperations"" WHERE ""task_id"" = @taskId AND ""operation_type"" = @operationType AND ""target"" = @target";} }

        public override string EnableOrDisableTasks { get { return @"Update ""Tasks"" Set ""isEnable"" = @toggle WHERE ""task_id"" IN (@taskIds)";} }
        /// <summary>
        /// Returns one job_id per matching task. A task whose job was cleared by
        /// DeleteQuartzJobIdByTaskIds still produces a row, with job_id NULL.
        /// </summary>
        public override string GetQuartzJobIdByTaskIds { get { return @"SELECT ""job_id"" FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)"; } }
        /// <summary>
        /// Clears job_id so the task no longer refers to its job. DeleteImpersistentTasks also
        /// treats a NULL job_id as having no job.
        /// </summary>
        public override string DeleteQuartzJobIdByTaskIds { get { return @"Update ""Tasks"" Set ""job_id"" = NULL WHERE ""task_id"" IN (@taskIds)"; } }
        /// <summary>
        /// Stores the scheduler job id after CreateTask has inserted the row with job_id NULL.
        /// DeleteImpersistentTasks compares job_id with QRTZ_TRIGGERS.JOB_NAME, so the value
        /// written here is what keeps a non-persistent task from being purged while its trigger
        /// exists.
        /// </summary>
        public override string UpdateQuartzJobIdByTaskId { get { return @"Update ""Tasks"" Set ""job_id"" = @jobId WHERE ""task_id"" = @taskId"; } }
        /// <summary>
        /// SELECT * returns columns in table order, so a reader that reads by position must track
        /// any schema change to Tasks.
        /// </summary>
        public override string SelectTasksByTaskIds { get { return @"SELECT * FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)"; } }
        /// <summary>
        /// Only rows with isPersistent exactly 1 are returned. Tasks created with isPersistent 0
        /// are the ones DeleteImpersistentTasks can purge.
        /// </summary>
        public override string SelectPersistentTasks { get { return @"select * from ""Tasks"" where ""isPersistent"" = 1"; } }
        /// <summary>
        /// Paging text for the full list, held in SQLConstants.PageStringAll.
        /// </summary>
        public override string SelectTasksAll { get { return SQLConstants.PageStringAll; } }
        /// <summary>
        /// Paging text for the active list, taken from SQLConstants.
        /// </summary>
        public override string SelectActiveTasks { get { return SQLConstants.PageStringActive; } }
        /// <summary>
        /// Unlike its neighbours, this text comes from DBQuery.DBQueries and not from SQLConstants,
        /// so edits to it belong in that class.
        /// </summary>
        public override string SelectActiveDiscoveryTaskIds { get { return DBQuery.DBQueries.SelectActiveType4TaskIdsQuery; } }
        /// <summary>
        /// Paging text for the scheduled list, taken from SQLConstants.
        /// </summary>
        public override string SelectScheduledTasks { get { return SQLConstants.PageStringScheduled; } }
        /// <summary>
        /// Paging text for the completed list, taken from SQLConstants.
        /// </summary>
        public override string SelectCompletedTasks { get { return SQLConstants.PageStringCompleted; } }
        /// <summary>
        /// The subquery on TaskDeviceMapping is used with IN, not a join, so each task appears once
        /// even when it is mapped to several of the listed devices. Tasks with no mapping to those
        /// devices are left out.
        /// </summary>
        public override string SelectDevicesTasks { get { return @"SELECT tasks.""task_id"", ""task_name"", ""created_by"", ""status_id"", ""create_time"", ""scheduled_time"", ""taskJsonDefinition"",""start_time"", ""isPersistent"" FROM ""Tasks"" as tasks WHERE tasks.""task_id"" IN (SELECT ""task_id"" FROM ""TaskDeviceMapping"" WHERE ""device_id"" IN (@deviceIds))"; } }
        /// <summary>
        /// Selects the full row for one task, or no row if the id is unknown.
        /// </summary>
        public override string SelectTaskByTaskId { get { return "SELECT * FROM \"Tasks\" WHERE \"task_id\" =@taskId"; } }
        /// <summary>
        /// Lists every operation of the task without jsonResult, which keeps large results out of
        /// list reads. The Include variant below differs only by adding jsonResult.
        /// </summary>
        public override string SelectOperationsByTaskIdNoResult { get { return @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_status_info"",""operation_progress"", ""target"" FROM ""Operations"" WHERE ""task_id"" = @taskId"; } }
        /// <summary>
        /// Same column list as SelectOperationsByTaskIdNoResult with jsonResult appended at the
        /// end. The column order matters to positional readers.
        /// </summary>
        public override string SelectOperationsByTaskIdIncludeResult { get { return @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_status_info"", ""operation_progress"", ""target"", ""jsonResult""  FROM ""Operations"" WHERE ""task_id"" = @taskId"; } }
        public override string SelectOperationsByDeviceIdAndTaskIdNoResult { get { return @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_status_info"", ""operation_progress"" FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""target"" = @deviceId"; } }
        /// <summary>
        /// Adds jsonResult to the per-device select. Unlike
        /// SelectOperationsByDeviceIdAndTaskIdNoResult, it does not return operation_status_info,
        /// so readers of the two must not share a column map.
        /// </summary>
        public override string SelectOperationsByDeviceIdAndTaskIdIncludeResult { get { return @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_status_id"", ""operation_progress"", ""jsonResult"" FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""target"" = @deviceId"; } }
        /// <summary>
        /// Sets status 5 unconditionally, whatever the current status.
        /// </summary>
        public override string UpdateTasktoCancelled { get { return "Update \"Tasks\" set \"status_id\" = 5 where \"task_id\" IN (@taskIds)"; } }
        /// <summary>
        /// Status 4 is not applied to tasks already in status 2, 3 or 7, so those keep their
        /// status.
        /// </summary>
        public override string UpdateTasktoCancelling { get { return "Update \"Tasks\" set \"status_id\"=4 where \"task_id\" IN (@taskIds) and \"status_id\" NOT IN (2,3,7)"; } }
        /// <summary>
        /// finish_time and job_id always start as NULL. job_id is filled in later by
        /// UpdateQuartzJobIdByTaskId. RETURNING hands back the generated task_id.
        /// </summary>
        public override string CreateTask { get { return "INSERT INTO \"Tasks\"(\"task_name\",\"task_description\",\"create_time\",\"scheduled_time\",\"status_id\",\"finish_time\",\"taskJsonDefinition\",\"created_by\",\"isPersistent\",\"isEnable\",\"job_id\",\"task_type\",\"ui_task_type\",\"operations_count\",\"retry_interval\",\"send_notification\",\"schedule_type\")" + "VALUES (@taskName, @taskDescription,@createTime, @scheduledTime, @status, NULL, @taskJsonDef,@loginName,@isPersistent,@isEnable,NULL,@taskType,@uiTaskType,@operationsCount,@retryInterval,@sendNotification,@scheduleType) returning \"task_id\""; } }
        /// <summary>
        /// Links a task to one view and returns the generated task_view_mapping_id. GetTaskType
        /// later reports this id, and the view-based conflict queries join through this table.
        /// </summary>
        public override string CreateTaskViewMapping { get { return "INSERT INTO \"TaskViewMapping\"(\"task_id\",\"view_id\")" + "VALUES (@taskId, @viewId) returning \"task_view_mapping_id\""; } }
        public override string CreateTaskTriggerSettings { get {return "INSERT INTO \"TriggerData\"(\"trigger_type\",\"device_property\",\"trigger_setting_value\",\"trigger_settings\",\"number_occurences_ui\",\"unresolved_time\",\"task_id\")" + "VALUES(@triggerTypeId, @devicePropertyId, @settingValue, @triggerSettingId, @occurencesUI,  @unresolvedTime,@taskId) returning \"trigger_data_id\"";} }
        /// <summary>
        /// Maps a task to one device per call, so a task with N devices needs N executions.
        /// Device-count statistics and device conflict checks read these rows.
        /// </summary>
        public override string CreateTaskDeviceMapping { get { return "INSERT INTO \"TaskDeviceMapping\"(\"task_id\",\"device_id\")" + "VALUES( @taskId, @deviceId) returning \"task_device_mapping_id\""; } }
        /// <summary>
        /// Writes the trigger-side device list, which is kept apart from TaskDeviceMapping.
        /// _selectDeviceByTriggerTaskId and GetTriggeredConflictingTasksByDeviceIds read only this
        /// table.
        /// </summary>
        public override string CreateTriggerTaskDeviceMapping { get { return "INSERT INTO \"TriggerTaskDeviceMapping\"(\"task_id\",\"device_id\")" + "VALUES( @taskId, @deviceId) returning \"trigger_device_mapping_id\""; } }

        public override string CreateOperation { get { return "INSERT INTO \"Operations\"(\"operation_type\",\"task_id\",\"retry_attempts\",\"operation_status_id\",\"operation_progress\",\"target\",\"jsonResult\",\"target_type\",\"start_time\")" + "VALUES ( @operationType, @taskId,@retryAttempts, @statusId, @progress, @deviceId, NULL,@targetType,@startTime) returning \"operation_id\""; } }
        /// <summary>
        /// Inserts the operation with its status info and finish_time already set, so no later
        /// status update is needed for it.
        /// </summary>
        public override string CreateCancelledOperation { get { return "INSERT INTO \"Operations\"(\"operation_type\",\"task_id\",\"retry_attempts\",\"operation_status_id\",\"operation_progress\",\"target\",\"jsonResult\",\"target_type\",\"operation_status_info\",\"start_time\",\"finish_time\")" + "VALUES (@operationType, @taskId,@retryAttempts, @statusId, @progress, @deviceId, NULL,@targetType,@operationStatusInfo,@startTime, @finishTime) returning \"operation_id\""; } }
        public override string CreateTempOperation { get { return "INSERT INTO \"TempOperations\"(\"operation_type\",\"task_id\",\"retry_attempts\",\"operation_progress\",\"operation_status_id\",\"target\",\"jsonResult\",\"target_type\",\"operation_status_info\")" + "VALUES (@operationType, @taskId,@retryAttempts, @progress,@statusId,@deviceId,NULL,@targetType,@statusInfo) returning \"operation_id\"";} }

        /// <summary>
        /// Overwrites create_time as well as scheduled_time. The scheduled and immediate counts
        /// classify a task by comparing these two columns, so passing equal values turns a
        /// scheduled task into an immediate one. Status, persistence, enable flag and job_id are
        /// left unchanged.
        /// </summary>
        public override string UpdateTask {  get { return "UPDATE \"Tasks\" SET " + " \"task_name\" =   @taskName,"+" \"task_description\" = @taskDescription,"+" \"create_time\" =  @createTime," + " \"scheduled_time\" = @scheduledTime," + " \"taskJsonDefinition\" = @taskJsonDef" + " WHERE \"task_id\" = @taskId;"; } }
        /// <summary>
        /// Deletes only Tasks rows. This statement does not remove mapping, operation, trigger or
        /// timeline rows.
        /// </summary>
        public override string DeleteTasks { get { return "DELETE FROM \"Tasks\" WHERE \"task_id\" IN (@taskIds)"; } }
        /// <summary>
        /// Returns task_id next to status_id, so one call gives the status of many tasks and the
        /// caller can pair each status with its task.
        /// </summary>
        public override string TaskStatus { get { return "SELECT \"task_id\", \"status_id\" FROM \"Tasks\" WHERE \"task_id\" IN (@taskIds)"; } }
        public override string UpdateOperationProgress { get { return "UPDATE \"Operations\" SET " + " \"operation_progress\" =   @progress" + " WHERE \"operation_id\" = @id;"; } }
        public override string UpdateTempOperationProgress { get { return "UPDATE \"TempOperations\" SET " + " \"operation_progress\" =   @progress" + " WHERE \"operation_id\" = @id;"; } }
        /// <summary>
        /// Stores the result and finish time. InRetryMode is left as it was.
        /// </summary>
        public override string UpdateOperationStatus { get { return "UPDATE \"Operations\" SET " + "\"operation_status_id\" =   @statusId," + "\"operation_progress\"=@progress," + "\"jsonResult\"=@result," + "\"operation_status_info\"=@operationStatusInfo," + "\"finish_time\" = @finishTime" +" WHERE \"operation_id\" = @id;";} }
        /// <summary>
        /// Clears InRetryMode and leaves jsonResult and finish_time untouched.
        /// </summary>
        public override string UpdateOperationStatusWOResult { get { return "UPDATE \"Operations\" SET " + " \"operation_status_id\" = @statusId," + "\"operation_progress\"= @progress," + "\"InRetryMode\" = 0," + "\"operation_status_info\"= @operationStatusInfo" + " WHERE \"operation_id\" = @id;";} }
        public override string UpdateTempOperationStatus { get { return "Update \"TempOperations\" SET " + " \"operation_status_id\" = @statusId," + " \"operation_progress\" = @progress,"+" \"operation_status_info\" = @operationStatusInfo" + " WHERE " + " \"operation_id\" = @id;"; } }
        public override string UpdateTempOperationResult { get { return "UPDATE \"TempOperations\" SET " + " \"operation_status_id\" =   @statusId," + "\"jsonResult\"=@result,"+ "\"operation_progress\"=@progress, "+ "\"operation_status_info\" = @statusInfo" + " WHERE \"operation_id\" = @id;"; } }
        /// <summary>
        /// Puts the operation in status 3 with InRetryMode set to 1. A later
        /// UpdateOperationStatusWOResult is what clears the flag.
        /// </summary>
        public override string UpdateOperationRetryAttempts { get { return "UPDATE \"Operations\" SET " + " \"retry_attempts\" =   @retryAttempts," + "\"operation_progress\"=@progress," + "\"operation_status_id\"=3," + "\"operation_status_info\"=@operationStatusInfo, " +"\"InRetryMode\" = 1,"+"\"finish_time\"=@finishTime"+ " WHERE \"operation_id\" = @id;"; } }
        /// <summary>
        /// The temp variant only bumps the attempts and sets status 3. Progress and status info are
        /// unchanged.
        /// </summary>
        public override string UpdateTempOperationRetryAttempts { get { return "UPDATE \"TempOperations\" SET " + " \"retry_attempts\" =   @retryAttempts,"+"\"operation_status_id\" =3" + " WHERE \"operation_id\" = @id;"; } }
        /// <summary>
        /// Sets finish_time, while UpdateTaskStatusOtherStatus sets start_time instead. Callers
        /// pick the one that matches the transition.
        /// </summary>
        public override string UpdateTaskStatus { get { return "UPDATE \"Tasks\" SET " + " \"status_id\" =   @statusId," + "\"finish_time\"=@finishTime" + " WHERE \"task_id\" = @id;"; } }

        /// <summary>
        /// Changes status_id and start_time only. finish_time keeps whatever value it had.
        /// </summary>
        public override string UpdateTaskStatusOtherStatus { get { return "UPDATE \"Tasks\" SET " + " \"status_id\" =   @statusId," + "\"start_time\"=@startTime" + " WHERE \"task_id\" = @id;"; } }



        /// <summary>
        /// Status 3 rows are counted as failures here, matching the retry updates and the usage
        /// statistics.
        /// </summary>
        public override string CheckAnyFailedOperation { get { return "Select count(*) as FailedCount from \"Operations\" where \"operation_status_id\" =3 and \"task_id\"=@taskId;"; } }
        /// <summary>
        /// Returns a single row with the count under the alias ProcessingCount. A task with no
        /// status 1 operations gives 0, not an empty result.
        /// </summary>
        public override string CheckAnyProcessingOperation { get { return "Select count(*) as ProcessingCount from \"Operations\" where \"operation_status_id\" =1 and \"task_id\"=@taskId;"; } }
        /// <summary>
        /// TempOperations form of CheckAnyProcessingOperation, with the same ProcessingCount alias.
        /// </summary>
        public override string CheckAnyProcessingOperationTempTask { get { return "Select count(*) as ProcessingCount from \"TempOperations\" where \"operation_status_id\" =1 and \"task_id\"=@taskId;"; } }
        /// <summary>
        /// TempOperations form of CheckAnyFailedOperation, using the FailedCount alias.
        /// </summary>
        public override string CheckAnyFailedTempOperation { get { return "Select count(*) as FailedCount from \"TempOperations\" where \"operation_status_id\" =3 and \"task_id\"=@taskId;"; } }
        /// <summary>
        /// Counts status 7 rows for the task.
        /// </summary>
        public override string CheckAnySkippedSucceedOperation { get { return "Select count(*) as SkippedCount from \"Operations\" where \"operation_status_id\" =7 and \"task_id\"=@taskId;"; } }
        /// <summary>
        /// Gives the owning task, the target and the current retry_attempts for one operation id,
        /// so a caller holding only an operation id can find its task and compute the next attempt
        /// number.
        /// </summary>
        public override string TaskIdDeviceIdByOperationId { get { return "Select \"task_id\",\"target\",\"retry_attempts\" from \"Operations\" where \"operation_id\"=@operationId;"; } }
        /// <summary>
        /// Returns the same three columns as TaskIdDeviceIdByOperationId, read from TempOperations.
        /// </summary>
        public override string TempOperationInfo { get { return "Select \"task_id\",\"target\",\"retry_attempts\" from \"TempOperations\" where \"operation_id\"=@operationId;"; } }
        /// <summary>
        /// One row per operation of the task, with progress only.
        /// </summary>
        public override string SelectOperationProgressByTaskId { get { return "SELECT \"operation_id\", \"operation_progress\" FROM \"Operations\" WHERE \"task_id\" = @taskId"; } }
        /// <summary>
        /// TempOperations form of SelectOperationProgressByTaskId.
        /// </summary>
        public override string SelectTempOperationProgressByTaskId { get { return "SELECT \"operation_id\", \"operation_progress\" FROM \"TempOperations\" WHERE \"task_id\" = @taskId"; } }
        /// <summary>
        /// Unlike the temp variant below, this also returns start_time and finish_time for each
        /// operation.
        /// </summary>
        public override string SelectOperationProgressbyTaskIds { get { return "SELECT \"operation_id\", \"operation_status_id\", \"operation_type\", \"operation_progress\", \"retry_attempts\", \"start_time\", \"finish_time\" FROM \"Operations\" WHERE \"task_id\" IN (@taskIds)"; } }
        /// <summary>
        /// Has no time columns because CreateTempOperation never sets start_time.
        /// </summary>
        public override string SelectTempOperationProgressbyTaskIds { get { return "SELECT \"operation_id\", \"operation_status_id\", \"operation_type\", \"operation_progress\", \"retry_attempts\" FROM \"TempOperations\" WHERE \"task_id\" IN (@taskIds)"; } }
        /// <summary>
        /// Joins Operations to Status implicitly through the WHERE clause, which makes it an inner
        /// join: an operation whose status id has no Status row is left out. The status text
        /// replaces the id, and rows are sorted by target.
        /// </summary>
        public override string SelectOperationsForDownload { get { return @"Select ""Operations"".""operation_type"",""Status"".""status"",""Operations"".""target"",""Operations"".""target_type"" from ""Operations"",""Status"" where ""Status"".""status_id""=""Operations"".""operation_status_id"" and ""Operations"".""task_id""=@taskId order by ""Operations"".""target""";  } } 
        /// <summary>
        /// target_type 0 means target holds a device_id. The RIGHT JOIN keeps operations whose
        /// device no longer has a DeviceBaseInfo row, with null device columns.
        /// </summary>
        public override string SelectModelInfoGroupByStatus { get { return @"Select 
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
        } }
        /// <summary>
        /// target_type 1 means target holds an address, matched against either the interface IP or
        /// the host name. The RIGHT JOIN keeps operations that match no known interface. Raw target
        /// is returned so those rows can still be identified.
        /// </summary>
        public override string SelectGatewayDiscoveryInfoGroupByStatus { get { return @"Select 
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
        }
        }
        /// <summary>
        /// Filtering on DeviceBaseInfo.device_id drops the unmatched rows the RIGHT JOIN would
        /// otherwise keep, so only operations for a known device are returned.
        /// </summary>
        public override string SelectModelInfoGroupByStatusByDeviceId { get { return @"Select 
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
        } }
        /// <summary>
        /// Returns one row per operation, so an operation type repeats once for each target.
        /// </summary>
        public override string SelectOperationTypeByTaskId { get { return @"select ""operation_type"" from ""Operations"" where ""task_id""=@taskId;";  }  }
        /// <summary>
        /// TempOperations form of SelectOperationTypeByTaskId, with repeats kept as well.
        /// </summary>
        public override string SelectTempOperationType { get { return @"select ""operation_type"" from ""TempOperations"" where ""task_id""=@taskId;";  } }
        /// <summary>
        /// The null jsonResult is turned into an empty string, so readers always get a string for
        /// this column.
        /// </summary>
        public override string SelectTempOperationByTaskId { get { return @"SELECT ""target"", COALESCE(""jsonResult"",'') as jsonResult FROM ""TempOperations"" WHERE ""task_id"" = @TaskId;"; } }
        /// <summary>
        /// Produces one row per device mapped to the task through the INNER JOIN on
        /// TaskDeviceMapping, including devices with no operation yet, whose operation columns are
        /// NULL. COALESCE takes each value from Operations when a matching row exists and otherwise
        /// from TempOperations. A device with several operations for the task yields several rows,
        /// and a mapped device with no DeviceBaseInfo row is absent.
        /// </summary>
        public override string SelectDeviceOperationProgressByTaskId { get { return @"SELECT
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
        } }
        /// <summary>
        /// The device count groups by task_id, so tasks without mappings are absent from the
        /// result.
        /// </summary>
        public override string SelectTempOperationsByTaskId { get { return @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_progress"", ""operation_status_id"", ""operation_status_info"" FROM ""TempOperations"" where ""task_id"" = @taskId"; } }        public override string SelectDeviceCount { get { return "select count(*) as DeviceCountInTask, \"task_id\" from \"TaskDeviceMapping\" group by \"task_id\""; } }
        /// <summary>
        /// Counts Operations rows only, ignoring TempOperations. Tasks without operations produce
        /// no group and so no row.
        /// </summary>
        public override string SelectOperationCount { get { return "select count(*) as OperationCountInTask, \"task_id\" from \"Operations\" group by \"task_id\""; } }
        /// <summary>
        /// A scheduled task is told apart from an immediate one by create_time differing from
        /// scheduled_time. The immediate counts below use equality instead.
        /// </summary>
        public override string ScheduledTasksCount { get { return "select count(*) as TaskCount from \"Tasks\" where \"create_time\"<>\"scheduled_time\" and \"scheduled_time\" is not NULL and \"status_id\"=0 and \"isPersistent\"=1"; } }
        /// <summary>
        /// Triggered tasks are the waiting persistent tasks with neither a scheduled_time nor a
        /// job.
        /// </summary>
        public override string TriggeredTasksCount { get { return @"select count(*) as TaskCount from ""Tasks"" where ""scheduled_time"" is NULL and ""job_id"" is null and ""status_id""=0 and ""isPersistent""=1"; } }
        public override string TriggeredCreatedTaskTypeCount { get { return @"select count(*) as TaskCount from ""Tasks"" where ""scheduled_time"" is NULL and ""job_id"" is null and ""status_id""=0 and ""isPersistent""=1 and ""create_time"" >=@dateParam"; } }
        public override string ScheduledCreatedTaskTypeCount { get { return @"select count(*) as TaskCount from ""Tasks"" where ""create_time""<>""scheduled_time"" and ""scheduled_time"" is not NULL and ""status_id""=0 and ""isPersistent""=1 and ""create_time"" >=@dateParam"; } }
        public override string CreatedTaskTypeCount { get { return "select count(*) as TaskCount from \"Tasks\" where \"isPersistent\"=1 and \"create_time\">=@dateParam"; } }
        /// <summary>
        /// Only tasks whose scheduled time equals their creation time count here.
        /// </summary>
        public override string ImmediateCreatedTaskTypeCount { get { return "select count(*) as TaskCount from \"Tasks\" where \"isPersistent\"=1 and \"create_time\"=\"scheduled_time\" and \"create_time\" >=@dateParam"; } }
        /// <summary>
        /// The inner join means tasks with no device mapping are absent rather than reported with a
        /// count of 0.
        /// </summary>
        public override string TaskGeneralInfo { get { return "select count(*) as DeviceCount, \"TaskDeviceMapping\".\"task_id\",\"Tasks\".\"start_time\",\"Tasks\".\"finish_time\" from \"TaskDeviceMapping\",\"Tasks\" where \"TaskDeviceMapping\".\"task_id\"=\"Tasks\".\"task_id\" and \"Tasks\".\"isPersistent\"=1 and \"create_time\" >=@dateParam group by \"TaskDeviceMapping\".\"task_id\",\"Tasks\".\"start_time\",\"Tasks\".\"finish_time\"";  } }
        /// <summary>
        /// COUNT over the CASE counts only rows in status 3. It gives 0 for an operation type with
        /// none, instead of dropping the group.
        /// </summary>
        public override string OperationCollectorInfo { get { return @"select ""Operations"".""operation_type"",""Tasks"".""task_id"",COUNT(CASE WHEN ""Operations"".""operation_status_id"" = 3  THEN 1 ELSE NULL END) AS FailedCount  from ""Operations"",""Tasks"" where ""Operations"".""task_id""=""Tasks"".""task_id"" and ""Tasks"".""create_time"" >=@dateParam group by ""Operations"".""operation_type"",""Tasks"".""task_id"""; } }
        /// <summary>
        /// Picks non-persistent tasks in status 2 or 3 with temp operations of types 20 to 23.
        /// Grouping collapses repeated temp operations of the same type into one row per task and
        /// type.
        /// </summary>
        public override string SelectPoolingTasks { get { return "select \"Tasks\".\"task_id\",\"TempOperations\".\"operation_type\",\"Tasks\".\"start_time\", \"Tasks\".\"finish_time\" from \"Tasks\", \"TempOperations\" where \"Tasks\".\"task_id\"=\"TempOperations\".\"task_id\" and \"Tasks\".\"isPersistent\"=0 and \"Tasks\".\"status_id\" in (2,3) and \"TempOperations\".\"operation_type\" in(20,21,22,23) group by \"TempOperations\".\"operation_type\",\"Tasks\".\"task_id\",\"Tasks\".\"start_time\", \"Tasks\".\"finish_time\""; } }
        /// <summary>
        /// Despite the name, this returns rows, one per matching operation with its task and
        /// finish_time, and the caller does the counting. It differs from the next two statements
        /// only in the operation_type value (8 here).
        /// </summary>
        public override string SelectInstalledApplicationCount { get { return "select \"Operations\".\"operation_type\", \"Tasks\".\"task_id\",\"Tasks\".\"finish_time\" from \"Operations\",\"Tasks\" where \"Operations\".\"operation_status_id\"=3 and \"Operations\".\"operation_type\"=8 and \"Operations\".\"target_type\"=0 and \"Operations\".\"task_id\"=\"Tasks\".\"task_id\" and \"Tasks\".\"create_time\" >=@dateParam"; } }
        /// <summary>
        /// Same shape as SelectInstalledApplicationCount, with operation_type 9.
        /// </summary>
        public override string SelectActivatedApplicationCount { get { return "select \"Operations\".\"operation_type\", \"Tasks\".\"task_id\",\"Tasks\".\"finish_time\" from \"Operations\",\"Tasks\" where \"Operations\".\"operation_status_id\"=3 and \"Operations\".\"operation_type\"=9 and \"Operations\".\"target_type\"=0 and \"Operations\".\"task_id\"=\"Tasks\".\"task_id\" and \"Tasks\".\"create_time\" >=@dateParam"; } }
        /// <summary>
        /// Same shape as SelectInstalledApplicationCount, with operation_type 10.
        /// </summary>
        public override string SelectDeactivatedApplicationCount { get { return "select \"Operations\".\"operation_type\", \"Tasks\".\"task_id\",\"Tasks\".\"finish_time\" from \"Operations\",\"Tasks\" where \"Operations\".\"operation_status_id\"=3 and \"Operations\".\"operation_type\"=10 and \"Operations\".\"target_type\"=0 and \"Operations\".\"task_id\"=\"Tasks\".\"task_id\" and \"Tasks\".\"create_time\" >=@dateParam"; } }
        /// <summary>
        /// Covers operation types 8 and 9 together, in status 3, for device targets only.
        /// </summary>
        public override string SelectActivatedAndInstalled { get { return "select \"Operations\".\"operation_type\", \"Tasks\".\"task_id\",\"Tasks\".\"finish_time\" from \"Operations\",\"Tasks\" where \"Operations\".\"operation_status_id\"=3 and \"Operations\".\"operation_type\" in (8,9) and \"Operations\".\"target_type\"=0 and \"Operations\".\"task_id\"=\"Tasks\".\"task_id\" and \"Tasks\".\"create_time\" >=@dateParam"; } }
        public override string DeleteImpersistentTasks { get { return "DELETE FROM \"Tasks\" WHERE \"isPersistent\" = 0 AND \"scheduled_time\" is not NULL AND \"create_time\" < DATEADD(day, -5, @finishTime) AND (\"job_id\" IS NULL OR \"job_id\" NOT IN (SELECT \"JOB_NAME\" FROM \"QRTZ_TRIGGERS\"))"; } }
        /// <summary>
        /// Returns one task/device pair per mapping row, so the caller can group devices by task
        /// from a single call.
        /// </summary>
        public override string SelectTaskDeviceMapping { get { return "SELECT \"task_id\", \"device_id\" FROM \"TaskDeviceMapping\" WHERE \"task_id\" in (@taskIds)"; } }
        /// <summary>
        /// Returns the tasks left in status 4 by the cancelling update.
        /// </summary>
        public override string GetCancellingTasks { get { return " SELECT \"task_id\" FROM \"Tasks\" WHERE  \"status_id\" = 4"; } }
        public override string GetActiveConflictingTasksByDeviceIds { get { return @"select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE tdm.""device_id"" in (@deviceIds) AND tasks.""status_id"" IN (1, 4) AND tasks.""isPersistent"" = 1 AND tasks.""task_id"" <> @taskId UNION select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" AND tdm.""device_id"" in (@deviceIds) INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE tasks.""status_id"" IN (0) AND  tasks.""isPersistent"" = 1 AND TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @endTime AND tasks.""task_id"" <> @taskId";} }

        public override string GetScheduledConflictingTasksByDeviceIds { get { return @"select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE  TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @realTime and tdm.""device_id"" in (@deviceIds) AND tasks.""status_id"" IN (1, 4) AND tasks.""task_id"" <> @taskId UNION select tasks.""task_id"",tasks.""taskJsonDefinition"", tasks.""task_name"", tasks.""create_time"", tasks.""created_by"", TML.""schedule_time"" AS ""scheduled_time"", device.""model_name"" AS target from ""Tasks"" as tasks INNER JOIN ""TaskDeviceMapping"" as tdm ON tdm.""task_id"" = tasks.""task_id"" INNER JOIN ""TasksTimeline"" AS TML ON TML.""task_id""=tasks.""task_id"" INNER JOIN ""DeviceBaseInfo"" as device ON device.""device_id"" = tdm.""device_id"" WHERE TML.""schedule_time"" > @currentTime AND TML.""schedule_time"" < @endTime  AND tasks.""status_id"" IN (0) AND  tasks.""isPersistent"" = 1 AND  tdm.""device_id"" in (@deviceIds) AND tasks.""task_id"" <> @taskId"; } }

        /// <summary>
        /// Conflicts by view consider pending and running statuses (0, 1, 4), as the device
        /// variant does; the timeline window, the view and persistence restrict the result too.
        /// </summary>
        public override string GetScheduledConflictingByView { get { return "SELECT T.\"task_id\",T.\"taskJsonDefinition\",T.\"task_name\",T.\"create_time\",T.\"created_by\",TML.\"schedule_time\" AS \"scheduled_time\",DLV.\"name\" AS \"target\"" + "FROM \"Tasks\" AS T" + " INNER JOIN \"TaskViewMapping\" AS TVM ON TVM.\"task_id\" = T.\"task_id\"" + " INNER JOIN \"TasksTimeline\" AS TML ON TML.\"task_id\"=T.\"task_id\"" + " INNER JOIN \"ViewTree\" AS DLV ON DLV.\"view_id\" = TVM.\"view_id\"" + " WHERE TML.\"schedule_time\" > @currentTime"+ " AND TML.\"schedule_time\" < @endTime"+" AND TVM.\"view_id\" = @viewId "+ " AND T.\"status_id\" IN (0, 1, 4)"+ "  AND T.\"isPersistent\" = 1 AND T.\"task_id\" <> @taskId"; } }
        /// <summary>
        /// Trigger conflicts require the same trigger type and the same trigger_settings value.
        /// Devices come from TriggerTaskDeviceMapping, not TaskDeviceMapping, so only devices
        /// registered for triggering are compared.
        /// </summary>
        public override string GetTriggeredConflictingTasksByDeviceIds { get { return "SELECT T.\"task_id\", T.\"taskJsonDefinition\",T.\"task_name\", T.\"create_time\", T.\"created_by\", TD.\"trigger_type\", D.\"model_name\" AS \"target\" FROM \"Tasks\" AS T INNER JOIN \"TriggerData\" AS TD ON T.\"task_id\" = TD.\"task_id\" INNER JOIN \"TriggerTaskDeviceMapping\" AS TTDM ON TTDM.\"task_id\" = T.\"task_id\" INNER JOIN \"DeviceBaseInfo\" AS D ON D.\"device_id\" = TTDM.\"device_id\" WHERE TD.\"trigger_type\" = @triggerType AND TD.\"trigger_settings\" = @triggerSetting AND TTDM.\"device_id\" IN (@deviceIds) AND T.\"isPersistent\" = 1" + "AND T.\"task_id\" <> @taskId"; } }
        /// <summary>
        /// View form of the trigger-conflict check. One row is returned per matching TriggerData
        /// row.
        /// </summary>
        public override string GetTriggeredConflictingTasksByView { get { return "SELECT T.\"task_id\", T.\"taskJsonDefinition\",T.\"task_name\", T.\"create_time\", T.\"created_by\", TD.\"trigger_type\", DLV.\"name\" AS \"target\" FROM \"Tasks\" AS T INNER JOIN \"TriggerData\" AS TD ON T.\"task_id\" = TD.\"task_id\" INNER JOIN \"TaskViewMapping\" AS TVM ON TVM.\"task_id\" = T.\"task_id\" INNER JOIN \"ViewTree\" AS DLV ON DLV.\"view_id\" = TVM.\"view_id\" WHERE TD.\"trigger_type\" = @triggerType AND TD.\"trigger_settings\" = @triggerSetting AND TVM.\"view_id\" = @viewId AND T.\"isPersistent\" = 1" + "AND T.\"task_id\" <> @taskId"; } }
        /// <summary>
        /// The view mapping is joined through t.task_id, so task_view_mapping_id is present whenever
        /// a view mapping exists, with or without a TriggerData row. Several trigger rows yield
        /// several result rows.
        /// </summary>
        public override string GetTaskType { get { return @"SELECT t.""status_id"", t.""schedule_type"", TD.""task_id"",TD.""trigger_data_id"",TVM.""task_view_mapping_id"" FROM ""Tasks"" AS t LEFT JOIN ""TriggerData"" AS TD ON TD.""task_id"" = t.""task_id"" LEFT JOIN ""TaskViewMapping"" AS TVM ON t.""task_id"" = TVM.""task_id"" WHERE t.""task_id"" = @taskId";
        } }
        /// <summary>
        /// Text taken from SQLConstants.RefreshTempTasksForDevice.
        /// </summary>
        public override string ConflictTasksForCompleteTaskList { get { return SQLConstants.RefreshTempTasksForDevice; } }
        /// <summary>
        /// Text taken from SQLConstants.GetTasksBetweenTaskStartAndEndTime.
        /// </summary>
        public override string ConflictTasksForActiveTaskList { get { return SQLConstants.GetTasksBetweenTaskStartAndEndTime; } }
        /// <summary>
        /// Device-based timeline conflict text, held in SQLConstants.
        /// </summary>
        public override string ConflictScheduleTasksForScheduleTaskListDevice { get { return SQLConstants.GetTasksFromTimelineAndTaskTimeForDevices; } }
        /// <summary>
        /// View-based counterpart of the line above, also in SQLConstants.
        /// </summary>
        public override string ConflictScheduleTasksForScheduleTaskListView { get { return SQLConstants.GetTasksFromTimelineAndTaskTimeForView; } }
        /// <summary>
        /// Device-based trigger conflict text, held in SQLConstants.
        /// </summary>
        public override string ConflictTriggerTasksForScheduleTaskListDevice { get { return SQLConstants.GetConflictingEnabledMultiDeviceTriggersByDevice; } }
        /// <summary>
        /// View-based trigger conflict text, held in SQLConstants.
        /// </summary>
        public override string ConflictTriggerTasksForScheduleTaskListView { get { return SQLConstants.GetConflictingEnabledMultiDeviceTriggersByView; } }
        /// <summary>
        /// Reads the task's devices from TaskDeviceMapping, the list that CreateTaskDeviceMapping
        /// fills.
        /// </summary>
        public override string _selectDeviceByTaskId { get { return "SELECT \"device_id\" from \"TaskDeviceMapping\" where \"task_id\"=@taskId"; } }
        /// <summary>
        /// Reads the trigger-side device list written by CreateTriggerTaskDeviceMapping, which can
        /// differ from the task's TaskDeviceMapping devices.
        /// </summary>
        public override string _selectDeviceByTriggerTaskId { get { return "SELECT \"device_id\" from \"TriggerTaskDeviceMapping\" where \"task_id\"=@taskId"; } }
        /// <summary>
        /// Text taken from SQLConstants.GetTaskJsonDefinitionById.
        /// </summary>
        public override string SelectJsonDefinition { get { return SQLConstants.GetTaskJsonDefinitionById;  } }
        /// <summary>
        /// Text taken from SQLConstants.DeleteCancelledTasksPriorToFiveDays.
        /// </summary>
        public override string CleanDeadActiveTasks { get { return SQLConstants.DeleteCancelledTasksPriorToFiveDays;  } }
        /// <summary>
        /// One row per planned occurrence. The conflict and next-run queries read these rows, not
        /// Tasks.scheduled_time.
        /// </summary>
        public override string CreateTaskTimeline { get { return "INSERT INTO \"TasksTimeline\"(\"task_id\",\"schedule_time\")"+"VALUES( @taskId, @scheduleTime)";  } }
        /// <summary>
        /// Reads schedule_time from TasksTimeline. FIRST 1 with DESC gives the latest matching
        /// value.
        /// </summary>
        public override string GetLastTimelineDate { get { return "SELECT FIRST 1 \"schedule_time\" from \"TasksTimeline\" where \"task_id\"=@taskId order by \"schedule_time\" DESC";  } }
        public override string GetLastTimelineDateForWeek { get { return "SELECT FIRST 1 \"schedule_time\" from \"TasksTimeline\" where \"task_id\"=@taskId and EXTRACT (WEEKDAY FROM \"schedule_time\")=@dayOfWeek order by \"schedule_time\" DESC";  } }


        public override string GetRecurringConflictingTasksByDeviceIds { get { return @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", D.""model_name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON D.""device_id"" = TDM.""device_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = @time AND @type = 0 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) ||':'|| right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN (@datetimes)	AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TDM.""device_id"" IN (@deviceIds) AND T.""isPersistent"" = 1"+" AND T.\"task_id\" <> @taskId"; } }
        
        public override string GetRecurringConflictingTasksByViewId { get { return @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", DLV.""name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskViewMapping"" AS TVM ON T.""task_id"" = TVM.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = @time AND @type = 0 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) ||':'|| right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN (@datetimes)	AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TVM.""view_id"" = @viewId AND T.""isPersistent"" = 1"+" AND T.\"task_id\" <> @taskId"; } }
        public override string ConflictRecurringTasksForScheduleTaskListView { get { return @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", DLV.""name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskViewMapping"" AS TVM ON T.""task_id"" = TVM.""task_id"" INNER JOIN ""ViewTree"" AS DLV ON DLV.""view_id"" = TVM.""view_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = ( SELECT FIRST 1 cast(EXTRACT(hour from (cast(TT1.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT1.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT1.""schedule_time"" as time))),2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId) AND (SELECT ""schedule_type"" FROM ""Tasks"" where ""task_id"" = @taskId) = 1 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN ( SELECT cast(TT1.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT1.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT1.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT1.""schedule_time"" as time))), 2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId ) AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TVM.""view_id"" = (SELECT ""view_id"" FROM ""TaskViewMapping"" WHERE ""task_id"" = @taskId) AND T.""isPersistent"" = 1"+" AND T.\"task_id\" <> @taskId"; } }
        public override string ConflictRecurringTasksForScheduleTaskListDevice { get { return @"SELECT T.""task_id"", T.""taskJsonDefinition"",T.""task_name"", T.""create_time"", T.""created_by"", TEMP.""scheduled_time"", D.""model_name"" AS ""target"" FROM ""Tasks"" AS T INNER JOIN ""TaskDeviceMapping"" AS TDM ON T.""task_id"" = TDM.""task_id"" INNER JOIN ""DeviceBaseInfo"" AS D ON D.""device_id"" = TDM.""device_id"" INNER JOIN ( SELECT TT.""task_id"", min(TT.""schedule_time"") AS ""scheduled_time"" FROM ""TasksTimeline"" AS TT INNER JOIN ""Tasks"" AS T1 ON TT.""task_id"" = T1.""task_id"" WHERE  (cast(EXTRACT(hour from (cast(TT.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT.""schedule_time"" as time))),2) as varchar(100)) = ( SELECT FIRST 1 cast(EXTRACT(hour from (cast(TT1.""schedule_time"" as time)))||':'||right('0'||EXTRACT(minute from (cast(TT1.""schedule_time"" as time))),2)||':'||right('0'||EXTRACT(second from (cast(TT1.""schedule_time"" as time))),2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId) AND (SELECT ""schedule_type"" FROM ""Tasks"" where ""task_id"" = @taskId) = 1 AND TT.""schedule_time"" >= @utcDate) OR (cast(TT.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT.""schedule_time"" as time))), 2) as varchar(100)) IN ( SELECT cast(TT1.""schedule_time"" as date) || ' ' || cast(EXTRACT(hour from(cast(TT1.""schedule_time"" as time))) || ':' || right('0' || EXTRACT(minute from(cast(TT1.""schedule_time"" as time))), 2) || ':' || right('0' || EXTRACT(second from(cast(TT1.""schedule_time"" as time))), 2) as varchar(100)) FROM ""TasksTimeline"" AS TT1 WHERE TT1.""task_id"" = @taskId ) AND TT.""schedule_time"" >= @utcDate) GROUP BY TT.""task_id"" ) AS TEMP ON TEMP.""task_id"" = T.""task_id"" AND TDM.""device_id"" IN ( SELECT TDM1.""device_id"" FROM ""TaskDeviceMapping"" AS TDM1 WHERE TDM1.""task_id"" = @taskId) AND T.""isPersistent"" = 1"+"AND T.\"task_id\" <> @taskId"; } }

        public override string UpdateScheduledTimeFromTimeline { get { return @"
            UPDATE ""Tasks"" 
            SET ""scheduled_time"" = 
                (SELECT FIRST 1 ""schedule_time"" 
                    FROM ""TasksTimeline""
                    WHERE ""task_id"" = @taskId AND ""schedule_time"" > @dateTime
                    ORDER BY ""schedule_time"")
            WHERE ""task_id"" = @taskId";
        } }
        /// <summary>
        /// Text taken from SQLConstants.SelectIDsFromTaskWherePersistantAndCanceled.
        /// </summary>
        public override string GetAllActiveTaskIds { get { return SQLConstants.SelectIDsFromTaskWherePersistantAndCanceled; }  }
        
        /// <summary>
        /// Despite the property name, this returns SQLConstants.GetTargetDevicesAndTaskIdFromTime,
        /// so its behaviour is defined by that text.
        /// </summary>
        public override string UpdateOperationStatusByTaskId { get { return SQLConstants.GetTargetDevicesAndTaskIdFromTime; } }
        /// <summary>
        /// Text taken from SQLConstants.GetOperationCount.
        /// </summary>
        public override string SelectOperationTargetsCount { get { return SQLConstants.GetOperationCount; } }
        /// <summary>
        /// Text taken from SQLConstants.GetDuplicateEmbeddedTasks.
        /// </summary>
        public override string SelectNotCompletedTasksByTaskType { get { return SQLConstants.GetDuplicateEmbeddedTasks; } }
    }
}
