/*
 * Supplies SQL Server statement text for task data: tasks, their device, view and trigger
 * mappings, operations and temporary operations, schedule timelines, conflict checks and
 * statistics. Most properties return a fixed string with @-named parameters that the caller binds
 * and runs, and several return shared text from DBQueries instead of inline SQL. Inserts such as
 * CreateTask and CreateOperation hand back the new key through OUTPUT INSERTED, and later
 * statements take that key as @taskId or @id. Status columns are read and written as bare numbers,
 * so the numbers in one statement must agree with those used in the others.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;
using System;
using OBROVIK.DataAccess.Data.Task.DBQuery;

namespace OBROVIK.DataAccess.Data.Task.Query
{

    /// <summary>
    /// Overrides the task query members of its QueryProvider base with SQL Server syntax. Most
    /// statements use bracketed names, while the device joins use double-quoted identifiers, which
    /// need QUOTED_IDENTIFIER ON in the session.
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Delegates to DBQueries.TaskListQueries on every read; this class adds no entries of its
        /// own.
        /// </summary>
        public override Dictionary<string, string> taskTypes => DBQueries.TaskListQueries;
        /// <summary>
        /// This property has no SQL statement behind it and throws on every read.
        /// </summary>
        public override Dictionary<string, string> taskCountTypes => throw new InvalidOperationException();

        /// <summary>
        /// Matches on all three of task, operation type and target, and returns every matching
        /// operation_id, so a caller expecting a single id must handle both zero rows and several
        /// rows.
        /// </summary>
        public override string TryGetPersistentOperation =>
            @"SELECT [operation_id]
              FROM [Operations]
              WHERE task_id = @taskId
              AND operation_type = @operationType
              AND target = @target
            ";
        public override string SelectViewName =>
                    @"SELECT name AS view_name 
        FROM ViewTree 
        WHERE view_id=@viewId";

        /// <summary>
        /// The second join condition keeps only the network interface that carries the device's
        /// primary address. When there is none, ip_address is NULL.
        /// </summary>
        public override string SelectBaseInfo =>
                    @"SELECT ""serial_number"", ""model_name"", ""DeviceNetworkInterfaces"".""ip_address""
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" = @deviceId";

        /// <summary>
        /// Same three-part lookup as TryGetPersistentOperation, but on TempOperations, so the ids
        /// it returns are the ones the Temp* update statements expect.
        /// </summary>
        public override string TryGetTempOperation =>
            @" SELECT [operation_id]
              FROM [TempOperations]
              WHERE task_id = @taskId
              AND operation_type = @operationType
              AND target = @target
            ";

        public override string EnableOrDisableTasks =>
            $@"Update [Tasks]
              Set [isEnable] = @toggle
              WHERE [task_id] IN (@taskIds)
            ";
        /// <summary>
        /// Returns one job_id per matching task. The value is NULL when the task never had one,
        /// since CreateTask inserts NULL, or when DeleteQuartzJobIdByTaskIds has cleared it.
        /// </summary>
        public override string GetQuartzJobIdByTaskIds => 
                $@"SELECT [job_id]
              FROM [Tasks]
              WHERE [task_id] IN (@taskIds)";
        /// <summary>
        /// Clears only the stored job_id and leaves the Tasks row in place. DeleteImpersistentTasks
        /// treats a NULL job_id as removable once its other conditions hold.
        /// </summary>
        public override string DeleteQuartzJobIdByTaskIds =>
            $@"Update [Tasks]
              Set [job_id] = NULL
              WHERE [task_id] IN (@taskIds)
            ";
        /// <summary>
        /// Stores the job id for one task after CreateTask has returned that task_id. For an id
        /// with no row it updates nothing.
        /// </summary>
        public override string UpdateQuartzJobIdByTaskId =>
                $@"Update [Tasks]
              Set [job_id] = @jobId
              WHERE [task_id] = @taskId";
        /// <summary>
        /// Returns whole Tasks rows, so any column later added to Tasks also appears in this
        /// result.
        /// </summary>
        public override string SelectTasksByTaskIds =>
                $@"SELECT *
              FROM [Tasks]
              WHERE [task_id] IN (@taskIds)";

        public override string SelectPersistentTasks =>
            $@"select * from tasks where isPersistent=1";

        /// <summary>
        /// This member and the four after it return shared statement text from DBQueries. The SQL
        /// lives there, and this class only chooses which string answers each member.
        /// </summary>
        public override string SelectTasksAll => DBQueries.AllTasksQuery;

        public override string SelectActiveTasks => DBQueries.ActiveTasksQuery;

        public override string SelectActiveDiscoveryTaskIds => DBQueries.SelectActiveType4TaskIdsQuery;

        public override string SelectScheduledTasks => DBQueries.ScheduledTasksQuery;

        public override string SelectCompletedTasks => DBQueries.CompletedTasksQuery;

        /// <summary>
        /// A task appears once even when it shares several devices, because IN does not multiply
        /// rows.
        /// </summary>
        public override string SelectDevicesTasks =>
            $@"SELECT tasks.task_id, task_name, created_by, status_id, create_time, scheduled_time, taskJsonDefinition,start_time, isPersistent FROM [Tasks] as tasks
                        WHERE tasks.task_id IN (SELECT task_id FROM [TaskDeviceMapping] WHERE device_id IN (@deviceIds))";

        public override string SelectTaskByTaskId =>
            $@"SELECT * FROM [Tasks] WHERE task_id =@taskId";

        /// <summary>
        /// Leaves out jsonResult, so listing a task's operations does not fetch result payloads.
        /// The IncludeResult variant below adds that column.
        /// </summary>
        public override string SelectOperationsByTaskIdNoResult =>
            $@"SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_status_info,operation_progress, target FROM [Operations] WHERE task_id = @taskId";

        public override string SelectOperationsByTaskIdIncludeResult =>
            $@"SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_status_info, operation_progress, target, jsonResult  FROM [Operations] WHERE task_id = @taskId";

        public override string SelectOperationsByDeviceIdAndTaskIdNoResult =>
            $@"SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_status_info, operation_progress FROM [Operations] WHERE task_id = @taskId AND target = @deviceId";

        /// <summary>
        /// Returns jsonResult, but unlike the NoResult variant beside it, no operation_status_info
        /// column.
        /// </summary>
        public override string SelectOperationsByDeviceIdAndTaskIdIncludeResult =>
            $@"SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_progress, jsonResult FROM [Operations] WHERE task_id = @taskId AND target = @deviceId";



        /// <summary>
        /// Unlike the cancelling update above, this sets status 5 whatever the current status_id
        /// is.
        /// </summary>
        public override string UpdateTasktoCancelled =>
            $@"Update [Tasks] set status_id=5 where task_id IN (@taskIds)";
        /// <summary>
        /// Moves tasks to status 4 only when they are not in status 2, 3 or 7, so a task already in
        /// one of those states keeps it. An id that matches no row, or only rows in those states,
        /// updates nothing and raises no error.
        /// </summary>
        public override string UpdateTasktoCancelling =>
        $@"Update [Tasks] set status_id=4 where task_id IN (@taskIds) and status_id NOT IN (2,3,7)";
        /// <summary>
        /// finish_time and job_id always start as NULL. UpdateQuartzJobIdByTaskId fills in job_id
        /// later. OUTPUT returns the new task_id to the caller.
        /// </summary>
        public override string CreateTask =>
            $@"INSERT INTO [Tasks]
                (          
                [task_name],        
                [task_description],         
                [create_time],     
                [scheduled_time],     
                [status_id],      
                [finish_time],     
                [taskJsonDefinition],
                [created_by],
                [isPersistent],
                [isEnable],
                [job_id],
                [task_type],
                [ui_task_type],
                [operations_count],
                [retry_interval],
                [send_notification],
                [schedule_type]
                )
                OUTPUT INSERTED.task_id
                VALUES 
                ( 
                @taskName, 
                @taskDescription,
                @createTime, 
                @scheduledTime, 
                @status, 
                NULL, 
                @taskJsonDef,
                @loginName,
                @isPersistent,
                @isEnable,
                NULL,
                @taskType,
                @uiTaskType,
                @operationsCount,
                @retryInterval,
                @sendNotification,
                @scheduleType
                );";

        /// <summary>
        /// Links a task to one view. GetTaskType reports the resulting task_view_mapping_id, and
        /// the view-based conflict queries find tasks through this mapping.
        /// </summary>
        public override string CreateTaskViewMapping =>

            $@"INSERT INTO [TaskViewMapping]
                (          
                [task_id],        
                [view_id] 
                )
                OUTPUT INSERTED.task_view_mapping_id
                VALUES 
                ( 
                @taskId, 
                @viewId
                );";

        public override string CreateTaskTriggerSettings =>
            $@"INSERT INTO [TriggerData]
                (          
                [trigger_type],        
                [device_property],         
                [trigger_setting_value],     
                [trigger_settings],     
                [number_occurences_ui],          
                [unresolved_time],
                [task_Id]    
                )
                OUTPUT INSERTED.trigger_data_id
                VALUES 
                ( 
                @triggerTypeId, 
                @devicePropertyId,
                @settingValue, 
                @triggerSettingId, 
                @occurencesUI,  
                @unresolvedTime,
                @taskId
                );";

        /// <summary>
        /// Adds one task-device pair per call, so a task on three devices needs three executions.
        /// SelectDevicesTasks, SelectTaskDeviceMapping, SelectDeviceCount and the device conflict
        /// checks read these pairs.
        /// </summary>
        public override string CreateTaskDeviceMapping =>
            $@"INSERT INTO [TaskDeviceMapping]
                (          
                [task_id],        
                [device_id]    
                )
                OUTPUT INSERTED.task_device_mapping_id
                VALUES 
                ( 
                @taskId, 
                @deviceId
                );";

        /// <summary>
        /// Writes to TriggerTaskDeviceMapping, not TaskDeviceMapping.
        /// GetTriggeredConflictingTasksByDeviceIds and _selectDeviceByTriggerTaskId read this
        /// table, while the scheduled and recurring device checks read the other one.
        /// </summary>
        public override string CreateTriggerTaskDeviceMapping =>
            $@"INSERT INTO [TriggerTaskDeviceMapping]
                (          
                [task_id],        
                [device_id]    
                )
                OUTPUT INSERTED.trigger_device_mapping_id
                VALUES 
                ( 
                @taskId, 
                @deviceId
                );";
        /// <summary>
        /// start_time is taken from the database clock in UTC and not passed in as a parameter.
        /// </summary>
        public override string CreateOperation =>
            $@"INSERT INTO [Operations]
                (          
                [operation_type],        
                [task_id],         
                [retry_attempts],     
                [operation_status_id],     
                [operation_progress],      
                [target],     
                [jsonResult],
                [target_type],
                [start_time]   
                )
                OUTPUT INSERTED.operation_id
                VALUES 
                ( 
                @operationType, 
                @taskId,
                @retryAttempts, 
                @statusId, 
                @progress, 
                @deviceId, 
                NULL,
                @targetType,
                GETUTCDATE()
                );";
        /// <summary>
        /// Writes start_time and finish_time as the same UTC instant, so the operation is recorded
        /// as already over when it is inserted.
        /// </summary>
        public override string CreateCancelledOperation =>
            $@"INSERT INTO [Operations]
                (          
                [operation_type],        
                [task_id],         
                [retry_attempts],     
                [operation_status_id],     
                [operation_progress],      
                [target],     
                [jsonResult],
                [target_type],
                [operation_status_info],
                [start_time],
                [finish_time]      
                )
                OUTPUT INSERTED.operation_id
                VALUES 
                ( 
                @operationType, 
                @taskId,
                @retryAttempts, 
                @statusId, 
                @progress, 
                @deviceId, 
                NULL,
                @targetType,
                @operationStatusInfo,
                GETUTCDATE(),
                GETUTCDATE()
                );";
        public override string CreateTempOperation =>
            $@"INSERT INTO [TempOperations]
                (          
                [operation_type],        
                [task_id],         
                [retry_attempts],
                [operation_progress],
                [operation_status_id],     
                [target],     
                [jsonResult],
                [target_type],
                [operation_status_info]   
                )
                OUTPUT INSERTED.operation_id
                VALUES 
                ( 
                @operationType, 
                @taskId,
                @retryAttempts,
                @progress,
                @statusId,
                @deviceId, 
                NULL,
                @targetType,
                @statusInfo
                );";

        /// <summary>
        /// Rewrites the name, the description, both times and the JSON definition, but not status,
        /// job_id or the scheduling flags. A new scheduled_time here leaves the TasksTimeline rows
        /// unchanged.
        /// </summary>
        public override string UpdateTask => $@"UPDATE [Tasks]
           SET  [task_name] =   @taskName,     
                [task_description] = @taskDescription,        
                [create_time] =  @createTime,
                [scheduled_time] = @scheduledTime,    
                [taskJsonDefinition] = @taskJsonDef 
           WHERE
                task_id = @taskId;";

        /// <summary>
        /// Rows that reference this task in other tables are not removed here.
        /// </summary>
        public override string DeleteTasks => $@"DELETE FROM [Tasks] WHERE task_id IN (@taskIds)";

        /// <summary>
        /// Returns task_id and status_id for each listed task. An id with no row is simply absent,
        /// so comparing the row count with the number of ids sent shows which ids are unknown.
        /// </summary>
        public override string TaskStatus => $@"SELECT task_id, status_id FROM [Tasks] WHERE task_id IN (@taskIds)";

        /// <summary>
        /// Changes only operation_progress, and status and finish_time keep their values.
        /// </summary>
        public override string UpdateOperationProgress => $@"UPDATE [Operations]
           SET  [operation_progress] =   @progress
           WHERE
                operation_id = @id;";

        /// <summary>
        /// Same progress-only update, keyed by a TempOperations operation_id.
        /// </summary>
        public override string UpdateTempOperationProgress => $@"UPDATE [TempOperations]
           SET  [operation_progress] =   @progress
           WHERE
                operation_id = @id;";

        /// <summary>
        /// Sets finish_time to GETUTCDATE(), so this marks the operation as finished.
        /// </summary>
        public override string UpdateOperationStatus =>
            $@"UPDATE [Operations]
           SET  [operation_status_id] =   @statusId,
                [operation_progress]=@progress,
                [jsonResult]=@result,
                [operation_status_info]=@operationStatusInfo,
                [finish_time] = GETUTCDATE()
           WHERE
                operation_id = @id;";

        /// <summary>
        /// This leaves jsonResult and finish_time unchanged.
        /// </summary>
        public override string UpdateOperationStatusWOResult => $@"UPDATE [Operations]
               SET  [operation_status_id] = @statusId,
                    [operation_progress]= @progress,
                    [InRetryMode]=0,
                    [operation_status_info]= @operationStatusInfo
               WHERE
                    operation_id = @id;
            ";
        public override string UpdateTempOperationStatus => $@"Update [TempOperations]
          SET    [operation_status_id] = @statusId,
                 [operation_progress]= @progress,
                 [operation_status_info]= @operationStatusInfo
          WHERE
                 [operation_id] = @id;
        ";
        public override string UpdateTempOperationResult => $@"UPDATE [TempOperations]
           SET  
                [operation_status_id] =   @statusId,
                [jsonResult]= @result,
                [operation_progress]= @progress,
                [operation_status_info] = @statusInfo
           WHERE
                operation_id = @id;";

        /// <summary>
        /// Marks the operation as status 3 with InRetryMode set to 1 and records finish_time.
        /// UpdateOperationStatusWOResult clears InRetryMode back to 0.
        /// </summary>
        public override string UpdateOperationRetryAttempts => $@"UPDATE [Operations]
           SET  [retry_attempts] =   @retryAttempts,
                [operation_progress]=@progress,
                [operation_status_id]=3,
                [operation_status_info]=@operationStatusInfo,
                [InRetryMode]=1,
                [finish_time]=GETUTCDATE()
           WHERE
                operation_id = @id;";

        /// <summary>
        /// Sets status 3, as the Operations retry update does, but touches none of progress, status
        /// text, finish_time or a retry-mode flag.
        /// </summary>
        public override string UpdateTempOperationRetryAttempts => $@"UPDATE [TempOperations]
           SET  [retry_attempts] =   @retryAttempts,
                [operation_status_id] =3
           WHERE
                operation_id = @id;";

        public override string UpdateTaskStatus => $@"UPDATE [Tasks]
           SET  [status_id] =   @statusId,
                [finish_time]=@finishTime
           WHERE
                task_id = @id;";

        public override string UpdateTaskStatusOtherStatus =>
            $@"UPDATE [Tasks]
           SET  [status_id] =   @statusId,
                [start_time]=@startTime
           WHERE
                task_id = @id;";

        /// <summary>
        /// COUNT(*) always returns exactly one row. For a task with no status-3 operations
        /// FailedCount is 0, so the caller need not handle an empty result.
        /// </summary>
        public override string CheckAnyFailedOperation =>
            @"Select count(*) as FailedCount from Operations where operation_status_id =3 
and task_id=@taskId;";

        /// <summary>
        /// Same single-row count for status 7, read back as SkippedCount.
        /// </summary>
        public override string CheckAnySkippedSucceedOperation =>
            @"Select count(*) as SkippedCount from Operations where operation_status_id =7 
and task_id=@taskId;";

        /// <summary>
        /// Counts status-1 operations of the task, and a result of 0 means none of them is in that
        /// state.
        /// </summary>
        public override string CheckAnyProcessingOperation =>
            @"Select count(*) as ProcessingCount from Operations where operation_status_id =1 
and task_id=@taskId;";

        /// <summary>
        /// Same count as CheckAnyProcessingOperation but on TempOperations, so a task with rows in
        /// both tables needs both checks to see every one.
        /// </summary>
        public override string CheckAnyProcessingOperationTempTask =>
            @"Select count(*) as ProcessingCount from TempOperations where operation_status_id =1 
and task_id=@taskId;";

        /// <summary>
        /// Counts status-3 temp operations, the same status that UpdateTempOperationRetryAttempts
        /// writes.
        /// </summary>
        public override string CheckAnyFailedTempOperation =>
            @"Select count(*) as FailedCount from TempOperations where operation_status_id =3 
and task_id=@taskId;";

        /// <summary>
        /// Returns task id, target and retry count for one operation, and no row for an unknown
        /// operation id.
        /// </summary>
        public override string TaskIdDeviceIdByOperationId =>
            $@"Select task_id,target,retry_attempts from Operations where operation_id=@operationId;";

        /// <summary>
        /// Same three columns from TempOperations, and the id must be one issued by
        /// CreateTempOperation.
        /// </summary>
        public override string TempOperationInfo =>
            $@"Select task_id,target,retry_attempts from TempOperations where operation_id=@operationId;";

        /// <summary>
        /// Returns only id and progress for each operation of one task, and no status or result
        /// columns.
        /// </summary>
        public override string SelectOperationProgressByTaskId =>
            $@"SELECT operation_id, operation_progress FROM [Operations] WHERE task_id = @taskId";

        /// <summary>
        /// TempOperations counterpart returning the same two columns.
        /// </summary>
        public override string SelectTempOperationProgressByTaskId =>
            $@"SELECT operation_id, operation_progress FROM [TempOperations] WHERE task_id = @taskId";

        /// <summary>
        /// Includes start_time and finish_time. CreateOperation and the status updates set these
        /// from GETUTCDATE(), so the values are in UTC.
        /// </summary>
        public override string SelectOperationProgressbyTaskIds =>
            $@"SELECT operation_id, operation_status_id, operation_type, operation_progress, retry_attempts, start_time, finish_time FROM [Operations] WHERE task_id IN (@taskIds)";
        /// <summary>
        /// Returns the same columns without start_time and finish_time, because the TempOperations
        /// statements in this class never write those times.
        /// </summary>
        public override string SelectTempOperationProgressbyTaskIds =>
            $@"SELECT operation_id, operation_status_id, operation_type, operation_progress, retry_attempts FROM [TempOperations] WHERE task_id IN (@taskIds)";

        /// <summary>
        /// The comma join with Status works as an inner join, so an operation whose status id has
        /// no Status row is dropped. Ordering by target keeps each device's operations together.
        /// </summary>
        public override string SelectOperationsForDownload =>
            @"Select Operations.operation_type,[Status].[status],Operations.target,Operations.target_type 
from Operations,[Status] where [Status].status_id=Operations.operation_status_id
and Operations.task_id=@taskId order by Operations.target";

        /// <summary>
        /// The RIGHT JOIN keeps every operation even when its target matches no DeviceBaseInfo row.
        /// In that case the device columns come back NULL.
        /// </summary>
        public override string SelectModelInfoGroupByStatus =>
            @"Select 
               ""DeviceBaseInfo"".""model_name"",
               ""DeviceBaseInfo"".""serial_number"",
               ""DeviceNetworkInterfaces"".""ip_address"",
               ""DeviceNetworkInterfaces"".""host_name"",
               ""Operations"".""operation_type"",
               ""Operations"".""operation_status_info"",
               ""Operations"".""jsonResult"",
               ""Operations"".""operation_status_id""
              from ""DeviceBaseInfo""
              RIGHT JOIN  ""Operations"" ON ""DeviceBaseInfo"".""device_id"" = ""Operations"".""target""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              where ""Operations"".""target_type"" = 0 and ""Operations"".""task_id"" = @taskId";

        /// <summary>
        /// Here target is matched against either the IP address or the host name of the device. A
        /// device that matches on both, or several matching devices, can repeat a single operation
        /// in the results.
        /// </summary>
        public override string SelectGatewayDiscoveryInfoGroupByStatus => 
            @"Select 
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
        /// The filter on DeviceBaseInfo.device_id in WHERE drops the rows the RIGHT JOIN kept with
        /// no device match, so in practice this acts as an inner join.
        /// </summary>
        public override string SelectModelInfoGroupByStatusByDeviceId => 
            @"Select 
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
        /// Returns one operation_type per operation, so a type repeats when a task has several
        /// operations of that type.
        /// </summary>
        public override string SelectOperationTypeByTaskId =>
            @"select operation_type from Operations where task_id=@taskId;";

        /// <summary>
        /// TempOperations counterpart, with the same repeats.
        /// </summary>
        public override string SelectTempOperationType =>
            @"select operation_type from TempOperations where task_id=@taskId;";

        /// <summary>
        /// isnull replaces a missing jsonResult with an empty string.
        /// </summary>
        public override string SelectTempOperationByTaskId => @"SELECT target, isnull(jsonResult,'') as jsonResult FROM [dbo].[TempOperations] WHERE task_id = @TaskId;";

        /// <summary>
        /// Starts from the devices mapped to the task, so a device with no operation yet still
        /// appears. ISNULL prefers the Operations values and falls back to TempOperations.
        /// </summary>
        public override string SelectDeviceOperationProgressByTaskId => 
            @"SELECT
                ""DeviceBaseInfo"".""device_id"",
                ""model_name"",
                ""serial_number"",
                ""Device"".""ip_address"",
                ""InRetryMode"",
                ISNULL(""Operations"".""operation_type"", ""TempOperations"".""operation_type"") as ""operation_type"",
                ISNULL(""Operations"".""operation_status_id"", ""TempOperations"".""operation_status_id"") as ""operation_status_id"", 
                ISNULL(""Operations"".""operation_status_info"", ""TempOperations"".""operation_status_info"") as ""operation_status_info"",
                ISNULL(""Operations"".""operation_progress"",""TempOperations"".""operation_progress"") as ""operation_progress"" 
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              INNER JOIN ""TaskDeviceMapping"" ON ""DeviceBaseInfo"".""device_id"" = ""TaskDeviceMapping"".""device_id"" 
              LEFT JOIN ""Operations"" ON ""DeviceBaseInfo"".""device_id"" = ""Operations"".""target"" AND ""Operations"".""task_id"" = @taskId
              LEFT JOIN ""TempOperations"" ON ""DeviceBaseInfo"".""device_id"" = ""TempOperations"".""target"" AND ""TempOperations"".""task_id"" = @taskId
              WHERE ""TaskDeviceMapping"".""task_id"" = @taskId";

        /// <summary>
        /// Lists a task's temp operations with status and progress. Unlike
        /// SelectTempOperationByTaskId it leaves out target and jsonResult.
        /// </summary>
        public override string SelectTempOperationsByTaskId => 
            @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_progress"", ""operation_status_id"", ""operation_status_info"" FROM ""TempOperations"" where ""task_id"" = @taskId";

        /// <summary>
        /// Counts mapped devices per task across all tasks. A task with no TaskDeviceMapping row is
        /// missing from the result rather than shown with 0.
        /// </summary>
        public override string SelectDeviceCount =>
            @"select count(*) as DeviceCountInTask, task_id from TaskDeviceMapping group by task_id";

        /// <summary>
        /// Counts operations per task in the same way, so a task with no operations is missing
        /// rather than shown with 0.
        /// </summary>
        public override string SelectOperationCount =>
            @"select count(*) as OperationCountInTask, task_id from Operations group by task_id";

        /// <summary>
        /// Scheduled tasks are those whose scheduled_time is set and differs from create_time.
        /// Immediate tasks, counted further down, are those where the two are equal.
        /// </summary>
        public override string ScheduledTasksCount =>
            @"select count(*) as TaskCount from tasks where create_time<>scheduled_time and scheduled_time is not NULL
and status_id=0 and isPersistent=1";

        /// <summary>
        /// Triggered tasks are told apart by a NULL scheduled_time together with a NULL job_id.
        /// </summary>
        public override string TriggeredTasksCount =>
            @"select count(*) as TaskCount from tasks where scheduled_time is NULL and job_id is null
and status_id=0 and isPersistent=1";

        public override string TriggeredCreatedTaskTypeCount =>
            @"select count(*) as TaskCount from tasks where scheduled_time is NULL and job_id is null
and status_id=0 and isPersistent=1 and create_time>=@dateParam";

        public override string ScheduledCreatedTaskTypeCount =>
            @"select count(*) as TaskCount from tasks where create_time<>scheduled_time and scheduled_time is not NULL
and status_id=0 and isPersistent=1 and create_time>=@dateParam";

        public override string CreatedTaskTypeCount =>
            @"select count(*) as TaskCount from tasks where isPersistent=1 and create_time>=@dateParam";

        /// <summary>
        /// When scheduled_time is NULL the equality is unknown, so triggered tasks are never
        /// counted as immediate.
        /// </summary>
        public override string ImmediateCreatedTaskTypeCount =>
            @"select count(*) as TaskCount from tasks where isPersistent=1 
and create_time=scheduled_time and create_time>=@dateParam";

        /// <summary>
        /// The comma join with grouping by task gives one row per task, and DeviceCount is its
        /// number of mapped devices. A task on 3 devices yields one row with DeviceCount 3, and a
        /// task with no mappings is absent.
        /// </summary>
        public override string TaskGeneralInfo =>
           @"select count(*) as DeviceCount, TaskDeviceMapping.task_id,Tasks.start_time,Tasks.finish_time from TaskDeviceMapping,Tasks
where TaskDeviceMapping.task_id=Tasks.task_id and Tasks.isPersistent=1 and create_time>=@dateParam
 group by TaskDeviceMapping.task_id,Tasks.start_time,Tasks.finish_time";

        /// <summary>
        /// Counts only status-3 operations for each operation_type and task. COUNT ignores the NULL
        /// from the ELSE branch, so groups with no failures report 0.
        /// </summary>
        public override string OperationCollectorInfo =>
            @"select Operations.operation_type,Tasks.task_id,COUNT(CASE WHEN Operations.operation_status_id = 3  THEN 1 ELSE NULL END) AS FailedCount  from Operations,Tasks 
	 where Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam
	  group by Operations.operation_type,Tasks.task_id";

        /// <summary>
        /// Only non-persistent tasks in status 2 or 3 are included. GROUP BY reduces them to one
        /// row per task and operation type among 20 to 23.
        /// </summary>
        public override string SelectPoolingTasks =>
            @"select Tasks.task_id,TempOperations.operation_type,Tasks.start_time, Tasks.finish_time from Tasks, TempOperations
where Tasks.task_id=TempOperations.task_id and Tasks.isPersistent=0 and Tasks.status_id in (2,3)
and TempOperations.operation_type in(20,21,22,23) 
group by TempOperations.operation_type,Tasks.task_id,Tasks.start_time, Tasks.finish_time";

        /// <summary>
        /// These four statistics queries differ only in operation_type: 8, 9, 10, or 8 and 9
        /// together. Each keeps rows with status 3 and target_type 0.
        /// </summary>
        public override string SelectInstalledApplicationCount =>
            @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type=8 and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";

        /// <summary>
        /// Returns one row per matching operation, carrying its task's finish_time, and leaves any
        /// counting to the caller.
        /// </summary>
        public override string SelectActivatedApplicationCount =>
            @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type=9 and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";

        /// <summary>
        /// Same row shape, for operation_type 10.
        /// </summary>
        public override string SelectDeactivatedApplicationCount =>
            @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type=10 and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";

        /// <summary>
        /// Each operation of type 8 or 9 is its own row, so a task with one of each contributes two
        /// rows.
        /// </summary>
        public override string SelectActivatedAndInstalled =>
            @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type in (8,9) and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";

        /// <summary>
        /// Removes only non-persistent rows that carry a scheduled_time and were created more than
        /// five days before the current UTC time. A row whose job_id still names an entry in
        /// QRTZ_TRIGGERS is kept, so a job that can still fire never loses its task row. A NULL
        /// job_id is tested on its own because NOT IN alone would not match it.
        /// </summary>
        public override string DeleteImpersistentTasks =>
            @"DELETE FROM Tasks WHERE isPersistent = 0 AND scheduled_time is not NULL AND create_time < DATEADD(day, -5, GETUTCDATE()) AND (job_id IS NULL OR job_id NOT IN (SELECT JOB_NAME FROM QRTZ_TRIGGERS))";

        /// <summary>
        /// Returns the pairs for the listed tasks, and a task with no devices contributes no row.
        /// </summary>
        public override string SelectTaskDeviceMapping =>
            $@"SELECT task_id, device_id FROM TaskDeviceMapping WHERE task_id in (@taskIds)";

        /// <summary>
        /// Status 4 is the value UpdateTasktoCancelling writes. A task stays in this list until
        /// another statement changes its status, for example to 5 through UpdateTasktoCancelled.
        /// </summary>
        public override string GetCancellingTasks =>
            @" SELECT task_id FROM Tasks WHERE  status_id = 4";

        public override string GetActiveConflictingTasksByDeviceIds =>
           $@"select tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time AS scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id  INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE tdm.device_id in (@deviceIds) AND tasks.status_id IN (1, 4) AND tasks.isPersistent = 1 AND tasks.task_id <> @taskId UNION select tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time AS scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id AND tdm.device_id in (@deviceIds) INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE tasks.status_id IN (0) AND  tasks.isPersistent = 1 AND TML.schedule_time >= @currentTime AND TML.schedule_time <= @endTime AND tasks.task_id <> @taskId ";

        public override string GetScheduledConflictingTasksByDeviceIds =>
           $@"select tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time AS scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id  INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE TML.schedule_time >= @currentTime AND TML.schedule_time <= @realTime AND tasks.status_id IN (1, 4) AND tdm.device_id in (@deviceIds) AND tasks.task_id <> @taskId UNION select  tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time as scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id  INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE TML.schedule_time >= @currentTime AND TML.schedule_time <= @endTime AND tasks.status_id IN (0) AND  tasks.isPersistent = 1 AND tdm.device_id in (@deviceIds) AND tasks.task_id <> @taskId ";

        public override string GetScheduledConflictingByView =>
            $@"
                SELECT T.[task_id],
                   T.[taskJsonDefinition],
	               T.[task_name],
	               T.[create_time],
	               T.[created_by],
                   TML.schedule_time AS scheduled_time,
	               DLV.[name] AS [target]
	            FROM [Tasks] AS T
	            INNER JOIN [TaskViewMapping] AS TVM ON TVM.task_id = T.[task_id]
                INNER JOIN [TasksTimeline] AS TML ON TML.task_id=T.[task_id]
	            INNER JOIN [ViewTree] AS DLV ON DLV.[view_id] = TVM.[view_id]
	            WHERE TML.schedule_time >= @currentTime AND TML.schedule_time <= @endTime AND TVM.[view_id] = @viewId 
                AND T.status_id IN (0, 1, 4)
                AND T.isPersistent = 1
                AND T.[task_id] <> @taskId
            ";

        /// <summary>
        /// A task conflicts only when trigger_type and trigger_settings both match exactly and it
        /// shares at least one device through TriggerTaskDeviceMapping. TaskDeviceMapping is not
        /// consulted here.
        /// </summary>
        public override string GetTriggeredConflictingTasksByDeviceIds =>
            $@"
               SELECT T.[task_id],
                   T.[taskJsonDefinition],
	               T.[task_name],
	               T.[create_time],
	               T.[created_by],
	               TD.[trigger_type],
	               D.[model_name] AS [target]
	            FROM [Tasks] AS T
	            INNER JOIN [TriggerData] AS TD ON T.[task_id] = TD.[task_id]
	            INNER JOIN [TriggerTaskDeviceMapping] AS TTDM ON TTDM.task_id = T.[task_id]
	            INNER JOIN [DeviceBaseInfo] AS D ON D.[device_id] = TTDM.[device_id]
	            WHERE TD.[trigger_type] = @triggerType
	            AND TD.[trigger_settings] = @triggerSetting
	            AND TTDM.[device_id] IN (@deviceIds)
                AND T.isPersistent = 1
                AND T.[task_id] <> @taskId
            ";
        public override string GetTriggeredConflictingTasksByView =>
            $@"
                SELECT T.[task_id],
                   T.[taskJsonDefinition],
	               T.[task_name],
	               T.[create_time],
	               T.[created_by],
	               TD.[trigger_type],
	               DLV.[name] AS [target]
	            FROM [Tasks] AS T
	            INNER JOIN [TriggerData] AS TD ON T.[task_id] = TD.[task_id]
	            INNER JOIN [TaskViewMapping] AS TVM ON TVM.task_id = T.[task_id]
	            INNER JOIN [ViewTree] AS DLV ON DLV.[view_id] = TVM.[view_id]
	            WHERE TD.[trigger_type] = @triggerType
	            AND TD.[trigger_settings] = @triggerSetting
                AND TVM.[view_id] = @viewId
                AND T.isPersistent = 1
                AND T.[task_id] <> @taskId
            ";

        /// <summary>
        /// The view mapping is joined through T.task_id, so task_view_mapping_id is filled whenever
        /// a view mapping exists, even without a TriggerData row. A task with several
        /// trigger or view rows produces more than one row.
        /// </summary>
        public override string GetTaskType =>
            $@"
                SELECT T.status_id,
                       T.schedule_type,
	                   TD.task_id,
                       TD.trigger_data_id,
                       TVM.task_view_mapping_id
                FROM Tasks AS T
                LEFT JOIN TriggerData AS TD ON TD.task_id = t.task_id
                LEFT JOIN TaskViewMapping AS TVM ON T.task_id = TVM.task_id
                WHERE t.task_id = @taskId
            ";
        /// <summary>
        /// This member and the five after it return shared conflict queries from DBQueries. The
        /// statement text there decides which tasks conflict, and this class only routes each list
        /// kind to one of them.
        /// </summary>
        public override string ConflictTasksForCompleteTaskList => DBQueries.SelectDeviceFinishedOverlapsByTaskQuery;
        public override string ConflictTasksForActiveTaskList => DBQueries.SelectDeviceActiveTasksByTaskQuery;
        public override string ConflictScheduleTasksForScheduleTaskListDevice => DBQueries.SelectDeviceScheduleConflictsByTaskQuery;
        public override string ConflictScheduleTasksForScheduleTaskListView => DBQueries.SelectViewScheduleConflictsByTaskQuery;
        public override string ConflictTriggerTasksForScheduleTaskListDevice => DBQueries.SelectDeviceTriggerConflictsByTaskQuery;
        public override string ConflictTriggerTasksForScheduleTaskListView => DBQueries.SelectViewTriggerConflictsByTaskQuery;
        /// <summary>
        /// Reads the pairs that CreateTaskDeviceMapping writes.
        /// </summary>
        public override string _selectDeviceByTaskId =>
             $@"SELECT device_id from TaskDeviceMapping where task_id=@taskId";
        /// <summary>
        /// Reads the pairs that CreateTriggerTaskDeviceMapping writes, which is the table the
        /// triggered device conflict check joins.
        /// </summary>
        public override string _selectDeviceByTriggerTaskId =>
            $@"SELECT device_id from TriggerTaskDeviceMapping where task_id=@taskId";

        public override string SelectJsonDefinition => DBQueries.SelectTaskJsonDefinitionQuery;

        /// <summary>
        /// The delete text lives in DBQueries, which decides which active tasks count as stale.
        /// </summary>
        public override string CleanDeadActiveTasks => DBQueries.DeleteStaleActiveTasksQuery;

        /// <summary>
        /// Adds one schedule_time per call and returns no id. GetLastTimelineDate,
        /// UpdateScheduledTimeFromTimeline and the conflict and recurring queries all read these
        /// rows, so a task's planned runs must be inserted here for those queries to see them.
        /// </summary>
        public override string CreateTaskTimeline =>
        $@"INSERT INTO [TasksTimeline]
                (          
                [task_id],        
                [schedule_time]    
                )
                VALUES 
                ( 
                @taskId, 
                @scheduleTime
                );";

        /// <summary>
        /// Returns no row when the task has no timeline entries.
        /// </summary>
        public override string GetLastTimelineDate =>
            $@"SELECT TOP 1 schedule_time from TasksTimeline where task_id=@taskId order by schedule_time DESC";
        public override string GetLastTimelineDateForWeek =>
            $@"SELECT TOP 1 schedule_time from TasksTimeline where task_id=@taskId and DATEPART(dw,schedule_time)=@dayOfWeek order by schedule_time DESC";


        public override string GetRecurringConflictingTasksByDeviceIds =>
                    $@"
                SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TEMP.[scheduled_time],
	                   D.[model_name] AS [target]
                FROM Tasks AS T
                INNER JOIN TaskDeviceMapping AS TDM ON T.task_id = TDM.task_id
                INNER JOIN DeviceBaseInfo AS D ON D.device_id = TDM.device_id
                INNER JOIN 
                (
	                SELECT TT.task_id,
	                       MIN(TT.schedule_time) AS [scheduled_time]
	                FROM TasksTimeline AS TT
	                INNER JOIN Tasks AS T1
	                ON TT.task_id = T1.task_id	
	
	                -- Daily
	                WHERE  (CONVERT(VARCHAR(8), TT.schedule_time, 108) = @time AND @type = 1 AND TT.schedule_time >= GETUTCDATE()) 
	
	                -- Weekly & Monthly
	                OR (CONVERT(VARCHAR(19), TT.schedule_time, 120) IN (@datetimes)	AND TT.schedule_time >= GETUTCDATE())
	                GROUP BY TT.task_id
                ) AS TEMP
                ON TEMP.task_id = T.task_id
                AND TDM.device_id IN (@deviceIds)
                AND T.isPersistent = 1
                AND T.task_id <> @taskId
            ";

        public override string GetRecurringConflictingTasksByViewId =>
        $@"
                SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TEMP.[scheduled_time],
	                   DLV.[name] AS [target]
                FROM Tasks AS T
                INNER JOIN TaskViewMapping AS TVM ON T.task_id = TVM.task_id
                INNER JOIN ViewTree AS DLV ON DLV.view_id = TVM.view_id
                INNER JOIN 
                (
	                SELECT TT.task_id,
	                        MIN(TT.schedule_time) AS [scheduled_time]
	                FROM TasksTimeline AS TT
	                INNER JOIN Tasks AS T1
	                ON TT.task_id = T1.task_id	
	
	                -- Daily
	                WHERE  (CONVERT(VARCHAR(8), TT.schedule_time, 108) = @time AND @type = 1 AND TT.schedule_time >= GETUTCDATE()) 
	
	                -- Weekly & Monthly
	                OR (CONVERT(VARCHAR(19), TT.schedule_time, 120) IN (@datetimes)	AND TT.schedule_time >= GETUTCDATE())
	                GROUP BY TT.task_id
                ) AS TEMP
                ON TEMP.task_id = T.task_id
                AND TVM.view_id = @viewId
                AND T.isPersistent = 1
                AND T.task_id <> @taskId
            ";

        public override string ConflictRecurringTasksForScheduleTaskListDevice =>
            $@"
				SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TEMP.[scheduled_time],
	                   D.[model_name] AS [target]
                FROM Tasks AS T
                INNER JOIN TaskDeviceMapping AS TDM ON T.task_id = TDM.task_id
                INNER JOIN DeviceBaseInfo AS D ON D.device_id = TDM.device_id
                INNER JOIN 
                (
	                SELECT TT.task_id,
	                        MIN(TT.schedule_time) AS [scheduled_time]
	                FROM TasksTimeline AS TT
	                INNER JOIN Tasks AS T1
	                ON TT.task_id = T1.task_id	
	
	                -- Daily
	                WHERE  (CONVERT(VARCHAR(8), TT.schedule_time, 108) = 
								(
									SELECT TOP 1 CONVERT(VARCHAR(8), TT1.schedule_time, 108) 
									FROM TasksTimeline AS TT1
									WHERE TT1.task_id = @taskId
								) 
							AND (SELECT schedule_type FROM Tasks where task_id = @taskId) = 1 AND TT.schedule_time >= GETUTCDATE()) 
	
	                -- Weekly & Monthly
	                OR (CONVERT(VARCHAR(19), TT.schedule_time, 120) IN 
							(
								SELECT CONVERT(VARCHAR(19), TT1.schedule_time, 120)
								FROM TasksTimeline AS TT1
								WHERE TT1.task_id = @taskId
							)
						AND TT.schedule_time >= GETUTCDATE())
	                GROUP BY TT.task_id
                ) AS TEMP
                ON TEMP.task_id = T.task_id
                AND TDM.device_id IN 
					(
						SELECT TDM1.device_id
						FROM TaskDeviceMapping AS TDM1
						WHERE TDM1.task_id = @taskId
					)
                AND T.isPersistent = 1
                AND T.task_id <> @taskId
            ";

        /// <summary>
        /// Uses the same derivation from the stored task, with the view taken from its
        /// TaskViewMapping row. The scalar subquery raises an error when the task has more than one
        /// view mapping, and it yields NULL, matching nothing, when the task has none.
        /// </summary>
        public override string ConflictRecurringTasksForScheduleTaskListView =>
        $@"
                SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TEMP.[scheduled_time],
	                   DLV.[name] AS [target]
                FROM Tasks AS T
                INNER JOIN TaskViewMapping AS TVM ON T.task_id = TVM.task_id
                INNER JOIN ViewTree AS DLV ON DLV.view_id = TVM.view_id
                INNER JOIN 
                (
	                SELECT TT.task_id,
	                       MIN(TT.schedule_time) AS [scheduled_time]
	                FROM TasksTimeline AS TT
	                INNER JOIN Tasks AS T1
	                ON TT.task_id = T1.task_id	
	
	                 -- Daily
	                WHERE  (CONVERT(VARCHAR(8), TT.schedule_time, 108) = 
								(
									SELECT TOP 1 CONVERT(VARCHAR(8), TT1.schedule_time, 108) 
									FROM TasksTimeline AS TT1
									WHERE TT1.task_id = @taskId
								) 
							AND (SELECT schedule_type FROM Tasks where task_id = @taskId) = 1 AND TT.schedule_time >= GETUTCDATE()) 
	
	                -- Weekly & Monthly
	                OR (CONVERT(VARCHAR(19), TT.schedule_time, 120) IN 
							(
								SELECT CONVERT(VARCHAR(19), TT1.schedule_time, 120)
								FROM TasksTimeline AS TT1
								WHERE TT1.task_id = @taskId
							)
						AND TT.schedule_time >= GETUTCDATE())
	                GROUP BY TT.task_id
                ) AS TEMP
                ON TEMP.task_id = T.task_id
                AND TVM.view_id = (SELECT view_id FROM TaskViewMapping WHERE task_id = @taskId)
                AND T.isPersistent = 1
                AND T.task_id <> @taskId
            ";

        public override string UpdateScheduledTimeFromTimeline => $@"
            UPDATE [Tasks] 
            SET [scheduled_time] = 
                (SELECT TOP(1) [schedule_time] 
                    FROM [TasksTimeline] 
                    WHERE [task_id] = @taskId AND [schedule_time] > @dateTime
                    ORDER BY [schedule_time])
            WHERE [task_id] = @taskId";

        /// <summary>
        /// These three members also take their text from DBQueries, and that statement text, not
        /// the member name, decides what each returns or changes.
        /// </summary>
        public override string GetAllActiveTaskIds => DBQueries.SelectActiveTaskDefinitionsQuery;
        public override string UpdateOperationStatusByTaskId => DBQueries.FinishProcessingOperationsQuery;
        public override string SelectOperationTargetsCount => DBQueries.SelectOperationCountByTypeQuery;
        /// <summary>
        /// Lists tasks of one task_type whose status is not 2, 3, 5 or 7. A NULL status_id is
        /// excluded too, since NOT IN against NULL is unknown.
        /// </summary>
        public override string SelectNotCompletedTasksByTaskType =>
        $@"SELECT  task_id
            FROM Tasks
            WHERE task_type = @taskType
            AND status_id NOT IN (2, 3, 5,7);";
    }
}
