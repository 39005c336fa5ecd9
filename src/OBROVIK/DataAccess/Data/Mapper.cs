/*
 * Turns the rows of ADO.NET data readers from task, operation, scheduling and device queries into
 * domain objects, lists, dictionaries and single values. Most entry points pass a per-row mapping
 * function to the generic Map helper, which advances the reader and collects one result per row. A
 * few scalar readers walk every row themselves and keep the last value, starting from a default
 * such as -1, 0 or an empty string. Most methods consume the reader they are given, so a reader
 * serves one call. IsFieldExist lets some row mappers accept result sets that may lack optional
 * columns. Nothing is shared between calls besides the reader itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceProfile;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;


namespace OBROVIK.DataAccess.Data
{
    /// <summary>
    /// Holds only conversion code; apart from IsFieldNull every member is static, so callers use it
    /// without creating an instance.
    /// </summary>
    internal class Mapper
    {
        /// <summary>
        /// Builds a light task entry with only the id and JSON definition per row, unlike
        /// ToScheduleTasksResult, which fills every task column.
        /// </summary>
        internal static List<TaskListResult> ToTaskListResult(IDataReader reader)
        {
            return Map(reader, ToTaskListResultFromTask);
        }
        
        /// <summary>
        /// Uses the full task mapper, so the result set must carry every column ToTaskListResultEx
        /// reads without checking.
        /// </summary>
        internal static List<TaskListResult> ToScheduleTasksResult(IDataReader reader)
        {
            return Map(reader, ToTaskListResultEx);
        }

        internal static List<TaskCollector> GetTask(IDataReader reader)
        {
            return Map(reader, MapTaskCollector);
        }

        internal static List<OperationCollector> GetOperation(IDataReader reader)
        {
            return Map(reader, MapOperationCollector);
        }

        internal static List<OperationDetailsDownload> ToOperationDetailsDownload(IDataReader reader)
        {
            return Map(reader, MapOperationDetailsDownload);
        }

        internal static List<DeviceInfoTaskResultDownload> ToDeviceInfoTaskResultDownload(IDataReader reader)
        {
            return Map(reader, MapDeviceInfoTaskResultDownload);
        }

        internal static List<DeviceInfoTaskResultDownload> ToDeviceInfoTaskResultDownloadWithTarget(IDataReader reader)
        {
            return Map(reader, MapDeviceInfoTaskResultDownloadWithTarget);
        }

        /// <summary>
        /// Maps every row with the full task mapper and keeps only the first; it yields null when
        /// the reader has no rows.
        /// </summary>
        internal static TaskListResult ToSingleTaskListResult(IDataReader reader)
        {
            var taskListResult = Map(reader, ToTaskListResultEx);

            return taskListResult.FirstOrDefault();
        }

        /// <summary>
        /// Yields null on an empty reader; when several rows come back, only the first is kept.
        /// </summary>
        internal static OperationInfo ToOperationInfo(IDataReader reader)
        {
            return Map(reader, MapOperationInfo).FirstOrDefault();
        }

        /// <summary>
        /// Keeps the operation_id of the last row and returns -1 when there are no rows. The direct
        /// cast needs the column to hold a 32-bit int.
        /// </summary>
        internal static int ToOperationId(IDataReader reader)
        {
            var operation_id = -1;
            while (reader.Read())
                operation_id = (int) reader["operation_id"];

            return operation_id;
        }

        /// <summary>
        /// Reads the first column of each row, not a named one, and keeps the last value.
        /// Convert.ToInt32 accepts other numeric types such as long or decimal; a result set with
        /// no rows gives -1.
        /// </summary>
        internal static int GetTaskIdFromReader(IDataReader reader)
        {
            var taskId = -1;

            while (reader.Read())
                taskId = Convert.ToInt32(reader.GetValue(0));

            return taskId;
        }
        
        /// <summary>
        /// Same pattern as GetTaskIdFromReader, but widens to long and returns 0 when there are no
        /// rows.
        /// </summary>
        internal static long GetSchedulerIdFromReader(IDataReader reader)
        {
            long schedulerId = 0;

            while (reader.Read())
                schedulerId = Convert.ToInt64(reader.GetValue(0));

            return schedulerId;
        }
        
        /// <summary>
        /// Returns the first column of the last row as text, or string.Empty for no rows;
        /// Convert.ToString turns a DBNull value into an empty string too.
        /// </summary>
        internal static string GetSchedulerExpressionFromReader(IDataReader reader)
        {
            string schedulerExpression = string.Empty;

            while (reader.Read())
                schedulerExpression = Convert.ToString(reader.GetValue(0));

            return schedulerExpression;
        }
		
        /// <summary>
        /// Looks only at the first row and leaves any further rows unread. Null stands for "no
        /// row"; each of the three fields may be null on its own when its column is NULL.
        /// </summary>
        internal static DeviceBaseInfoLight ToDeviceInfoLight(IDataReader reader)
        {
            if (!reader.Read())
                return null;

            return new DeviceBaseInfoLight
            {
                SerialNumber = reader.GetStringNullable("serial_number"),
                ModelName = reader.GetStringNullable("model_name"),
                IpAddress = reader.GetStringNullable("ip_address")
            };
        }

        /// <summary>
        /// Pairs each operation result with its target string so the caller can match results to
        /// devices; a target may appear more than once, because nothing here groups the pairs.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, OperationResult>> ToDownloadResult(IDataReader reader)
        {
            return Map(reader, MapDownloadResult);
        }

        internal static IEnumerable<OperationResult> ToRebootResult(IDataReader reader)
        {
            return Map(reader, MapRebootResult);
        }

        /// <summary>
        /// Maps rows into target and result pairs like MapDownloadResult but skips jsonResult, so
        /// the query need not return that column. Each enum field is unboxed straight from the
        /// column value, which works only when the column holds an int.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, OperationResult>> ToFirmwareUpgradeResult(IDataReader reader)
        {
            return Map(reader, x =>
            {
                var targetIp = (string)x["target"];
                var fwResult = new OperationResult
                {
                    OperationId = (int)x["operation_id"],
                    OperationType = (OperationType)x["operation_type"],
                    Progress = (OperationProgress)x["operation_progress"],
                    Status = (OperationStatus)x["operation_status_id"],
                    StatusInfo = (OperationStatusInfo)(x.IsDBNull(x.GetOrdinal("operation_status_info")) ? 0 : (int)x["operation_status_info"]),
                    RetriesAttempted = (int)x["retry_attempts"]
                };

                return new KeyValuePair<string, OperationResult>(targetIp, fwResult);
            });
        }
        
        /// <summary>
        /// Unlike ToOperationResult, this mapper casts every column directly, so a NULL in any
        /// column other than operation_status_info throws.
        /// </summary>
        internal static IEnumerable<OperationResult> ToOperationResultsGeneric(IDataReader reader)
        {
            return Map(reader, MapOperationResultForFirmwarePolling);
        }

        /// <summary>
        /// ToDictionary throws ArgumentException if the same task_id appears twice, and
        /// MapTaskIdToStatus throws on an unknown status, so a single bad row fails the whole call.
        /// </summary>
        internal static Dictionary<int, Status> ToTaskIdToStatus(IDataReader reader)
        {
            return Map(reader, MapTaskIdToStatus).ToDictionary(x=> x.Key, x=> x.Value);
        }

        /// <summary>
        /// Keyed by operation_id; duplicate ids make ToDictionary throw.
        /// </summary>
        internal static Dictionary<int, OperationProgress> ToOperationProgressWholeList(IDataReader reader)
        {
            return Map(reader, ToOperationProgress).ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        internal static IEnumerable<OperationProgressAndEstTime> ToOperationProgressAndEstTimeWholeList(IDataReader reader)
        {
            return Map(reader, ToOperationProgressAndEstTime);
        }

        internal static List<OperationType> ToOperationType(IDataReader reader)
        {
            return Map(reader, MapOperationType).ToList();
        }

        internal static List<TaskDeviceCount> ToTaskDeviceCount(IDataReader reader)
        {
            return Map(reader, MapTaskDeviceCount).ToList();
        }

        internal static List<OperationsCount> ToOperationsCountInTask(IDataReader reader)
        {
            return Map(reader, MapOperationsCountInTask).ToList();
        }

        internal static List<PollingRelatedTasks> GetPollingTask(IDataReader reader)
        {
            return Map(reader, MapPollingCollector).ToList();
        }

        internal static List<TempOperationResult> ToTempOperationResultList(IDataReader reader)
        {
            return Map(reader, ToTempOperationResult).ToList();
        }

        /// <summary>
        /// A NULL job_id becomes an empty string rather than null, so the list holds one entry per
        /// row with no nulls.
        /// </summary>
        internal static List<string> ToHostIPs(IDataReader reader)
        {
            return Map(reader, (x) => (reader["job_id"] is DBNull) ? string.Empty : (string)x["job_id"]);
        }
        
        internal static List<string> ToDeviceId(IDataReader reader)
        {
            return Map(reader, (x) => (string)x["device_id"]);
        }
        
        /// <summary>
        /// Each row must carry a non-NULL int task_id; there is no deduplication.
        /// </summary>
        internal static List<int> ToTaskIds(IDataReader reader)
        {
            return Map(reader, (x) => (int)x["task_id"]);
        }

        internal static List<DateTime> ToScheduleTimes(IDataReader reader)
        {
            return Map(reader, (x) => (DateTime) x["schedule_time"]);
        }

        /// <summary>
        /// Builds one progress entry per device row. Every nullable status column gets a fixed
        /// default so the caller never sees nulls in these fields: operation_type falls back to
        /// ConfigurationBackup, operation_status_id to InProgress, operation_status_info to
        /// NotAvailable and operation_progress to 0. For example, a device row whose operation
        /// columns are all NULL shows as an in-progress ConfigurationBackup with progress 0.
        /// </summary>
        internal static OperationProgressResult ToOperationProgressResult(IDataReader reader)
        {
            var list = Map(reader, x => new DeviceOperationProgress
            {
                DeviceId = (string) x["device_id"],
                ModelName= reader.GetStringNullable("model_name") ?? string.Empty,
                SerialNumber = (string) x["serial_number"],
                DeviceIp = (string) x["ip_address"],
                InRetryMode = x.GetIntNullable("InRetryMode") == 1,
                DetailedStatus = x.IsDBNull(x.GetOrdinal("operation_type"))
                    ? OperationType.ConfigurationBackup
                    : (OperationType)(int)x["operation_type"],
                Status = x.IsDBNull(x.GetOrdinal("operation_status_id"))
                    ? OperationStatus.InProgress
                    : (OperationStatus)(int)x["operation_status_id"],
                StatusInfo = x.IsDBNull(x.GetOrdinal("operation_status_info"))
                    ? OperationStatusInfo.NotAvailable
                    : (OperationStatusInfo)(int)x["operation_status_info"],
                Progress = x.IsDBNull(x.GetOrdinal("operation_progress"))
                    ? (OperationProgress) 0
                    : (OperationProgress)(int)x["operation_progress"]
            }).ToList();

            return new OperationProgressResult
            {
                DeviceProgress = list
            };
        }

        /// <summary>
        /// Uses the lenient mapper, which leaves a field at its default instead of throwing when a
        /// value is NULL or outside its enum.
        /// </summary>
        internal static IEnumerable<OperationResult> ToOperationResult(IDataReader reader)
        {
            return Map(reader, ToFirmwareOperationResult);
        }


        /// <summary>
        /// Yields one task id and device id pair per row; a task shows up once for each conflicting
        /// device.
        /// </summary>
        internal static IEnumerable<KeyValuePair<int, string>> ToConflictingOperations(
            IDataReader reader)
        {
            return Map(reader,
                x =>
                {
                    var taskId = (int) x["task_id"];
                    var deviceId = (string) x["device_id"];
                    return new KeyValuePair<int, string>(taskId, deviceId);
                });
        }

        internal static IEnumerable<int> ToTaskIdsWithOperations(IDataReader reader)
        {
            return Map(reader, x => (int) x["task_id"]);
        }

        /// <summary>
        /// Each conflict holds a single target, the model name, or an empty string when model_name
        /// is NULL. created_by stays unset when NULL, and create_time must be present.
        /// </summary>
        internal static IEnumerable<ConflictingTasks> ToUpgradeConflictingTasks(IDataReader reader)
        {
            return Map(reader, x =>
            {
                var ct = new ConflictingTasks();
                ct.taskId = (int) x["task_id"];
                ct.taskName = (string) x["task_name"];
                ct.TriggerEvent = (int) x["trigger_type"];
                if (x["created_by"] != DBNull.Value)
                    ct.createdBy = (string) x["created_by"];
                ct.createTime = DateTimeUtil.DateTimeToMilliSec((DateTime) x["create_time"]);
                ct.conflictTargets = new[] {x.GetStringNullable("model_name") ?? string.Empty};
                return ct;
            });
        }

        /// <summary>
        /// Unlike ToConflictingTasksEx, this reads scheduled_time directly, so the column has to
        /// exist in the result set even when its values are NULL.
        /// </summary>
        internal static IEnumerable<ConflictingTasks> ToConflictingTasks(IDataReader reader)
        {
            return Map(reader, x =>
            {
                ConflictingTasks ct = new ConflictingTasks();
                ct.taskId = (int)x["task_id"];
                ct.taskName = (string)x["task_name"];
                if (x["created_by"] != DBNull.Value)
                    ct.createdBy = (string)x["created_by"];
                ct.createTime = DateTimeUtil.DateTimeToMilliSec((DateTime)x["create_time"]);
                
                if (x["scheduled_time"] != DBNull.Value)                    //BACKLOG-22215
                    ct.scheduledTime = DateTimeUtil.DateTimeToMilliSec((DateTime)x["scheduled_time"]);
                
                ct.conflictTargets = new[] { (string)x["target"] };
                return ct;
            });
        }
        
        /// <summary>
        /// Accepts result sets with or without scheduled_time and trigger_type, setting each only
        /// when the column exists and is non-NULL. It still requires target and taskJsonDefinition
        /// on every row.
        /// </summary>
        internal static IEnumerable<ConflictingTasks> ToConflictingTasksEx(IDataReader reader)          // CMIMP-2420, CMIMP-2421, CMIMP-2422
        {
            return Map(reader, x =>
            {
                ConflictingTasks ct = new ConflictingTasks();
                ct.taskId = (int)x["task_id"];
                ct.taskName = (string)x["task_name"];
                if (x["created_by"] != DBNull.Value)
                    ct.createdBy = (string)x["created_by"];
                ct.createTime = DateTimeUtil.DateTimeToMilliSec((DateTime)x["create_time"]);
                
                if (IsFieldExist(x, "scheduled_time") && x["scheduled_time"] != DBNull.Value)                    //BACKLOG-22215
                    ct.scheduledTime = DateTimeUtil.DateTimeToMilliSec((DateTime)x["scheduled_time"]);

                if (IsFieldExist(x, "trigger_type") && x["trigger_type"] != DBNull.Value)
                    ct.TriggerEvent = (int)x["trigger_type"];
                
                ct.conflictTargets = new[] { (string)x["target"] };
                // Parses the full task JSON on every row only to copy out its recurring settings;
                // any JSON that does not parse makes JsonConvert throw and stops the mapping.
                ct.RecurringTaskSettings = JsonConvert.DeserializeObject<ScheduleTaskRequest>((string)x["taskJsonDefinition"]).RecurringTaskSettings;
                return ct;
            });
        }
        
        /// <summary>
        /// Walks all rows and keeps the values of the last one. With no rows, statusID stays -1 and
        /// every flag stays false, which SetConflictingTaskTypeValue classifies as Backup.
        /// </summary>
        internal static ConflictingTaskType ToConflictingTaskType(IDataReader reader)
        {
            var statusID = -1;
            var hasTriggerData = false;
            var isView = false;
            var isSchedule = false;

            while (reader.Read())
            {
                statusID = reader.GetInt32(reader.GetOrdinal("status_id"));
                hasTriggerData = !reader.IsDBNull(reader.GetOrdinal("trigger_data_id"));
                isView = !reader.IsDBNull(reader.GetOrdinal("task_view_mapping_id"));
                isSchedule = !reader.IsDBNull(reader.GetOrdinal("schedule_type"));;
            }

            return new ConflictingTaskType()
            {
                IsView = isView,
                Type = SetConflictingTaskTypeValue(statusID, hasTriggerData, isSchedule)
            };
        }
        
        /// <summary>
        /// Reads the JSON definition of the first row; the return value of Read is not checked
        /// before the column is accessed.
        /// </summary>
        internal static string ToTaskJsonDefinition(IDataReader reader)
        {
            reader.Read();
            return reader.GetString(reader.GetOrdinal("taskJsonDefinition"));
        }

        /// <summary>
        /// The order of the checks decides the result. For status 0, a schedule type wins over
        /// trigger data, trigger data gives Event, and otherwise OnDemand, so status 0 always ends
        /// in one of those three. Status 1 or 4 gives Running. Every other status, including the -1
        /// used for "no row", gives Backup. For example, status 0 with both a schedule type and
        /// trigger data gives Schedule, and status 2 gives Backup.
        /// </summary>
        private static ConlictingTask SetConflictingTaskTypeValue(int statusID, bool hasTriggerData, bool hasScheduleType)
        {
            if (statusID == 0 && hasScheduleType)
            {
                return ConlictingTask.Schedule;
            }

            if (statusID == 0 && hasTriggerData)
            {
                return ConlictingTask.Event;
            }
            
            if (statusID == 0 && !hasTriggerData)
            {
                return ConlictingTask.OnDemand;
            }

            if (statusID == 1 || statusID == 4)
            {
                return ConlictingTask.Running;
            }
            
            return ConlictingTask.Backup;
        }

        /// <summary>
        /// Checks the raw status against the Status enum before casting, so a database value with
        /// no matching member throws InvalidCastException instead of yielding an unnamed enum
        /// value.
        /// </summary>
        private static KeyValuePair<int, Status> MapTaskIdToStatus(IDataReader reader)
        {
            int id = (int) reader["task_id"];
            var value = (int) reader["status_id"];
            if (!Enum.IsDefined(typeof(Status), value))
                throw new InvalidCastException("retrieved status is not defined");
            return new KeyValuePair<int, Status>(id, (Status)value);
        }

        internal static TaskListResult ToTaskListResultFromTask(IDataReader reader)
        {
            return new TaskListResult
            {
                TaskId = (int) reader["task_id"],
                JsonDefinitions = (string) reader["taskJsonDefinition"]
            };
        }
        
        /// <summary>
        /// Maps one row with all task columns. The nullable timestamps become null or a millisecond
        /// value through DateTimeUtil.DateTimeToMilliSec, and a NULL status_id becomes null.
        /// created_by and task_description are set only when non-NULL. retryCheck and the target
        /// columns are optional and are probed with IsFieldExist.
        /// </summary>
        internal static TaskListResult ToTaskListResultEx(IDataReader reader)
        {
            TaskListResult dr = new TaskListResult();
            dr.TaskId = (int)reader["task_id"];
            dr.TaskName = (string)reader["task_name"];
            if (reader["created_by"] != DBNull.Value)
                dr.CreatedBy = (string)reader["created_by"];
            dr.JsonDefinitions = (string)reader["taskJsonDefinition"];
            dr.IsPersistent = (bool)reader["isPersistent"];
            dr.IsEnabled = (bool)reader["isEnable"];
            dr.TaskType = (TaskType)((int)reader["task_type"]);
            dr.CreateTime = DateTimeUtil.DateTimeToMilliSec((DateTime)reader["create_time"]);
            dr.SendNotification = (bool)reader["send_notification"];
            if (reader["task_description"] != DBNull.Value)
                dr.TaskDescription = (string)reader["task_description"];
            // Probes the nullable columns up front by ordinal; the casts below would throw on
            // DBNull.
            bool isStartTimeNull = reader.IsDBNull(reader.GetOrdinal("start_time"));
            bool isFinishTimeNull = reader.IsDBNull(reader.GetOrdinal("finish_time"));
            bool isScheduledTimeNull = reader.IsDBNull(reader.GetOrdinal("scheduled_time"));
            bool isStatusNull = reader.IsDBNull(reader.GetOrdinal("status_id"));
            if (isStartTimeNull)
                dr.StartTime = null;

            else
                dr.StartTime = DateTimeUtil.DateTimeToMilliSec((DateTime)reader["start_time"]);

            if (isFinishTimeNull)
                dr.FinishTime = null;

            else
                dr.FinishTime = DateTimeUtil.DateTimeToMilliSec((DateTime)reader["finish_time"]);

            if (isScheduledTimeNull)
                dr.ScheduledTime = null;

            else
                dr.ScheduledTime = (DateTimeUtil.DateTimeToMilliSec((DateTime)reader["scheduled_time"]));

            if (isStatusNull)
                dr.StatusId = null;
            else
                dr.StatusId = (int)reader["status_id"];
            
            if (IsFieldExist(reader, "retryCheck"))
            {
                dr.RetryCheck = ((int)reader["retryCheck"]);
            }

            // The presence of serial_number is taken as the sign that the target columns were
            // joined in, so target_type, model_name and ip_address must come with it, or reading
            // them fails.
            if (IsFieldExist(reader, "serial_number"))
            {
                dr.TargetTypeInfo = new TargetTypeInfo(){
                    TargetDisplayType = (TargetDisplayType)(int)reader["target_type"],
                    TargetInfo = reader.GetStringNullable("model_name") ?? "",
                    DeviceIp = reader.GetStringNullable("ip_address"),
                    SerialNumber = reader.GetStringNullable("serial_number")
                };
            }
            
            return dr;
        }

        /// <summary>
        /// Counts rows by reading them all without touching any column, so the reader is exhausted
        /// afterwards; no rows gives 0.
        /// </summary>
        internal static long ToTotalRows(IDataReader reader)
        {
            long totalRows = 0;
            while (reader.Read())
                totalRows++;

            return totalRows;
        }

        /// <summary>
        /// Scans the column names linearly with an exact, case-sensitive string comparison and
        /// returns false when the reader has no fields. Callers use it before indexing a column
        /// that some queries omit, because reading a missing name throws.
        /// </summary>
        private static bool IsFieldExist(IDataReader dataReader, string fieldName)
        {
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                if (dataReader.GetName(i) == fieldName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// DeviceCount is unboxed as int and then widened, so the column must hold a 32-bit int; a
        /// bigint value would throw InvalidCastException. The start and finish times keep their
        /// DateTime values unconverted, or null when NULL.
        /// </summary>
        private static TaskCollector MapTaskCollector(IDataReader reader)
        {
            TaskCollector dr = new TaskCollector();
            dr.taskId = (int)reader["task_id"];
            dr.deviceCount = (long)(int)reader["DeviceCount"];
            bool isStartTimeNull = reader.IsDBNull(reader.GetOrdinal("start_time"));
            bool isFinishTimeNull = reader.IsDBNull(reader.GetOrdinal("finish_time"));

            if (isStartTimeNull)
                dr.startTime = null;

            else
                dr.startTime = (DateTime)reader["start_time"];

            if (isFinishTimeNull)
                dr.finishTime = null;

            else
                dr.finishTime = (DateTime)reader["finish_time"];

            return dr;
        }
        
        /// <summary>
        /// Same null handling for start and finish times as MapTaskCollector, plus the operation
        /// type of the row.
        /// </summary>
        private static PollingRelatedTasks MapPollingCollector(IDataReader reader)
        {
            PollingRelatedTasks dr = new PollingRelatedTasks();
            dr.TaskId = (int)reader["task_id"];
            dr.Operation = (OperationType)(int)reader["operation_type"];
            bool isStartTimeNull = reader.IsDBNull(reader.GetOrdinal("start_time"));
            bool isFinishTimeNull = reader.IsDBNull(reader.GetOrdinal("finish_time"));

            if (isStartTimeNull)
                dr.StartTime = null;

            else
                dr.StartTime = (DateTime)reader["start_time"];

            if (isFinishTimeNull)
                dr.FinishTime = null;

            else
                dr.FinishTime = (DateTime)reader["finish_time"];
            
            return dr;
        }

        /// <summary>
        /// FailedCount must be an int column for the same unboxing reason as DeviceCount.
        /// </summary>
        private static OperationCollector MapOperationCollector(IDataReader reader)
        {
            OperationCollector dr = new OperationCollector();
            dr.taskId = (int)reader["task_id"];
            dr.operationType = (OperationType)(int)reader["operation_type"];
            dr.FailedCount = (long)(int)reader["FailedCount"];
           
            return dr;
        }

        private static OperationDetailsDownload MapOperationDetailsDownload(IDataReader reader)
        {
            return new OperationDetailsDownload
            {
                target = (string) reader["target"],
                operation_type = (int) reader["operation_type"],
                status = (string) reader["status"],
                targetType = (int) reader["target_type"]
            };
        }

        /// <summary>
        /// StatusInfo is null for a NULL column instead of being mapped to 0. jsonResult is
        /// assigned only when non-NULL and otherwise keeps the object's default.
        /// </summary>
        private static DeviceInfoTaskResultDownload MapDeviceInfoTaskResultDownload(IDataReader reader)
        {
            var dr = new DeviceInfoTaskResultDownload
            {
                IPAddress = reader.GetStringNullable("ip_address"),
                SerialNumber = reader.GetStringNullable("serial_number"),
                ModelName = reader.GetStringNullable("model_name"),
                HostName = reader.GetStringNullable("host_name"),
                Status = (OperationStatus) (int)reader["operation_status_id"],
                OperationType = (OperationType) (int)reader["operation_type"],
                StatusInfo = !reader.IsDBNull(reader.GetOrdinal("operation_status_info"))
                    ? (OperationStatusInfo?)(int)reader["operation_status_info"]
                    : null
            };
            
            if (!reader.IsDBNull(reader.GetOrdinal("jsonResult")))
            {
                dr.jsonResult = (string)reader["jsonResult"];
            }
            return dr;
        }
        
        /// <summary>
        /// Takes the target column as the address by default and falls back to ip_address when the
        /// target is not an IPv4 or IPv6 literal. For example, a target holding a host name is
        /// replaced by the stored IP, while a target that parses as an address is kept as it is.
        /// </summary>
        private static DeviceInfoTaskResultDownload MapDeviceInfoTaskResultDownloadWithTarget(IDataReader reader)
        {
            var dr = new DeviceInfoTaskResultDownload
            {
                IPAddress = (string)reader["target"],
                SerialNumber = !reader.IsDBNull(reader.GetOrdinal("serial_number"))
                    ? (string)reader["serial_number"]
                    : null,
                ModelName = reader.GetStringNullable("model_name") ?? string.Empty,
                HostName = !reader.IsDBNull(reader.GetOrdinal("host_name"))
                    ? (string)reader["host_name"]
                    : null,
                Status = (OperationStatus) (int)reader["operation_status_id"],
                OperationType = (OperationType) (int)reader["operation_type"],
                StatusInfo = !reader.IsDBNull(reader.GetOrdinal("operation_status_info"))
                    ? (OperationStatusInfo?)(int)reader["operation_status_info"]
                    : null
            };

            // Only the parse result matters here; the parsed address is discarded and the original
            // string is kept.
            if (!IPAddress.TryParse(dr.IPAddress, out _))
            {
                dr.IPAddress = (string)reader["ip_address"];
            }
            
            if (!reader.IsDBNull(reader.GetOrdinal("jsonResult")))
            {
                dr.jsonResult = (string)reader["jsonResult"];
            }

            return dr;
        }

        private static OperationInfo MapOperationInfo(IDataReader reader)
        {
            return new OperationInfo
            {
                taskId = (int) reader["task_id"],
                target = (string) reader["target"],
                retryAttempts = (int) reader["retry_attempts"],
            };
        }

        /// <summary>
        /// A NULL jsonResult becomes an empty string and a NULL status info becomes 0. Every other
        /// column is unboxed directly and must be non-NULL and int-typed.
        /// </summary>
        private static KeyValuePair<string, OperationResult> MapDownloadResult(IDataReader reader)
        {
            var target = (string) reader["target"];
            bool isJsonResultFieldEmpty = reader.IsDBNull(reader.GetOrdinal("jsonResult"));
            var result = new OperationResult
            {
                OperationId = (int) reader["operation_id"],
                OperationType = (OperationType) reader["operation_type"],
                Progress = (OperationProgress) reader["operation_progress"],
                Status = (OperationStatus) reader["operation_status_id"],
                StatusInfo = (OperationStatusInfo) (reader.IsDBNull(reader.GetOrdinal("operation_status_info")) ? 0 : (int)reader["operation_status_info"]),
                RetriesAttempted = (int) reader["retry_attempts"],
                ResultJson = isJsonResultFieldEmpty ? string.Empty : (string) reader["jsonResult"]
            };

            return new KeyValuePair<string, OperationResult>(target, result);
        }

        /// <summary>
        /// Same field mapping as MapDownloadResult, but without the target, so the caller gets bare
        /// results with no key.
        /// </summary>
        private static OperationResult MapRebootResult(IDataReader reader)
        {
            var dr = new OperationResult
            {
                OperationId = (int)reader["operation_id"],
                OperationType = (OperationType)reader["operation_type"],
                Progress = (OperationProgress)reader["operation_progress"],
                Status = (OperationStatus)reader["operation_status_id"],
                StatusInfo = (OperationStatusInfo)(reader.IsDBNull(reader.GetOrdinal("operation_status_info")) ? 0 : (int)reader["operation_status_info"]),
                RetriesAttempted = (int)reader["retry_attempts"],
                ResultJson = reader.IsDBNull(reader.GetOrdinal("jsonResult")) ? string.Empty : (string)reader["jsonResult"]
            };
            return dr;
        }

        private static OperationResult MapOperationResultForFirmwarePolling(IDataReader reader)
        {
            var dr = new OperationResult
            {
                OperationId = (int) reader["operation_id"],
                OperationType = (OperationType) reader["operation_type"],
                Progress = (OperationProgress) reader["operation_progress"],
                Status = (OperationStatus) reader["operation_status_id"],
                StatusInfo = (OperationStatusInfo) (reader.IsDBNull(reader.GetOrdinal("operation_status_info"))? 0 : (int) reader["operation_status_info"]),
                RetriesAttempted = (int) reader["retry_attempts"],
            };

            return dr;
        }

        private static OperationType MapOperationType(IDataReader reader)
        {
            return (OperationType)((int)reader["operation_type"]);
        }

        private static OperationsCount MapOperationsCountInTask(IDataReader reader)
        {
            return new OperationsCount
            {
                OperationCount = (int)reader["OperationCountInTask"],
                taskId = (int)reader["task_id"]
            };
        }

        private static TaskDeviceCount MapTaskDeviceCount(IDataReader reader)
        {
            return new TaskDeviceCount
            {
                deviceCount = (int)reader["DeviceCountInTask"],
                taskId = (int)reader["task_id"]
            };
        }

        /// <summary>
        /// Pairs operation_id with its progress; the cast accepts any int, including values with no
        /// named member.
        /// </summary>
        private static KeyValuePair<int, OperationProgress> ToOperationProgress(IDataReader reader)
        {
            int operationId = (int) reader["operation_id"];
            OperationProgress progress = (OperationProgress)((int)reader["operation_progress"]);
            return new KeyValuePair<int, OperationProgress>(operationId, progress);
        }

        /// <summary>
        /// retry_attempts goes into RetriesLeft. NULL start or finish times become
        /// DateTime.MinValue. Any exception while reading the two times is caught and dropped, so
        /// the object is still returned with the fields already set.
        /// </summary>
        private static OperationProgressAndEstTime ToOperationProgressAndEstTime(IDataReader reader)
        {
            OperationProgressAndEstTime tempo = new OperationProgressAndEstTime();
            tempo.OperationId = (int)reader["operation_id"];
            tempo.Percentage = (int)reader["operation_progress"];
            tempo.Status = (OperationStatus)(int)reader["operation_status_id"];
            tempo.Type = (OperationType)(int)reader["operation_type"];
            tempo.RetriesLeft = (int)reader["retry_attempts"];
           

            try
            {
                tempo.StartTime = reader.IsDBNull(reader.GetOrdinal("start_time")) ? DateTime.MinValue : (DateTime)reader["start_time"];

                tempo.FinishTime = reader.IsDBNull(reader.GetOrdinal("finish_time")) ? DateTime.MinValue : (DateTime)reader["finish_time"];
            }
            catch (Exception)
            {
                
            }
            return tempo;

        }

        /// <summary>
        /// Both columns are cast directly, so a NULL jsonResult throws here, unlike the download
        /// mappers, which fall back to an empty string.
        /// </summary>
        private static TempOperationResult ToTempOperationResult(IDataReader reader)
        {
            var taskIp = (string) reader["target"];
            var StrOfJsonResult = (string) reader["jsonResult"];
            return new TempOperationResult {target = taskIp, jsonResult = StrOfJsonResult};
        }

        /// <summary>
        /// A lenient mapper that never casts an out-of-range number into an enum. Each nullable
        /// column is read through GetIntNullable and assigned only when it has a value that is a
        /// defined enum member; otherwise the property keeps its default. Only operation_id and
        /// operation_type are read with direct casts, so those two must be non-NULL ints.
        /// </summary>
        private static OperationResult ToFirmwareOperationResult(IDataReader reader)
        {
            OperationResult result = new OperationResult();

            result.OperationId = (int)reader["operation_id"];

            // For example, a progress value with no matching OperationProgress member is ignored,
            // and Progress stays at the enum default instead of holding an unnamed value.
            var progressValue = (int?)reader.GetIntNullable("operation_progress");

            if (progressValue.HasValue && Enum.IsDefined(typeof(OperationProgress), progressValue))
            {
                result.Progress = (OperationProgress)progressValue.Value;
            }

            var retryValue = (int?)reader.GetIntNullable("retry_attempts");
            
            if(retryValue!=null)
            {
                result.RetriesAttempted = retryValue.Value;
            }


            var opType = (int)reader["operation_type"];

            if (Enum.IsDefined(typeof(OperationType), opType))
            {
                result.OperationType = (OperationType)opType;
            }

            var operationStatus = (int?)reader.GetIntNullable("operation_status_id");

            if(operationStatus.HasValue && Enum.IsDefined(typeof(OperationStatus), operationStatus.Value))
            {
                result.Status = (OperationStatus)operationStatus.Value;
            }

            var operationStatusInfo = (int?)reader.GetIntNullable("operation_status_info");

            if (operationStatusInfo.HasValue && Enum.IsDefined(typeof(OperationStatusInfo), operationStatusInfo.Value))
            {
                result.StatusInfo = (OperationStatusInfo)operationStatusInfo.Value;
            }

            return result;
        }
        /// <summary>
        /// The shared row loop behind most public methods. It calls Read until the reader runs out
        /// and passes the same reader, now positioned on the current row, to func, which must read
        /// columns only and never advance the reader itself. An empty reader yields an empty list.
        /// The reader is neither closed nor moved to a next result set, so the caller owns its
        /// lifetime.
        /// </summary>
        internal static List<T> Map<T>(IDataReader reader, Func<IDataReader, T> func)
        {
            var items = new List<T>();
            while (reader.Read())
            {
                var t = func(reader);
                items.Add(t);
            }

            return items;
        }

        /// <summary>
        /// Looks up the column by name before checking for NULL, so a missing column throws instead
        /// of returning false; IsFieldExist is the check for presence.
        /// </summary>
        public bool IsFieldNull(IDataReader reader, string fieldName)
        {
            return reader.IsDBNull(reader.GetOrdinal(fieldName));
        }
    }
}
