/*
 * Turns the rows of an IDataReader into task, operation, device and conflict models for the task
 * data layer. Most internal entry points hand a private per-row converter to ModelsFrom, which
 * advances the reader and collects one model per row; the converters read only the current row and
 * never call Read themselves. A few members drive the reader directly to return one value or one
 * row, falling back to -1, 0, an empty string or null when no row comes back. Columns are looked
 * up by name, so each converter needs its columns in the result set, except where ColumnExists
 * lets one converter serve queries with differing column lists. Every call consumes the reader it
 * is given, so one reader feeds one conversion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using Newtonsoft.Json;

namespace OBROVIK.DataAccess.Data.Task.Converter
{
    /// <summary>
    /// Holds no instance state; the static members share nothing but the reader passed to each
    /// call.
    /// </summary>
    internal class TaskConverter
    {
        /// <summary>
        /// Full task rows; each row needs every non-null column that OneTaskFrom reads, and the
        /// optional target columns are picked up when present.
        /// </summary>
        internal static List<TaskListResult> TasksFrom(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTaskFrom);
        }

        /// <summary>
        /// Lighter than TasksFrom: only task_id and taskJsonDefinition are read, so the query may
        /// select just those two columns.
        /// </summary>
        internal static List<TaskListResult> TaskJson(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTaskJsonFrom);
        }

        internal static List<TaskCollector> TasksGeneral(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, TaskCollectorInfo);
        }

        internal static List<OperationCollector> OperationGeneral(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OperationCollectorInfo);
        }

        /// <summary>
        /// Reads operation status as text through OperationDetailsDownloadSpecific, unlike the
        /// device download converters, which read the numeric status id.
        /// </summary>
        internal static List<OperationDetailsDownload> OpertainDetailsForDownload(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OperationDetailsDownloadSpecific);
        }

        internal static List<DeviceInfoTaskResultDownload> DeviceInfoForTaskDownload(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, DeviceInfoTaskDownloadSpecific);
        }

        /// <summary>
        /// Same model as DeviceInfoForTaskDownload, but the address comes from the target column
        /// when it parses as an IP address.
        /// </summary>
        internal static List<DeviceInfoTaskResultDownload> DeviceInfoForTaskDownloadForGW(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, GWDeviceInfoTaskDownloadSpecific);
        }

        /// <summary>
        /// All rows are converted and only the first is kept, so a query returning several rows
        /// still reads them all; no rows gives null.
        /// </summary>
        internal static TaskListResult TaskFrom(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTaskFrom).FirstOrDefault();
        }

        internal static OperationInfo OperationData(IDataReader dataReader)
        {
            // First converted row, or null when the query returns nothing.
            return ModelsFrom(dataReader, OperationInfoData).FirstOrDefault();
        }

        /// <summary>
        /// Keeps the operation_id of the last row read. With rows 7 then 9 the result is 9; with no
        /// rows it stays -1.
        /// </summary>
        internal static int TryGetOperation(IDataReader dataReader)
        {
            int operationId = -1;

            while (dataReader.Read())
            {
                operationId = dataReader.GetInt32(dataReader.GetOrdinal("operation_id"));
            }

            return operationId;
        }

        internal static int FailedCount(IDataReader dataReader)
        {
            // -1 marks "no row returned", which a real count read from the first column would not
            // produce.
            int failedCount = -1;
            while (dataReader.Read())
            {
                // Reads the first column by position, not by name, and Convert.ToInt32 accepts any
                // convertible numeric type the database returns for the value.
                failedCount = Convert.ToInt32(dataReader.GetValue(0));
            }

            return failedCount;
        }

        internal static long TaskCount(IDataReader dataReader)
        {
            // Unlike FailedCount, an empty result gives 0 rather than -1.
            long taskCount = 0;
            while (dataReader.Read())
            {
                // Convert.ToInt64 lets a count come back as int, long or decimal without a cast
                // error.
                taskCount = Convert.ToInt64(dataReader.GetValue(0));
            }

            return taskCount;
        }

        internal static string ViewName(IDataReader dataReader)
        {
            // Stays empty when the query returns no row; with several rows the last one wins.
            var viewName = string.Empty;
            while (dataReader.Read())
            {
                viewName = Convert.ToString(dataReader.GetValue(0));
            }

            return viewName;
        }

        internal static DeviceBaseInfoLight DeviceBaseInfo(IDataReader reader)
        {
            // Reads only the first row and returns null when there is none; any further rows are
            // left unread.
            if (!reader.Read()) return null;
            var row = new DeviceBaseInfoLight()
            {
                SerialNumber = reader.GetStringNullable("serial_number"),
                ModelName = reader.GetStringNullable("model_name"),
                IpAddress = reader.GetStringNullable("ip_address")
            };
            return row;
        }

        /// <summary>
        /// Pairs are keyed by target but kept as a sequence, so two operations on the same target
        /// both survive.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, OperationResult>> OperationDetailsIncludeResult(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OperationDetailDataIncludeResult);
        }
        
        internal static IEnumerable<OperationResult> OneDeviceOperationDetailsIncludeResult(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneOperationDetailFromIncludeResult);
        }

        /// <summary>
        /// NoResult variants never touch jsonResult, so their queries need not select it and
        /// ResultJson keeps its default.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, OperationResult>> OperationDetailsNoResult(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OperationDetailDataNoResult);
        }

        internal static IEnumerable<OperationResult> OneDeviceOperationDetailsNoResult(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneOperationDetailFromNoResult);
        }

        /// <summary>
        /// ToDictionary throws ArgumentException if a task_id repeats, and OneTaskStatusFrom throws
        /// on an undefined status, so one bad row fails the whole call.
        /// </summary>
        internal static Dictionary<int, Status> TaskStatusesFrom(IDataReader dataReader) => 
            ModelsFrom(dataReader, OneTaskStatusFrom).ToDictionary(pair => pair.Key, pair => pair.Value);

        /// <summary>
        /// Keyed by operation_id; a repeated id throws ArgumentException from ToDictionary.
        /// </summary>
        internal static Dictionary<int, OperationProgress> OperationProgressFrom(IDataReader dataReader) =>
            ModelsFrom(dataReader, OneOperationProgressFrom).ToDictionary(pair => pair.Key, pair => pair.Value);

        internal static IEnumerable<OperationProgressAndEstTime> TasksOperationProgessFrom(IDataReader dataReader) =>
            ModelsFrom(dataReader, OneTaskOperationProgressFrom);

        internal static List<OperationType> OperationsType(IDataReader dataReader) =>
            ModelsFrom(dataReader, OperationsTypeByTaskId).ToList();

        internal static List<TaskDeviceCount> TaskDeviceCount(IDataReader dataReader) =>
            ModelsFrom(dataReader, DeviceCountForTasks).ToList();

        internal static List<OperationsCount> OperationsCount(IDataReader dataReader) =>
            ModelsFrom(dataReader, OperationCountForTasks).ToList();

        internal static List<PollingRelatedTasks> PoolingTaskInfo(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, PollTaskCollectorInfo).ToList();
        }

        internal static List<TempOperationResult> TempOperationInfo(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTempOpFrom).ToList();
        }

        /// <summary>
        /// A null job_id becomes an empty string in the list rather than being skipped, so the
        /// count matches the row count.
        /// </summary>
        internal static List<string> QuartzJobIds(IDataReader dataReader) =>
            ModelsFrom(dataReader, OneQuartzJobIdFrom);

        internal static List<string> DeviceIdsByTaskId(IDataReader dataReader) =>
            ModelsFrom(dataReader, OneDeviceIdByTaskId);

        /// <summary>
        /// Same per-row converter as TaskIds, returned as a concrete list.
        /// </summary>
        internal static List<int> GetRecurringTaskIds(IDataReader dataReader) =>
            ModelsFrom(dataReader, OneTaskId);
  

        /// <summary>
        /// Reads the schedule_time column, which is a different name from the scheduled_time column
        /// the task converters read.
        /// </summary>
        internal static List<DateTime> GetLastTimelineDate(IDataReader dataReader) =>
            ModelsFrom(dataReader, LastDate);

        internal static OperationProgressResult DeviceOperationProgress(IDataReader dataReader)
        {
            // Converts every row through OneDeviceOperationProgressFrom; the wrapper below is
            // returned even when the list is empty, so callers get a result object, never null.
            var row = ModelsFrom(dataReader, OneDeviceOperationProgressFrom);

            return new OperationProgressResult
            {
                DeviceProgress = row
            };
        }

        /// <summary>
        /// Kept as pairs rather than a dictionary, so one task can map to many devices and a task
        /// id may repeat.
        /// </summary>
        internal static IEnumerable<KeyValuePair<int, string>> TaskDeviceMapping(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTaskDeviceMappingFrom);
        }

        internal static IEnumerable<int> TaskIds(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTaskId);
        }
        
        internal static IEnumerable<ConflictingTasks> CreateTriggeredConflictingTasksByDeviceIds(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTriggerConflictingTaskByDeviceIds);
        }
        /// <summary>
        /// Uses OneConflictTask, which tolerates missing scheduled_time and trigger_type columns
        /// and also parses the task definition JSON.
        /// </summary>
        internal static IEnumerable<ConflictingTasks> GetConflictingTasks(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneConflictTask);
        }

        /// <summary>
        /// Uses ConflictTaskByTaskId, which needs a scheduled_time column and skips trigger type
        /// and recurring settings.
        /// </summary>
        internal static IEnumerable<ConflictingTasks> GetConflictingTasksByDeviceId(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, ConflictTaskByTaskId);
        }

        /// <summary>
        /// Only the last row's values are kept. With no rows, status stays -1, which matches no
        /// Status branch, so the result is ConlictingTask.Complete with IsView false.
        /// </summary>
        internal static ConflictingTaskType GetTaskType(IDataReader dataReader)
        {
            // -1 is outside the statuses tested in GetConflictingTaskType, so an empty result
            // falls through to its default.
            int status = -1;
            bool isTrigger = false;
            bool isView = false;
            bool isRecurring = false;

            while (dataReader.Read())
            {
                // Each column must be in the result set or GetOrdinal throws; the flags only test
                // for null and ignore the stored values.
                status = dataReader.GetInt32(dataReader.GetOrdinal("status_id"));
                //Not null means, Filter and Custom Schedule Policy are trigger.
                isTrigger = !dataReader.IsDBNull(dataReader.GetOrdinal("trigger_data_id"));
                //Not null means View Based System Policy
                isView = !dataReader.IsDBNull(dataReader.GetOrdinal("task_view_mapping_id"));
                //Not null means Recurring System, Calendar or Calendar Event
                isRecurring = !dataReader.IsDBNull(dataReader.GetOrdinal("schedule_type"));
            }

            // Each read overwrites the previous values, so only the last row's status and flags
            // reach the result.
            return new ConflictingTaskType()
            {
                IsView = isView,
                Type = GetConflictingTaskType(status, isTrigger, isRecurring)
            };
        }

        internal static string GetJsonDefinition(IDataReader dataReader)
        {
            // Only the first row is read, and taskJsonDefinition must hold a non-null string or
            // GetString throws.
            dataReader.Read();
            return dataReader.GetString(dataReader.GetOrdinal("taskJsonDefinition"));
        }

        /// <summary>
        /// Order sets precedence. OnHold with both recurring and trigger set gives Recurring, since
        /// that test runs first; OnHold with only a trigger gives Trigger; OnHold with neither
        /// gives Schedule; Processing or Cancelling gives Active; every other status gives
        /// Complete.
        /// </summary>
        private static ConlictingTask GetConflictingTaskType(int status,bool isTrigger, bool isRecurreing)
        {
            if (status == (int)Status.OnHold && isRecurreing )
            {
                return ConlictingTask.Recurring;
            }
            if(status == (int)Status.OnHold && isTrigger)
            {
                return ConlictingTask.Trigger;
            }
            else if(status == (int)Status.OnHold && !isTrigger)
            {
                return ConlictingTask.Schedule;
            }
            else if(status == (int)Status.Processing || status == (int)Status.Cancelling)
            {
                return ConlictingTask.Active;
            }

            return ConlictingTask.Complete;
            
        }

        /// <summary>
        /// Serves queries with differing column sets: task_id, task_name, create_time, target and
        /// taskJsonDefinition are required, while scheduled_time and trigger_type are read only
        /// when the column exists and holds a value.
        /// </summary>
        private static ConflictingTasks OneConflictTask(IDataReader dataReader)
        {
            ConflictingTasks conflictingTask = new ConflictingTasks();
            conflictingTask.taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            conflictingTask.taskName = dataReader.GetString(dataReader.GetOrdinal("task_name"));
            // created_by is optional; when null the field keeps its default.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("created_by")))
            {
                conflictingTask.createdBy = dataReader.GetString(dataReader.GetOrdinal("created_by"));
            }

            conflictingTask.createTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("create_time")));
            // ColumnExists runs first because GetOrdinal throws on a name that is not in the
            // result set.
            if (ColumnExists(dataReader, "scheduled_time") &&
                !dataReader.IsDBNull(dataReader.GetOrdinal("scheduled_time")))
            {
                conflictingTask.scheduledTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("scheduled_time")));
            }

            if (ColumnExists(dataReader, "trigger_type") &&
                !dataReader.IsDBNull(dataReader.GetOrdinal("trigger_type")))
            {
                conflictingTask.TriggerEvent = dataReader.GetInt32(dataReader.GetOrdinal("trigger_type"));
            }

            // Each row yields one target; callers that see the same task several times get one
            // ConflictingTasks per target.
            conflictingTask.conflictTargets = new string[] { dataReader.GetString(dataReader.GetOrdinal("target")) };
            // The whole task definition is deserialized as a ScheduleTaskRequest just to keep its
            // RecurringTaskSettings, so taskJsonDefinition must be non-null JSON of that shape.
            conflictingTask.RecurringTaskSettings = JsonConvert.DeserializeObject<ScheduleTaskRequest>(dataReader.GetString(dataReader.GetOrdinal("taskJsonDefinition"))).RecurringTaskSettings;

            return conflictingTask;
        }

        /// <summary>
        /// Linear scan over the columns, cost grows with FieldCount on every call. The ==
        /// comparison is exact and case-sensitive, so "Retrycheck" would not match "retryCheck".
        /// </summary>
        private static bool ColumnExists(IDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i) == columnName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike OneConflictTask, scheduled_time must be in the result set, and no trigger type or
        /// recurring settings are filled in.
        /// </summary>
        private static ConflictingTasks ConflictTaskByTaskId(IDataReader dataReader)
        {
            ConflictingTasks conflictingTask = new ConflictingTasks();
            conflictingTask.taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            conflictingTask.taskName = dataReader.GetString(dataReader.GetOrdinal("task_name"));
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("created_by")))
            {
                conflictingTask.createdBy = dataReader.GetString(dataReader.GetOrdinal("created_by"));
            }

            conflictingTask.createTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("create_time")));

            // A null scheduled_time leaves the field at its default.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("scheduled_time")))
            {
                conflictingTask.scheduledTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("scheduled_time")));
            }

            conflictingTask.conflictTargets = new string[] { dataReader.GetString(dataReader.GetOrdinal("target")) };

            return conflictingTask;
        }

        private static int OneTaskId(IDataReader dataReader) => 
            dataReader.GetInt32(dataReader.GetOrdinal("task_id"));

        private static DateTime LastDate(IDataReader dataReader) => 
            dataReader.GetDateTime(dataReader.GetOrdinal("schedule_time"));

        private static string OneQuartzJobIdFrom(IDataReader dataReader)
        {
            // Null job_id maps to an empty string instead of throwing from GetString.
            if (dataReader.IsDBNull(dataReader.GetOrdinal("job_id"))) return string.Empty;
            return dataReader.GetString(dataReader.GetOrdinal("job_id"));
        }

        private static string OneDeviceIdByTaskId(IDataReader dataReader) =>
            dataReader.GetString(dataReader.GetOrdinal("device_id"));

        private static KeyValuePair<int, Status> OneTaskStatusFrom(IDataReader dataReader)
        {
            // Both ids must be non-null integers; GetInt32 throws otherwise.
            var taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            var statusId = dataReader.GetInt32(dataReader.GetOrdinal("status_id"));

            // Guards the cast: an integer with no matching Status member, say 99, would otherwise
            // cast without error and carry an unnamed value.
            if (false == Enum.IsDefined(typeof(Status), statusId))
                throw new InvalidCastException("retrieved status is not defined");

            return new KeyValuePair<int, Status>(taskId, (Status)statusId);
        }

        internal static TaskListResult OneTaskJsonFrom(IDataReader dataReader)
        {
            TaskListResult task = new TaskListResult
            {
                TaskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id")),
                JsonDefinitions = dataReader.GetString(dataReader.GetOrdinal("taskJsonDefinition"))
            };

            return task;
        }

        /// <summary>
        /// Required non-null columns: task_id, task_name, taskJsonDefinition, isPersistent,
        /// isEnable, task_type, create_time and send_notification. Times become milliseconds
        /// through DateTimeUtil, unlike TaskCollectorInfo, which keeps DateTime values.
        /// </summary>
        internal static TaskListResult OneTaskFrom(IDataReader dataReader)
        {
            TaskListResult task = new TaskListResult();
            
            task.TaskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            task.TaskName = dataReader.GetString(dataReader.GetOrdinal("task_name"));
            // created_by and task_description stay at their defaults when null.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("created_by")))
            {
                task.CreatedBy = dataReader.GetString(dataReader.GetOrdinal("created_by"));
            }
            task.JsonDefinitions = dataReader.GetString(dataReader.GetOrdinal("taskJsonDefinition"));
            task.IsPersistent = dataReader.GetBoolean(dataReader.GetOrdinal("isPersistent"));
            task.IsEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("isEnable"));
            // The cast does not check that task_type is a defined TaskType, unlike the status
            // check in OneTaskStatusFrom.
            task.TaskType = (TaskType)dataReader.GetInt32(dataReader.GetOrdinal("task_type"));
            task.CreateTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("create_time")));
            task.SendNotification = dataReader.GetBoolean(dataReader.GetOrdinal("send_notification"));
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("task_description")))
            {
                task.TaskDescription = dataReader.GetString(dataReader.GetOrdinal("task_description"));
            }

            // The null checks are taken first so each nullable field below is set to null
            // explicitly rather than left at its default.
            var start = dataReader.IsDBNull(dataReader.GetOrdinal("start_time"));
            var finish = dataReader.IsDBNull(dataReader.GetOrdinal("finish_time"));
            var schedule = dataReader.IsDBNull(dataReader.GetOrdinal("scheduled_time"));
            var statusId = dataReader.IsDBNull(dataReader.GetOrdinal("status_id"));

            if (start) task.StartTime = null;
            else task.StartTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("start_time")));

            if (finish) task.FinishTime = null;
            else task.FinishTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("finish_time")));

            if (schedule) task.ScheduledTime = null;
            else task.ScheduledTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("scheduled_time")));

            if (statusId) task.StatusId = null;
            else task.StatusId = dataReader.GetInt32(dataReader.GetOrdinal("status_id"));

            // retryCheck is only in some result sets; without it RetryCheck keeps its default.
            if (ColumnExists(dataReader, "retryCheck"))
            {
                task.RetryCheck = dataReader.GetInt32(dataReader.GetOrdinal("retryCheck"));
            }

            // The presence of the serial_number column, not its value, decides whether target info
            // is built; once present, target_type must be a non-null integer even when
            // serial_number itself is null.
            if (ColumnExists(dataReader, "serial_number"))
            {
                // A null model_name becomes an empty string, while ip_address and serial_number
                // stay null when GetStringNullable returns null.
                task.TargetTypeInfo = new TargetTypeInfo()
                {
                    TargetDisplayType = (TargetDisplayType)dataReader.GetInt32(dataReader.GetOrdinal("target_type")),
                    TargetInfo = dataReader.GetStringNullable("model_name") ?? "",
                    DeviceIp = dataReader.GetStringNullable("ip_address"),
                    SerialNumber = dataReader.GetStringNullable("serial_number")
                };
            }

            return task;
        }

        /// <summary>
        /// Counts rows without reading any column, so the query's columns do not matter; no rows
        /// gives 0.
        /// </summary>
        internal static long GetHypasAppCount(IDataReader dataReader)
        {
            long count = 0;
            while (dataReader.Read())
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Times are kept as DateTime values here, not converted to milliseconds as in OneTaskFrom;
        /// DeviceCount must be a non-null integer.
        /// </summary>
        private static TaskCollector TaskCollectorInfo(IDataReader dataReader)
        {
            TaskCollector taskCollector = new TaskCollector();
            taskCollector.taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            taskCollector.deviceCount = dataReader.GetInt32(dataReader.GetOrdinal("DeviceCount"));

            var start = dataReader.IsDBNull(dataReader.GetOrdinal("start_time"));
            var finish = dataReader.IsDBNull(dataReader.GetOrdinal("finish_time"));

            if (start) taskCollector.startTime = null;
            else taskCollector.startTime = dataReader.GetDateTime(dataReader.GetOrdinal("start_time"));

            if (finish) taskCollector.finishTime = null;
            else taskCollector.finishTime = dataReader.GetDateTime(dataReader.GetOrdinal("finish_time"));

            return taskCollector;
        }


        /// <summary>
        /// Same time handling as TaskCollectorInfo, adding the operation type of each row.
        /// </summary>
        private static PollingRelatedTasks PollTaskCollectorInfo(IDataReader dataReader)
        {
            var pollingRelatedTasks = new PollingRelatedTasks();
            pollingRelatedTasks.TaskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            pollingRelatedTasks.Operation = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));

            var start = dataReader.IsDBNull(dataReader.GetOrdinal("start_time"));
            var finish = dataReader.IsDBNull(dataReader.GetOrdinal("finish_time"));

            if (start) pollingRelatedTasks.StartTime = null;
            else pollingRelatedTasks.StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("start_time"));

            if (finish) pollingRelatedTasks.FinishTime = null;
            else pollingRelatedTasks.FinishTime = dataReader.GetDateTime(dataReader.GetOrdinal("finish_time"));

            return pollingRelatedTasks;
        }

        /// <summary>
        /// FailedCount here is a per-row column alias, separate from the FailedCount method, which
        /// reads the first column of the last row.
        /// </summary>
        private static OperationCollector OperationCollectorInfo(IDataReader dataReader)
        {
            OperationCollector operationCollector = new OperationCollector();
            operationCollector.taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            operationCollector.operationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));
            operationCollector.FailedCount = dataReader.GetInt32(dataReader.GetOrdinal("FailedCount"));

            return operationCollector;
        }

        /// <summary>
        /// All four columns must be non-null; status is read as a string here.
        /// </summary>
        private static OperationDetailsDownload OperationDetailsDownloadSpecific(IDataReader dataReader)
        {
            OperationDetailsDownload specificOperation = new OperationDetailsDownload();
            specificOperation.target = dataReader.GetString(dataReader.GetOrdinal("target"));
            specificOperation.operation_type = dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));
            specificOperation.status = dataReader.GetString(dataReader.GetOrdinal("status"));
            specificOperation.targetType = dataReader.GetInt32(dataReader.GetOrdinal("target_type"));
            return specificOperation;
        }

        /// <summary>
        /// The four text columns go through GetStringNullable, while operation_status_id and
        /// operation_type must be non-null integers.
        /// </summary>
        private static DeviceInfoTaskResultDownload DeviceInfoTaskDownloadSpecific(IDataReader dataReader)
        {
            DeviceInfoTaskResultDownload specificInfo = new DeviceInfoTaskResultDownload();
            specificInfo.IPAddress = dataReader.GetStringNullable("ip_address");
            specificInfo.SerialNumber = dataReader.GetStringNullable("serial_number");
            specificInfo.ModelName = dataReader.GetStringNullable("model_name");
            specificInfo.HostName = dataReader.GetStringNullable("host_name");
            specificInfo.Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id"));
            specificInfo.OperationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));

            // A null status info or jsonResult leaves the property at its default rather than
            // setting Empty or an empty string.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info")))
            {
                specificInfo.StatusInfo = (OperationStatusInfo)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info"));
            }

            if (!dataReader.IsDBNull(dataReader.GetOrdinal("jsonResult")))
            {
                specificInfo.jsonResult = dataReader.GetString(dataReader.GetOrdinal("jsonResult"));
            }

            return specificInfo;
        }

        /// <summary>
        /// target must be a non-null string. When it does not parse as an IP address, ip_address is
        /// read with GetString and must then be non-null.
        /// </summary>
        private static DeviceInfoTaskResultDownload GWDeviceInfoTaskDownloadSpecific(IDataReader dataReader)
        {
            DeviceInfoTaskResultDownload specificInfo = new DeviceInfoTaskResultDownload();
            specificInfo.IPAddress = dataReader.GetString(dataReader.GetOrdinal("target"));

            if (!IPAddress.TryParse(specificInfo.IPAddress, out _))
            {
                specificInfo.IPAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address"));
            }

            if (!dataReader.IsDBNull(dataReader.GetOrdinal("serial_number")))
            {
                specificInfo.SerialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
            }

            // Unlike DeviceInfoTaskDownloadSpecific, a null model name becomes an empty string
            // here.
            specificInfo.ModelName = dataReader.GetStringNullable("model_name") ?? string.Empty;

            if (!dataReader.IsDBNull(dataReader.GetOrdinal("host_name")))
            {
                specificInfo.HostName = dataReader.GetString(dataReader.GetOrdinal("host_name"));
            }

            specificInfo.Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id"));
            specificInfo.OperationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));

            if (!dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info")))
            {
                specificInfo.StatusInfo = (OperationStatusInfo)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info"));
            }

            if (!dataReader.IsDBNull(dataReader.GetOrdinal("jsonResult")))
            {
                specificInfo.jsonResult = dataReader.GetString(dataReader.GetOrdinal("jsonResult"));
            }

            return specificInfo;
        }

        /// <summary>
        /// All three columns must be non-null; OperationData keeps only the first row converted.
        /// </summary>
        private static OperationInfo OperationInfoData(IDataReader dataReader)
        {
            OperationInfo operationInfo = new OperationInfo();
            operationInfo.taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            operationInfo.target = dataReader.GetString(dataReader.GetOrdinal("target"));
            operationInfo.retryAttempts = dataReader.GetInt32(dataReader.GetOrdinal("retry_attempts"));
            
            return operationInfo;
        }

        /// <summary>
        /// target becomes the pair's key; a null status info maps to OperationStatusInfo.Empty and
        /// a null jsonResult to an empty string.
        /// </summary>
        private static KeyValuePair<string, OperationResult> OperationDetailDataIncludeResult(IDataReader dataReader)
        {
            var target = dataReader.GetString(dataReader.GetOrdinal("target"));
            var isNull = dataReader.IsDBNull(dataReader.GetOrdinal("jsonResult"));

            var operationInfo = new OperationResult
            {
                OperationId = dataReader.GetInt32(dataReader.GetOrdinal("operation_id")),
                OperationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type")),
                Progress = (OperationProgress)dataReader.GetInt32(dataReader.GetOrdinal("operation_progress")),
                Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id")),
                StatusInfo = dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info"))
                    ? OperationStatusInfo.Empty
                    : (OperationStatusInfo)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info")),
                RetriesAttempted = dataReader.GetInt32(dataReader.GetOrdinal("retry_attempts")),
                ResultJson = isNull ? string.Empty : dataReader.GetString(dataReader.GetOrdinal("jsonResult"))
            };

            return new KeyValuePair<string, OperationResult>(target, operationInfo);
        }

        /// <summary>
        /// Same mapping as OperationDetailDataIncludeResult without the target key, for results
        /// about one device.
        /// </summary>
        private static OperationResult OneOperationDetailFromIncludeResult(IDataReader dataReader)
        {
            var isNull = dataReader.IsDBNull(dataReader.GetOrdinal("jsonResult"));

            return new OperationResult
            {
                OperationId = dataReader.GetInt32(dataReader.GetOrdinal("operation_id")),
                OperationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type")),
                Progress = (OperationProgress)dataReader.GetInt32(dataReader.GetOrdinal("operation_progress")),
                Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id")),
                StatusInfo = dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info"))
                    ? OperationStatusInfo.Empty
                    : (OperationStatusInfo)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info")),
                RetriesAttempted = dataReader.GetInt32(dataReader.GetOrdinal("retry_attempts")),
                ResultJson = isNull ? string.Empty : dataReader.GetString(dataReader.GetOrdinal("jsonResult"))
            };
        }

        /// <summary>
        /// Like OperationDetailDataIncludeResult, but jsonResult is never read, so ResultJson keeps
        /// its default.
        /// </summary>
        private static KeyValuePair<string, OperationResult> OperationDetailDataNoResult(IDataReader dataReader)
        {
            var target = dataReader.GetString(dataReader.GetOrdinal("target"));

            var operationInfo = new OperationResult
            {
                OperationId = dataReader.GetInt32(dataReader.GetOrdinal("operation_id")),
                OperationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type")),
                Progress = (OperationProgress)dataReader.GetInt32(dataReader.GetOrdinal("operation_progress")),
                Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id")),
                StatusInfo = dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info"))
                    ? OperationStatusInfo.Empty
                    : (OperationStatusInfo)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info")),
                RetriesAttempted = dataReader.GetInt32(dataReader.GetOrdinal("retry_attempts"))
            };

            return new KeyValuePair<string, OperationResult>(target, operationInfo);
        }

        private static OperationResult OneOperationDetailFromNoResult(IDataReader dataReader)
        {
            return new OperationResult
            {
                OperationId = dataReader.GetInt32(dataReader.GetOrdinal("operation_id")),
                OperationType = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type")),
                Progress = (OperationProgress)dataReader.GetInt32(dataReader.GetOrdinal("operation_progress")),
                Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id")),
                StatusInfo = dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info"))
                    ? OperationStatusInfo.Empty
                    : (OperationStatusInfo)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info")),
                RetriesAttempted = dataReader.GetInt32(dataReader.GetOrdinal("retry_attempts"))
            };
        }

        private static OperationType OperationsTypeByTaskId(IDataReader dataReader) =>
            (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));

        /// <summary>
        /// Reads the per-task aggregate alias OperationCountInTask next to task_id.
        /// </summary>
        private static OperationsCount OperationCountForTasks(IDataReader dataReader)
        {
            return new OperationsCount
            {
                OperationCount = dataReader.GetInt32(dataReader.GetOrdinal("OperationCountInTask")),
                taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"))
            };
        }

        /// <summary>
        /// Reads the per-task aggregate alias DeviceCountInTask next to task_id.
        /// </summary>
        private static TaskDeviceCount DeviceCountForTasks(IDataReader dataReader)
        {
            return new TaskDeviceCount
            {
                deviceCount = dataReader.GetInt32(dataReader.GetOrdinal("DeviceCountInTask")),
                taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"))
            };
        }

        private static KeyValuePair<int, OperationProgress> OneOperationProgressFrom(IDataReader dataReader)
        {
            var id = dataReader.GetInt32(dataReader.GetOrdinal("operation_id"));
            var progress = (OperationProgress)dataReader.GetInt32(dataReader.GetOrdinal("operation_progress"));

            return new KeyValuePair<int, OperationProgress>(id, progress);
        }

        /// <summary>
        /// operation_progress is stored as a plain integer percentage, and retry_attempts fills
        /// RetriesLeft. A null start or finish time becomes DateTime.MinValue, since these fields
        /// take that value instead of null.
        /// </summary>
        private static OperationProgressAndEstTime OneTaskOperationProgressFrom(IDataReader dataReader)
        {
            OperationProgressAndEstTime operation = new OperationProgressAndEstTime();
            operation.OperationId = dataReader.GetInt32(dataReader.GetOrdinal("operation_id"));
            operation.Percentage = dataReader.GetInt32(dataReader.GetOrdinal("operation_progress"));
            operation.Status = (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id"));
            operation.Type = (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type"));
            operation.RetriesLeft = dataReader.GetInt32(dataReader.GetOrdinal("retry_attempts"));
            try
            {
                operation.StartTime = dataReader.IsDBNull(dataReader.GetOrdinal("start_time")) ? DateTime.MinValue : dataReader.GetDateTime(dataReader.GetOrdinal("start_time"));
                operation.FinishTime = dataReader.IsDBNull(dataReader.GetOrdinal("finish_time")) ? DateTime.MinValue : dataReader.GetDateTime(dataReader.GetOrdinal("finish_time"));
            }
            catch (Exception e)
            {
                // so we don't throw unessasary exceptions, or out of bounds errors, but we know what we would get
            }

            return operation;
        }

        private static TempOperationResult OneTempOpFrom(IDataReader dataReader)
        {
            // Both columns are read with GetString, so a null target or jsonResult throws.
            var ipAddresss = dataReader.GetString(dataReader.GetOrdinal("target"));
            var jsonResult = dataReader.GetString(dataReader.GetOrdinal("jsonResult"));

            return new TempOperationResult
            {
                target = ipAddresss,
                jsonResult = jsonResult,
            };
        }

        /// <summary>
        /// Built for rows from an outer join where a device may have no operation. Null operation
        /// columns fall back to 0, OperationStatus.NotStarted and 0 for progress. device_id,
        /// serial_number and ip_address must be non-null.
        /// </summary>
        private static DeviceOperationProgress OneDeviceOperationProgressFrom(IDataReader dataReader) =>
            new DeviceOperationProgress
            {
                DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                ModelName = dataReader.GetStringNullable("model_name") ?? string.Empty,
                SerialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number")),                
                DeviceIp = dataReader.GetString(dataReader.GetOrdinal("ip_address")),
                InRetryMode = dataReader.GetIntNullable("InRetryMode") == 1,
                DetailedStatus = dataReader.IsDBNull(dataReader.GetOrdinal("operation_type"))? 0: (OperationType)dataReader.GetInt32(dataReader.GetOrdinal("operation_type")),
                Status = dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_id")) ? OperationStatus.NotStarted: (OperationStatus)dataReader.GetInt32(dataReader.GetOrdinal("operation_status_id")),
                StatusInfo = (OperationStatusInfo)(dataReader.IsDBNull(dataReader.GetOrdinal("operation_status_info")) ? 0 : dataReader.GetInt32(dataReader.GetOrdinal("operation_status_info"))),
                Progress = (OperationProgress)(dataReader.IsDBNull(dataReader.GetOrdinal("operation_progress")) ? 0 : dataReader.GetInt32(dataReader.GetOrdinal("operation_progress"))),
            };

        /// <summary>
        /// Both values must be non-null; each row gives one task-to-device pair.
        /// </summary>
        private static KeyValuePair<int, string> OneTaskDeviceMappingFrom(IDataReader dataReader)
        {
            var taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            return new KeyValuePair<int, string>(taskId, deviceId);
        }

        /// <summary>
        /// Unlike the other conflict converters, trigger_type must be non-null here, and the single
        /// conflict target is the model name, not the target column, with an empty string when
        /// null.
        /// </summary>
        private static ConflictingTasks OneTriggerConflictingTaskByDeviceIds(IDataReader dataReader)
        {
            ConflictingTasks conflictingTask = new ConflictingTasks();
            conflictingTask.taskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id"));
            conflictingTask.taskName = dataReader.GetString(dataReader.GetOrdinal("task_name"));
            conflictingTask.TriggerEvent = dataReader.GetInt32(dataReader.GetOrdinal("trigger_type"));
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("created_by")))
            {
                conflictingTask.createdBy = dataReader.GetString(dataReader.GetOrdinal("created_by"));
            }

            conflictingTask.createTime = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("create_time")));
            conflictingTask.conflictTargets = new string[] { dataReader.GetStringNullable("model_name") ?? string.Empty };

            return conflictingTask;
        }

        /// <summary>
        /// Shared loop for every list converter: each Read moves the reader to the next row,
        /// convertOneRow maps that row, and the result is appended in row order. No rows gives an
        /// empty list, not null. An exception from convertOneRow stops the loop and propagates, so
        /// no partial list is returned.
        /// </summary>
        internal static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var models = new List<T>();

            while (dataReader.Read())
            {
                var jsonResult = convertOneRow.Invoke(dataReader);
                models.Add(jsonResult);
            }

            return models;
        }

        /// <summary>
        /// Instance member on a class whose other members are static, so it needs a TaskConverter
        /// object. The field must exist or GetOrdinal throws.
        /// </summary>
        public bool IsNull(IDataReader reader, string field)
        {
            var index = reader.GetOrdinal(field);
            return reader.IsDBNull(index);
        }
    }
}
