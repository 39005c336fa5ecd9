/*
 * Holds the SQL text used by the task data layer. It covers creating tasks with their view,
 * device, trigger and timeline rows, and tracking per-target work in the Operations and
 * TempOperations tables. It also covers the paged task lists, statistics counts, schedule and
 * trigger conflict checks, and stale-task cleanup. The four list variants share one template, and
 * each fills {StatusFilter}, {AdditionalSelectColumns} and {AdditionalJoins} once when the type
 * loads; TaskListQueries then hands them out by list key. The insert statements return the new key
 * through OUTPUT, and the task_id from InsertTaskQuery is the @taskId that the mapping, trigger,
 * timeline and operation inserts bind. Status numbers agree across the statements: the lists treat
 * 0 as scheduled, 1 and 4 as active, and 2, 3, 5 and 7 as completed.
 */
namespace OBROVIK.DataAccess.Data.Task.DBQuery
{
    /// <summary>
    /// SQL text for task, operation, timeline and conflict data access. Parameter names in each
    /// statement must match the names the caller binds.
    /// </summary>
    internal class DBQueries
    {
        /// <summary>
        /// Finds an operation by the triple of task, operation type and target. If several
        /// Operations rows share that triple, every one of their ids is returned. An empty result
        /// means no operation of that type exists for that target in the task.
        /// </summary>
        internal const string SelectOperationIdQuery = @"SELECT [operation_id]
              FROM [Operations]
              WHERE task_id = @taskId
              AND operation_type = @operationType
              AND target = @target
            ";
internal const string SelectViewNameQuery = @"SELECT name AS view_name 
        FROM ViewTree 
        WHERE view_id=@viewId";
/// <summary>
/// The interface is matched on the device's current ip_address, so only that interface's address is
/// returned.
/// </summary>
internal const string SelectDeviceInfoQuery = @"SELECT ""serial_number"", ""model_name"", ""DeviceNetworkInterfaces"".""ip_address""
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" = @deviceId";
        /// <summary>
        /// Same lookup as SelectOperationIdQuery, run against TempOperations. The two tables have
        /// separate operation_id values, so an id from one must not be used in the other's update
        /// statements.
        /// </summary>
        internal const string SelectTempOperationIdQuery = @" SELECT [operation_id]
              FROM [TempOperations]
              WHERE task_id = @taskId
              AND operation_type = @operationType
              AND target = @target
            ";
        internal const string ToggleTasksQuery = @"Update [Tasks]
              Set [isEnable] = @toggle
              WHERE [task_id] IN (@taskIds)
            ";
        /// <summary>
        /// Returns one job_id per matching task. A task never passed to SetJobIdQuery, or cleared
        /// by ClearJobIdsQuery, gives NULL. The result carries no task_id and has no ORDER BY, so
        /// rows cannot be paired back to the input ids by position. Two tasks sharing a job give
        /// the same value twice.
        /// </summary>
        internal const string SelectJobIdsQuery = @"SELECT [job_id]
              FROM [Tasks]
              WHERE [task_id] IN (@taskIds)";
        /// <summary>
        /// Detaches the tasks from their jobs. DeleteStaleNonPersistentTasksQuery then treats them
        /// as having no registered job.
        /// </summary>
        internal const string ClearJobIdsQuery = @"Update [Tasks]
              Set [job_id] = NULL
              WHERE [task_id] IN (@taskIds)
            ";
        /// <summary>
        /// Fills the job_id left NULL by InsertTaskQuery for one task. While that value is listed
        /// as a JOB_NAME in QRTZ_TRIGGERS, DeleteStaleNonPersistentTasksQuery keeps the task even
        /// after its five-day limit.
        /// </summary>
        internal const string SetJobIdQuery = @"Update [Tasks]
              Set [job_id] = @jobId
              WHERE [task_id] = @taskId";
        /// <summary>
        /// Full Tasks rows for the listed ids. Ids with no row are simply absent, and the row order
        /// is unspecified because there is no ORDER BY.
        /// </summary>
        internal const string SelectTasksByIdsQuery = @"SELECT *
              FROM [Tasks]
              WHERE [task_id] IN (@taskIds)";
        /// <summary>
        /// Returns every persistent task in any status, unpaged and unfiltered. It returns only
        /// Tasks columns, without the model_name, target_type or device columns that the list
        /// projection derives.
        /// </summary>
        internal const string SelectPersistentTasksQuery = @"select * from tasks where isPersistent=1";
        /// <summary>
        /// Shared projection for the task lists. model_name shows the view name when exactly one
        /// view is mapped. With exactly one device it shows that device's model. With several
        /// devices it shows the count as text, for example "3". Otherwise it shows '0'. target_type
        /// follows the same checks in the same order: 1 for one view, 2 for one device, 0
        /// otherwise.
        /// </summary>
        internal const string TaskListBaseQuery = @"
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
    ""isPersistent""=1 {StatusFilter}";
        /// <summary>
        /// The list shown to users is built here. {OrderByAndSortColumnAndOrder}, {SearchColumns},
        /// {Start} and {End} are replaced as plain text before the query runs, so only column names
        /// and numbers the caller controls may go into them. Rows are numbered after the search
        /// filter is applied, so [Total] is the filtered count before paging. BETWEEN includes both
        /// ends: Start=11 and End=20 return 10 rows.
        /// </summary>
        internal const string TaskListPagedQuery = @"
SELECT * FROM (
	SELECT *, 
		ROW_NUMBER() OVER ({OrderByAndSortColumnAndOrder}) AS [rowNumber],
		COUNT(*) OVER() [Total]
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
	WHERE {SearchColumns}) AS T
WHERE [rowNumber] BETWEEN {Start} AND {End}
ORDER BY [rowNumber]";
        /// <summary>
        /// All persistent tasks in any status. Each placeholder is removed once when the type
        /// loads, so only the ordering, search and paging placeholders are left for the caller.
        /// </summary>
        internal static readonly string AllTasksQuery = @"
SELECT * FROM (
	SELECT *, 
		ROW_NUMBER() OVER ({OrderByAndSortColumnAndOrder}) AS [rowNumber],
		COUNT(*) OVER() [Total]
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
	WHERE {SearchColumns}) AS T
WHERE [rowNumber] BETWEEN {Start} AND {End}
ORDER BY [rowNumber]".Replace("{StatusFilter}", "").Replace("{AdditionalSelectColumns}", "").Replace("{AdditionalJoins}", "");

        /// <summary>
        /// Scheduled list: persistent tasks still in status 0.
        /// </summary>
        internal static readonly string ScheduledTasksQuery = @"
SELECT * FROM (
	SELECT *, 
		ROW_NUMBER() OVER ({OrderByAndSortColumnAndOrder}) AS [rowNumber],
		COUNT(*) OVER() [Total]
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
	WHERE {SearchColumns}) AS T
WHERE [rowNumber] BETWEEN {Start} AND {End}
ORDER BY [rowNumber]".Replace("{StatusFilter}", "AND status_id=0").Replace("{AdditionalSelectColumns}", "").Replace("{AdditionalJoins}", "");

        /// <summary>
        /// Returns the ids of task_type 4 tasks in status 1 or 4, the same two statuses the active
        /// list shows. It returns an empty set when no such task is running, and it does not check
        /// isPersistent.
        /// </summary>
        internal static string SelectActiveType4TaskIdsQuery = @"SELECT ""task_id""
              FROM ""Tasks""
              WHERE ""task_type"" = 4 AND ""status_id"" IN (1, 4)";

        /// <summary>
        /// Completed list: status 2, 3, 5 or 7, the same statuses that SetTasksStatusFourQuery
        /// leaves alone and that SelectOpenTaskIdsByTypeQuery treats as closed.
        /// </summary>
        internal static readonly string CompletedTasksQuery = @"
SELECT * FROM (
	SELECT *, 
		ROW_NUMBER() OVER ({OrderByAndSortColumnAndOrder}) AS [rowNumber],
		COUNT(*) OVER() [Total]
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
	WHERE {SearchColumns}) AS T
WHERE [rowNumber] BETWEEN {Start} AND {End}
ORDER BY [rowNumber]".Replace("{StatusFilter}", "AND status_id IN (2,3,5,7)").Replace("{AdditionalSelectColumns}", "").Replace("{AdditionalJoins}", "");
        /// <summary>
        /// Active list: status 1 or 4, plus progress, an estimated time_remaining and retryCheck.
        /// Both joins are INNER, so an active task with no Operations rows does not appear in this
        /// list.
        /// </summary>
        internal static readonly string ActiveTasksQuery = @"
SELECT * FROM (
	SELECT *, 
		ROW_NUMBER() OVER ({OrderByAndSortColumnAndOrder}) AS [rowNumber],
		COUNT(*) OVER() [Total]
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
	WHERE {SearchColumns}) AS T
WHERE [rowNumber] BETWEEN {Start} AND {End}
ORDER BY [rowNumber]".Replace("{StatusFilter}", "AND status_id IN (1,4)").Replace("{AdditionalSelectColumns}", @"
,counts.progress
,(CASE 
	WHEN counts.progress > 0 THEN (((CAST((100 - counts.progress) AS DECIMAL(9, 2)) / CAST(counts.progress AS DECIMAL(9, 2)))) * DATEDIFF(ms, start_time, GETUTCDATE()))
	WHEN counts.progress = 0 THEN 0
	END) AS time_remaining
,retryFlag.retryCheck").Replace("{AdditionalJoins}", @"
INNER JOIN (
	SELECT task_id, (SUM(operation_progress) / COUNT(target)) AS progress
	FROM [Operations]
	GROUP BY task_id
	) AS counts ON tasks.task_id = counts.task_id
INNER JOIN (
	SELECT task_id, (SUM(InRetryMode)) AS retryCheck
	FROM [Operations]
	GROUP BY task_id
	) AS retryFlag ON tasks.task_id = retryFlag.task_id");

        /// <summary>
        /// Static field initializers run in textual order, so this dictionary must stay below
        /// AllTasksQuery, ScheduledTasksQuery, CompletedTasksQuery and ActiveTasksQuery; placed
        /// above them, it would store null values. The empty-string key selects the all-tasks list.
        /// A TaskTypeConstant value equal to another key, or to the empty string, would make the
        /// collection initializer throw during type initialization.
        /// </summary>
        internal static readonly global::System.Collections.Generic.Dictionary<string, string> TaskListQueries = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { string.Empty, AllTasksQuery },
            { OBROVIK.DataAccess.Data.Task.Models.TaskTypeConstant.Scheduled, ScheduledTasksQuery},
            { OBROVIK.DataAccess.Data.Task.Models.TaskTypeConstant.Completed, CompletedTasksQuery},
            { OBROVIK.DataAccess.Data.Task.Models.TaskTypeConstant.Active, ActiveTasksQuery },
            {
                // Uses the same SQL text as DeviceViewTasksQuery. Unlike the other entries, it has
                // none of the ordering, search or paging placeholders and binds @deviceIds, so
                // callers cannot treat every value in this dictionary alike.
                OBROVIK.DataAccess.Data.Task.Models.TaskTypeConstant.DeviceView, @"SELECT tasks.task_id, task_name, created_by, status_id, create_time, scheduled_time, taskJsonDefinition,start_time, isPersistent FROM [Tasks] as tasks
                        WHERE tasks.task_id IN (SELECT task_id FROM [TaskDeviceMapping] WHERE device_id IN (@deviceIds)"
            }
        };
        internal const string DeviceViewTasksQuery = @"SELECT tasks.task_id, task_name, created_by, status_id, create_time, scheduled_time, taskJsonDefinition,start_time, isPersistent FROM [Tasks] as tasks
                        WHERE tasks.task_id IN (SELECT task_id FROM [TaskDeviceMapping] WHERE device_id IN (@deviceIds)";
        /// <summary>
        /// Returns one full Tasks row, or no row for an unknown id.
        /// </summary>
        internal const string SelectTaskByIdQuery = "SELECT * FROM [Tasks] WHERE task_id =@taskId";
        /// <summary>
        /// Lists a task's operations with status, progress, retry count and target but without
        /// jsonResult, keeping the result small; SelectOperationsWithResultByTaskIdQuery adds
        /// jsonResult. Row order is unspecified.
        /// </summary>
        internal const string SelectOperationsByTaskIdQuery = "SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_status_info,operation_progress, target FROM [Operations] WHERE task_id = @taskId";
        internal const string SelectOperationsWithResultByTaskIdQuery = "SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_status_info, operation_progress, target, jsonResult  FROM [Operations] WHERE task_id = @taskId";
        internal const string SelectDeviceOperationsQuery = "SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_status_info, operation_progress FROM [Operations] WHERE task_id = @taskId AND target = @deviceId";
        /// <summary>
        /// Result form of the single-device lookup. It drops operation_status_info and adds
        /// jsonResult, so a caller that needs both columns must run this query and
        /// SelectDeviceOperationsQuery.
        /// </summary>
        internal const string SelectDeviceOperationsWithResultQuery = "SELECT operation_id, operation_type, retry_attempts, operation_status_id, operation_progress, jsonResult FROM [Operations] WHERE task_id = @taskId AND target = @deviceId";
        /// <summary>
        /// Sets status 5 on every listed task, whatever its current status.
        /// </summary>
        internal const string SetTasksStatusFiveQuery = "Update [Tasks] set status_id=5 where task_id IN (@taskIds)";
        /// <summary>
        /// Moves tasks to status 4 unless they already ended in 2, 3 or 7, so a late call does not
        /// reopen a finished task.
        /// </summary>
        internal const string SetTasksStatusFourQuery = "Update [Tasks] set status_id=4 where task_id IN (@taskIds) and status_id NOT IN (2,3,7)";
        /// <summary>
        /// finish_time and job_id start as NULL. job_id is filled later through SetJobIdQuery.
        /// OUTPUT returns the new task_id as a single-row result.
        /// </summary>
        internal const string InsertTaskQuery = @"INSERT INTO [Tasks]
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
        /// Ties a task to one view. The list projection shows the view name only when a task has
        /// exactly one such row. The by-task view conflict queries read view_id through a scalar
        /// subquery that fails if the task has more than one row.
        /// </summary>
        internal const string InsertTaskViewMappingQuery = @"INSERT INTO [TaskViewMapping]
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
        internal const string InsertTriggerDataQuery = @"INSERT INTO [TriggerData]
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
        /// Maps a task to a device. These rows feed the device count and model shown in the task
        /// lists, the per-device status report, and the device schedule, overlap and recurring
        /// conflict checks. The list projection leaves out mappings whose device is listed in
        /// DeviceDeletedInfo.
        /// </summary>
        internal const string InsertTaskDeviceMappingQuery = @"INSERT INTO [TaskDeviceMapping]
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
        /// Trigger-side device mapping, kept apart from TaskDeviceMapping. The list's
        /// taskDeviceTrigger count and the device trigger conflict queries read this table. The
        /// device schedule and overlap conflict queries do not read it.
        /// </summary>
        internal const string InsertTriggerTaskDeviceMappingQuery = @"INSERT INTO [TriggerTaskDeviceMapping]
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
        /// Returns devices from TaskDeviceMapping only. Devices mapped through
        /// TriggerTaskDeviceMapping come from SelectTriggerTaskDeviceIdsQuery.
        /// </summary>
        internal const string SelectTaskDeviceIdsQuery = @"SELECT device_id from TaskDeviceMapping where task_id=@taskId";
        /// <summary>
        /// Trigger counterpart of SelectTaskDeviceIdsQuery. It returns nothing for a task whose
        /// devices are mapped only through TaskDeviceMapping.
        /// </summary>
        internal const string SelectTriggerTaskDeviceIdsQuery = @"SELECT device_id from TriggerTaskDeviceMapping where task_id=@taskId";
        /// <summary>
        /// start_time uses server UTC time. jsonResult stays NULL until the operation is completed.
        /// </summary>
        internal const string InsertOperationQuery = @"INSERT INTO [Operations]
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
        /// For operations recorded as already finished: start_time and finish_time are both set to
        /// the same server UTC time.
        /// </summary>
        internal const string InsertFinishedOperationQuery = @"INSERT INTO [Operations]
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
        /// <summary>
        /// TempOperations rows carry no start or finish time, unlike Operations.
        /// </summary>
        internal const string InsertTempOperationQuery = @"INSERT INTO [TempOperations]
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
        /// Rewrites the editable fields of one task. Status, flags, job_id, mappings and timeline
        /// rows are left as they are, so changing targets or schedule slots needs the mapping and
        /// timeline statements as well. create_time is replaced by the caller's value; the
        /// scheduled and immediate counts compare it with scheduled_time, so equal values move the
        /// task into the immediate count.
        /// </summary>
        internal const string UpdateTaskQuery = @"UPDATE [Tasks]
           SET  [task_name] =   @taskName,     
                [task_description] = @taskDescription,        
                [create_time] =  @createTime,
                [scheduled_time] = @scheduledTime,    
                [taskJsonDefinition] = @taskJsonDef 
           WHERE
                task_id = @taskId;";
        /// <summary>
        /// Removes Tasks rows for the listed ids. No other table is named in this statement. Ids
        /// that match no row are ignored.
        /// </summary>
        internal const string DeleteTasksQuery = "DELETE FROM [Tasks] WHERE task_id IN (@taskIds)";
        /// <summary>
        /// Returns task_id with each status_id, so the caller can match every status to its task.
        /// Tasks missing from the table simply do not appear.
        /// </summary>
        internal const string SelectTaskStatusesQuery = "SELECT task_id, status_id FROM [Tasks] WHERE task_id IN (@taskIds)";
        /// <summary>
        /// Writes progress for one operation without changing its status. The active list computes
        /// a task's progress as SUM(operation_progress) / COUNT(target). For example, three
        /// operations at 100, 50 and 0 give progress 50; after 60000 ms since start_time,
        /// time_remaining is (100 - 50) / 50 * 60000 = 60000 ms.
        /// </summary>
        internal const string UpdateOperationProgressQuery = @"UPDATE [Operations]
           SET  [operation_progress] =   @progress
           WHERE
                operation_id = @id;";
        /// <summary>
        /// TempOperations counterpart of UpdateOperationProgressQuery. The active list reads only
        /// Operations, so this progress is seen through the temp progress and status queries, and
        /// through SelectTaskDeviceStatusQuery when no Operations row exists for the device.
        /// </summary>
        internal const string UpdateTempOperationProgressQuery = @"UPDATE [TempOperations]
           SET  [operation_progress] =   @progress
           WHERE
                operation_id = @id;";
        /// <summary>
        /// finish_time is stamped with server UTC time, not a caller value.
        /// </summary>
        internal const string CompleteOperationQuery = @"UPDATE [Operations]
           SET  [operation_status_id] =   @statusId,
                [operation_progress]=@progress,
                [jsonResult]=@result,
                [operation_status_info]=@operationStatusInfo,
                [finish_time] = GETUTCDATE()
           WHERE
                operation_id = @id;";
        /// <summary>
        /// Clears InRetryMode, so the operation no longer adds to retryCheck in the active list.
        /// </summary>
        internal const string UpdateOperationStatusQuery = @"UPDATE [Operations]
               SET  [operation_status_id] = @statusId,
                    [operation_progress]= @progress,
                    [InRetryMode]=0,
                    [operation_status_info]= @operationStatusInfo
               WHERE
                    operation_id = @id;
            ";
        /// <summary>
        /// Temp counterpart of UpdateOperationStatusQuery. Unlike that statement, it writes no
        /// InRetryMode flag, since no temp statement here uses one.
        /// </summary>
        internal const string UpdateTempOperationStatusQuery = @"Update [TempOperations]
          SET    [operation_status_id] = @statusId,
                 [operation_progress]= @progress,
                 [operation_status_info]= @operationStatusInfo
          WHERE
                 [operation_id] = @id;
        ";
        internal const string CompleteTempOperationQuery = @"UPDATE [TempOperations]
           SET  
                [operation_status_id] =   @statusId,
                [jsonResult]= @result,
                [operation_progress]= @progress,
                [operation_status_info] = @statusInfo
           WHERE
                operation_id = @id;";
        /// <summary>
        /// Records a failed attempt. It sets status 3, flags InRetryMode and stamps finish_time, so
        /// a retrying operation counts as failed until UpdateOperationStatusQuery clears the flag.
        /// </summary>
        internal const string SetOperationRetryQuery = @"UPDATE [Operations]
           SET  [retry_attempts] =   @retryAttempts,
                [operation_progress]=@progress,
                [operation_status_id]=3,
                [operation_status_info]=@operationStatusInfo,
                [InRetryMode]=1,
                [finish_time]=GETUTCDATE()
           WHERE
                operation_id = @id;";
        /// <summary>
        /// Records a retry on a temp row by setting retry_attempts and status 3 only. Progress and
        /// status info keep their old values, and no retry flag is set, so
        /// SelectFailedTempOperationCountQuery counts the row as failed until a later status
        /// update.
        /// </summary>
        internal const string SetTempOperationRetryQuery = @"UPDATE [TempOperations]
           SET  [retry_attempts] =   @retryAttempts,
                [operation_status_id] =3
           WHERE
                operation_id = @id;";
        internal const string UpdateTaskFinishQuery = @"UPDATE [Tasks]
           SET  [status_id] =   @statusId,
                [finish_time]=@finishTime
           WHERE
                task_id = @id;";
        /// <summary>
        /// Sets status and start_time together. The active list's time_remaining uses DATEDIFF from
        /// start_time, which gives NULL when start_time is NULL. DeleteStaleActiveTasksQuery also
        /// ages tasks from start_time, so a task with NULL start_time never reaches its 20-day
        /// limit.
        /// </summary>
        internal const string UpdateTaskStartQuery = @"UPDATE [Tasks]
           SET  [status_id] =   @statusId,
                [start_time]=@startTime
           WHERE
                task_id = @id;";
        /// <summary>
        /// Counts operations in status 3. SetOperationRetryQuery also writes status 3, so
        /// operations waiting for a retry are included in this count.
        /// </summary>
        internal const string SelectFailedOperationCountQuery = @"Select count(*) as FailedCount from Operations where operation_status_id =3 
and task_id=@taskId;";
        /// <summary>
        /// Counts operations of the task in status 7, one of the statuses the completed list and
        /// SelectOpenTaskIdsByTypeQuery treat as closed.
        /// </summary>
        internal const string SelectSkippedOperationCountQuery = @"Select count(*) as SkippedCount from Operations where operation_status_id =7 
and task_id=@taskId;";
        /// <summary>
        /// Counts operations still in status 1, the status FinishProcessingOperationsQuery closes.
        /// A result of 0 means none of the task's operations is still in status 1.
        /// </summary>
        internal const string SelectProcessingOperationCountQuery = @"Select count(*) as ProcessingCount from Operations where operation_status_id =1 
and task_id=@taskId;";
        /// <summary>
        /// Temp counterpart of the processing count. It reads only TempOperations, so a task with
        /// rows in both tables needs both counts.
        /// </summary>
        internal const string SelectProcessingTempOperationCountQuery = @"Select count(*) as ProcessingCount from TempOperations where operation_status_id =1 
and task_id=@taskId;";
        /// <summary>
        /// Temp counterpart of the failed count. It includes rows marked by
        /// SetTempOperationRetryQuery, which also writes status 3.
        /// </summary>
        internal const string SelectFailedTempOperationCountQuery = @"Select count(*) as FailedCount from TempOperations where operation_status_id =3 
and task_id=@taskId;";
        internal const string SelectOperationInfoQuery = "Select task_id,target,retry_attempts from Operations where operation_id=@operationId;";
        /// <summary>
        /// TempOperations form of SelectOperationInfoQuery, paired with SetTempOperationRetryQuery,
        /// which also overwrites retry_attempts.
        /// </summary>
        internal const string SelectTempOperationInfoQuery = "Select task_id,target,retry_attempts from TempOperations where operation_id=@operationId;";
        /// <summary>
        /// Returns progress per operation of one task, with operation_id so the values can be
        /// matched to rows updated through UpdateOperationProgressQuery.
        /// </summary>
        internal const string SelectOperationProgressQuery = "SELECT operation_id, operation_progress FROM [Operations] WHERE task_id = @taskId";

        /// <summary>
        /// Temp form of the per-operation progress read, matched to
        /// UpdateTempOperationProgressQuery.
        /// </summary>
        internal const string SelectTempOperationProgressQuery = "SELECT operation_id, operation_progress FROM [TempOperations] WHERE task_id = @taskId";

        /// <summary>
        /// Returns operations for several tasks with their timing columns. The result has no
        /// task_id or target, so rows cannot be grouped per task from this output alone.
        /// </summary>
        internal const string SelectOperationsByTaskIdsQuery = "SELECT operation_id, operation_status_id, operation_type, operation_progress, retry_attempts, start_time, finish_time FROM [Operations] WHERE task_id IN (@taskIds)";

        /// <summary>
        /// Temp form of the multi-task operation read. It has no time columns, since the temp
        /// insert stores none.
        /// </summary>
        internal const string SelectTempOperationsByTaskIdsQuery = "SELECT operation_id, operation_status_id, operation_type, operation_progress, retry_attempts FROM [TempOperations] WHERE task_id IN (@taskIds)";

        /// <summary>
        /// The comma join with Status acts as an inner join, so an operation whose
        /// operation_status_id has no Status row is left out. Sorting by target keeps each target's
        /// operations together.
        /// </summary>
        internal const string SelectOperationStatusReportQuery = @"Select Operations.operation_type,[Status].[status],Operations.target,Operations.target_type 
from Operations,[Status] where [Status].status_id=Operations.operation_status_id
and Operations.task_id=@taskId order by Operations.target";

        /// <summary>
        /// Device targets (target_type 0). The RIGHT JOIN keeps operations whose target has no
        /// DeviceBaseInfo row; their device columns come back NULL.
        /// </summary>
        internal const string SelectDeviceTargetResultsQuery = @"Select 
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
        /// Address targets (target_type 1) match either an interface IP or its host name. One
        /// operation can therefore yield several rows. An operation with no match still yields one
        /// row, with NULL device columns, because of the RIGHT JOIN.
        /// </summary>
        internal const string SelectAddressTargetResultsQuery = @"Select 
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
        /// Single-device form. The WHERE on DeviceBaseInfo.device_id drops the NULL rows that the
        /// RIGHT JOIN would otherwise keep.
        /// </summary>
        internal const string SelectDeviceTargetResultQuery = @"Select 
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
        /// Returns one row per operation, so an operation type repeated across targets appears
        /// several times.
        /// </summary>
        internal const string SelectOperationTypesQuery = "select operation_type from Operations where task_id=@taskId;";

        /// <summary>
        /// Temp form of the operation type list, also with one row per temp operation.
        /// </summary>
        internal const string SelectTempOperationTypesQuery = "select operation_type from TempOperations where task_id=@taskId;";

        /// <summary>
        /// ISNULL returns '' instead of NULL, so callers never receive a NULL jsonResult.
        /// </summary>
        internal const string SelectTempOperationResultsQuery = "SELECT target, isnull(jsonResult,'') as jsonResult FROM [dbo].[TempOperations] WHERE task_id = @TaskId;";

        /// <summary>
        /// One row per mapped device of the task. ISNULL prefers the Operations value and falls
        /// back to TempOperations, so a device reported in both shows the Operations state.
        /// </summary>
        internal const string SelectTaskDeviceStatusQuery = @"SELECT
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
        /// Temp operations of one task with status info but without jsonResult.
        /// SelectTempOperationResultsQuery returns the results.
        /// </summary>
        internal const string SelectTempOperationsByTaskIdQuery = @"SELECT ""operation_id"", ""operation_type"", ""retry_attempts"", ""operation_progress"", ""operation_status_id"", ""operation_status_info"" FROM ""TempOperations"" where ""task_id"" = @taskId";
        /// <summary>
        /// Counts Operations rows per task across the whole table. Tasks with no operations are
        /// absent from the result rather than shown with 0.
        /// </summary>
        internal const string SelectOperationCountPerTaskQuery = "select count(*) as OperationCountInTask, task_id from Operations group by task_id";
        /// <summary>
        /// Counts TaskDeviceMapping rows per task. Unlike the list projection, it includes devices
        /// listed in DeviceDeletedInfo, and tasks with no mapping are absent.
        /// </summary>
        internal const string SelectDeviceCountPerTaskQuery = "select count(*) as DeviceCountInTask, task_id from TaskDeviceMapping group by task_id";
        /// <summary>
        /// Unscheduled means no scheduled_time and no job_id.
        /// </summary>
        internal const string SelectUnscheduledTaskCountQuery = @"select count(*) as TaskCount from tasks where scheduled_time is NULL and job_id is null
and status_id=0 and isPersistent=1";
        /// <summary>
        /// Scheduled means scheduled_time is set and differs from create_time. A task with equal
        /// times is counted as immediate by SelectImmediateTaskCountSinceQuery.
        /// </summary>
        internal const string SelectScheduledTaskCountQuery = @"select count(*) as TaskCount from tasks where create_time<>scheduled_time and scheduled_time is not NULL
and status_id=0 and isPersistent=1";
        internal const string SelectUnscheduledTaskCountSinceQuery = @"select count(*) as TaskCount from tasks where scheduled_time is NULL and job_id is null
and status_id=0 and isPersistent=1 and create_time>=@dateParam";
        internal const string SelectScheduledTaskCountSinceQuery = @"select count(*) as TaskCount from tasks where create_time<>scheduled_time and scheduled_time is not NULL
and status_id=0 and isPersistent=1 and create_time>=@dateParam";
        internal const string SelectTaskCountSinceQuery = @"select count(*) as TaskCount from tasks where isPersistent=1 and create_time>=@dateParam";
        /// <summary>
        /// Immediate tasks are those whose scheduled_time equals create_time. A NULL scheduled_time
        /// never compares equal, so unscheduled tasks are excluded. Unlike the scheduled and
        /// unscheduled counts, this count does not filter on status.
        /// </summary>
        internal const string SelectImmediateTaskCountSinceQuery = @"select count(*) as TaskCount from tasks where isPersistent=1 
and create_time=scheduled_time and create_time>=@dateParam";
        internal const string SelectDeviceCountPerTaskSinceQuery = @"select count(*) as DeviceCount, TaskDeviceMapping.task_id,Tasks.start_time,Tasks.finish_time from TaskDeviceMapping,Tasks
where TaskDeviceMapping.task_id=Tasks.task_id and Tasks.isPersistent=1 and create_time>=@dateParam
 group by TaskDeviceMapping.task_id,Tasks.start_time,Tasks.finish_time";
        /// <summary>
        /// COUNT over the CASE counts only status-3 rows, but every operation type and task pair
        /// still appears, with 0 where nothing failed.
        /// </summary>
        internal const string SelectFailedCountPerOperationTypeSinceQuery = @"select Operations.operation_type,Tasks.task_id,COUNT(CASE WHEN Operations.operation_status_id = 3  THEN 1 ELSE NULL END) AS FailedCount  from Operations,Tasks 
	 where Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam
	  group by Operations.operation_type,Tasks.task_id";
        /// <summary>
        /// Non-persistent tasks in status 2 or 3 with temp operations of types 20-23. GROUP BY
        /// returns one row per task and type.
        /// </summary>
        internal const string SelectNonPersistentTaskTimesQuery = @"select Tasks.task_id,TempOperations.operation_type,Tasks.start_time, Tasks.finish_time from Tasks, TempOperations
where Tasks.task_id=TempOperations.task_id and Tasks.isPersistent=0 and Tasks.status_id in (2,3)
and TempOperations.operation_type in(20,21,22,23) 
group by TempOperations.operation_type,Tasks.task_id,Tasks.start_time, Tasks.finish_time";
        /// <summary>
        /// Returns one row per failed type-8 operation on a device target (target_type 0), so a
        /// task with two such failures appears twice. finish_time comes from the task, not the
        /// operation.
        /// </summary>
        internal const string SelectFailedType8OperationsSinceQuery = @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type=8 and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";
        /// <summary>
        /// Type-9 form of the same failure list.
        /// </summary>
        internal const string SelectFailedType9OperationsSinceQuery = @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type=9 and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";
        /// <summary>
        /// Type-10 form of the same failure list.
        /// </summary>
        internal const string SelectFailedType10OperationsSinceQuery = @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type=10 and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";
        internal const string SelectFailedType8And9OperationsSinceQuery = @"select Operations.operation_type, Tasks.task_id,Tasks.finish_time from Operations,Tasks where Operations.operation_status_id=3
and Operations.operation_type in (8,9) and Operations.target_type=0 and Operations.task_id=Tasks.task_id and Tasks.create_time>=@dateParam";
        /// <summary>
        /// Removes non-persistent tasks created more than 5 days ago that have a scheduled time and
        /// no job_id still named in QRTZ_TRIGGERS. Tasks whose job is still registered there are
        /// kept.
        /// </summary>
        internal const string DeleteStaleNonPersistentTasksQuery = "DELETE FROM Tasks WHERE isPersistent = 0 AND scheduled_time is not NULL AND create_time < DATEADD(day, -5, GETUTCDATE()) AND (job_id IS NULL OR job_id NOT IN (SELECT JOB_NAME FROM QRTZ_TRIGGERS))";

        /// <summary>
        /// Returns task and device pairs for several tasks. Because task_id is included, the caller
        /// can group devices per task, unlike SelectTaskDeviceIdsQuery.
        /// </summary>
        internal const string SelectTaskDeviceMappingsQuery = @"SELECT task_id, device_id FROM TaskDeviceMapping WHERE task_id in (@taskIds)";
        /// <summary>
        /// Returns tasks in status 4, the status SetTasksStatusFourQuery writes. There is no
        /// isPersistent or type filter.
        /// </summary>
        internal const string SelectStatusFourTaskIdsQuery = " SELECT task_id FROM Tasks WHERE  status_id = 4";

        internal const string SelectDeviceTriggerConflictsQuery = @"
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

        /// <summary>
        /// View form of the trigger conflict check. It matches a single view_id instead of a device
        /// list.
        /// </summary>
        internal const string SelectViewTriggerConflictsQuery = @"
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

        internal const string SelectViewScheduleConflictsQuery = @"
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
                AND T.isPersistent = 1
                AND T.[task_id] <> @taskId
            ";

        internal const string SelectDeviceScheduleConflictsQuery = "select tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time AS scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id  INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE tdm.device_id in (@deviceIds) AND tasks.status_id IN (1, 4) AND tasks.isPersistent = 1 AND tasks.task_id <> @taskId UNION select tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time AS scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id AND tdm.device_id in (@deviceIds) INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE tasks.status_id IN (0) AND  tasks.isPersistent = 1 AND TML.schedule_time >= @currentTime AND TML.schedule_time <= @endTime AND tasks.task_id <> @taskId ";

        internal const string SelectDeviceRunningConflictsQuery = "select tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time AS scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id  INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE TML.schedule_time >= @currentTime AND TML.schedule_time <= @realTime AND tasks.status_id IN (1, 4) AND tdm.device_id in (@deviceIds) AND tasks.task_id <> @taskId UNION select  tasks.task_id, tasks.taskJsonDefinition, tasks.task_name, tasks.create_time, tasks.created_by, TML.schedule_time as scheduled_time, device.model_name AS [target] from [dbo].[Tasks] as tasks INNER JOIN [dbo].TaskDeviceMapping as tdm ON tdm.task_id = tasks.task_id  INNER JOIN [TasksTimeline] AS TML ON TML.task_id=tasks.task_id INNER JOIN [dbo].DeviceBaseInfo as device ON device.device_id = tdm.device_id WHERE TML.schedule_time >= @currentTime AND TML.schedule_time <= @endTime AND tasks.status_id IN (0) AND  tasks.isPersistent = 1 AND tdm.device_id in (@deviceIds) AND tasks.task_id <> @taskId ";

        /// <summary>
        /// TaskViewMapping is joined through TD.task_id, so task_view_mapping_id is filled only
        /// when the task also has a TriggerData row.
        /// </summary>
        internal const string SelectTaskTargetInfoQuery = @"
                SELECT T.status_id,
                       T.schedule_type,
	                   TD.task_id,
                       TD.trigger_data_id,
                       TVM.task_view_mapping_id
                FROM Tasks AS T
                LEFT JOIN TriggerData AS TD ON TD.task_id = t.task_id
                LEFT JOIN TaskViewMapping AS TVM ON TD.task_id = TVM.task_id
                WHERE t.task_id = @taskId
            ";

        internal static string SelectDeviceFinishedOverlapsByTaskQuery = @"
                SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TML.schedule_time AS scheduled_time,
	                   D.[model_name] AS [target]
                FROM Tasks AS T
                INNER JOIN TaskDeviceMapping AS TDM ON T.task_id = TDM.task_id
                INNER JOIN [TasksTimeline] AS TML ON TML.task_id=T.task_id
                INNER JOIN DeviceBaseInfo AS D ON TDM.device_id = D.device_id
                WHERE TDM.device_id IN (
	                SELECT TDM1.device_id
	                FROM TaskDeviceMapping AS TDM1
	                WHERE TDM1.task_id = @taskId
                )
                AND T.status_id IN (2, 3, 5)
                AND T.isPersistent = 1 AND T.task_id<>@taskId
                AND T.start_time <= (SELECT T1.finish_time FROM Tasks AS T1 WHERE T1.task_id = @taskId)
                AND T.finish_time >= (SELECT T1.start_time FROM Tasks AS T1 WHERE T1.task_id = @taskId)
            ";

        internal static string SelectDeviceActiveTasksByTaskQuery = @"
                SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TML.schedule_time AS scheduled_time,
	                   D.[model_name] AS [target]
                FROM Tasks AS T
                INNER JOIN TaskDeviceMapping AS TDM ON T.task_id = TDM.task_id
                INNER JOIN [TasksTimeline] AS TML ON TML.task_id=T.task_id
                INNER JOIN DeviceBaseInfo AS D ON TDM.device_id = D.device_id
                WHERE TDM.device_id IN (
	                SELECT TDM1.device_id
	                FROM TaskDeviceMapping AS TDM1
	                WHERE TDM1.task_id = @taskId
                )
                AND T.status_id IN (1, 4)
                AND T.isPersistent = 1 AND T.task_id<>@taskId
            ";

        /// <summary>
        /// Schedule conflicts for an existing task, measured around its own timeline time t.
        /// Running tasks (1, 4) conflict if scheduled in [t-1 min, t). Pending tasks (0) conflict
        /// if scheduled in [t-1 min, t+1 min]. For t = 10:00 these are 09:59 up to but not
        /// including 10:00, and 09:59 to 10:01. Each scalar subquery must yield at most one row;
        /// SQL Server raises an error if it yields more.
        /// </summary>
        internal static string SelectDeviceScheduleConflictsByTaskQuery = @"
                SELECT T.task_id,
                       T.taskJsonDefinition, 
	                   T.task_name, 
	                   T.create_time, 
	                   T.created_by, 
	                   TML.schedule_time AS scheduled_time, 
	                   D.model_name AS [target]
                FROM [Tasks] AS T
                INNER JOIN TaskDeviceMapping AS TDM ON TDM.task_id = T.task_id
                INNER JOIN [TasksTimeline] AS TML ON TML.task_id=T.task_id
                INNER JOIN DeviceBaseInfo AS D ON D.device_id = TDM.device_id
                WHERE TDM.device_id IN (
	                SELECT TDM1.device_id
	                FROM TaskDeviceMapping AS TDM1
	                WHERE TDM1.task_id = @taskId
                )
                AND (
		                (
		                TML.schedule_time >= DATEADD(minute, -1, (SELECT TML1.schedule_time FROM TasksTimeline AS TML1 WHERE TML1.task_id = @taskId))
		                AND TML.schedule_time < (SELECT TML1.schedule_time FROM TasksTimeline AS TML1 WHERE TML1.task_id = @taskId)
		                AND T.status_id IN (1,4)
		                )
		                OR
		                (
		                TML.schedule_time >= DATEADD(minute, -1, (SELECT TML1.schedule_time FROM TasksTimeline AS TML1 WHERE TML1.task_id = @taskId))
		                AND TML.schedule_time <= DATEADD(minute, 1, (SELECT TML1.schedule_time FROM TasksTimeline AS TML1 WHERE TML1.task_id = @taskId)) 
		                AND T.status_id = 0
		                )
	                )
                AND T.isPersistent = 1 AND T.task_id<>@taskId
            ";

        /// <summary>
        /// View version of the ±1 minute window, regardless of status. The task must have one
        /// timeline row and one view mapping for the scalar subqueries to succeed.
        /// </summary>
        internal static string SelectViewScheduleConflictsByTaskQuery = @"
                SELECT T.[task_id],
                       T.[taskJsonDefinition],
	                   T.[task_name],
	                   T.[create_time],
	                   T.[created_by],
	                   TML.schedule_time AS scheduled_time,
	                   DLV.[name] as [target]
                FROM [Tasks] AS T
                INNER JOIN [TaskViewMapping] AS TVM ON TVM.task_id = T.[task_id]
                INNER JOIN [TasksTimeline] AS TML ON TML.task_id=T.[task_id]
                INNER JOIN [ViewTree] AS DLV ON DLV.[view_id] = TVM.[view_id]
                WHERE TML.schedule_time >= DATEADD(minute, -1, (SELECT TML1.schedule_time FROM TasksTimeline AS TML1 WHERE TML1.task_id = @taskId))
                AND TML.schedule_time <= DATEADD(minute, 1,(SELECT TML1.schedule_time FROM TasksTimeline AS TML1 WHERE TML1.task_id = @taskId))
                AND TVM.[view_id] = (SELECT TVM1.view_id FROM [TaskViewMapping] TVM1 WHERE TVM1.task_id = @taskId)
                AND T.isPersistent = 1 AND T.task_id<>@taskId
            ";

        internal static string SelectViewTriggerConflictsByTaskQuery = @"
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
                WHERE TD.[trigger_type] = (SELECT TD1.trigger_type FROM [TriggerData] AS TD1 WHERE TD1.task_id = @taskId)
                AND TD.[trigger_settings] = (SELECT TD1.trigger_settings FROM [TriggerData] AS TD1 WHERE TD1.task_id = @taskId)
                AND TVM.[view_id] = (SELECT TVM1.view_id FROM [TaskViewMapping] TVM1 WHERE TVM1.task_id = @taskId)
                AND T.isPersistent = 1 AND T.task_id<>@taskId
            ";

        /// <summary>
        /// Returns only the JSON definition of one task, or no row for an unknown id.
        /// </summary>
        internal static string SelectTaskJsonDefinitionQuery = @"select [taskJsonDefinition] from [Tasks] where [task_id] = @taskId";
        /// <summary>
        /// Device form read from the stored task. Device overlap uses the task's own trigger device
        /// mappings.
        /// </summary>
        internal static string SelectDeviceTriggerConflictsByTaskQuery = @"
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
                WHERE TD.[trigger_type] = (SELECT TD1.trigger_type FROM [TriggerData] AS TD1 WHERE TD1.task_id = @taskId)
                AND TD.[trigger_settings] = (SELECT TD1.trigger_settings FROM [TriggerData] AS TD1 WHERE TD1.task_id = @taskId)
                AND TTDM.[device_id] IN 
	                (
	                 SELECT TTDM1.device_id
	                 FROM TriggerTaskDeviceMapping AS TTDM1
	                 WHERE TTDM1.task_id = @taskId
	                )
                AND T.isPersistent = 1 AND T.task_id<>@taskId
            ";

        /// <summary>
        /// Adds one planned run time for a task; a task can hold several rows, one per slot. It has
        /// no OUTPUT clause, so the caller gets only an affected-row count. These rows drive the
        /// schedule, overlap and recurring conflict queries and UpdateNextScheduledTimeQuery.
        /// </summary>
        internal const string InsertTaskTimelineQuery = @"INSERT INTO [TasksTimeline]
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
        /// DATEDIFF(dd) counts midnight boundaries crossed, not full 24-hour spans. A task started
        /// at 23:59 already counts as 1 day at 00:00.
        /// </summary>
        internal static string DeleteStaleActiveTasksQuery = @"Delete from Tasks where status_id in (1,4) and DATEDIFF(dd, start_time, GETUTCDATE()) >= 20";
        /// <summary>
        /// Latest timeline slot of the task. It returns no row when the task has no timeline
        /// entries.
        /// </summary>
        internal const string SelectLastScheduleTimeQuery = @"SELECT TOP 1 schedule_time from TasksTimeline where task_id=@taskId order by schedule_time DESC";
        internal const string SelectLastScheduleTimeForDayQuery = @"SELECT TOP 1 schedule_time from TasksTimeline where task_id=@taskId and DATEPART(dw,schedule_time)=@dayOfWeek order by schedule_time DESC";
        internal const string SelectDeviceRecurringConflictsQuery = @"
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

        internal const string SelectViewRecurringConflictsQuery = @"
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

        /// <summary>
        /// Recurring conflicts taken from the task's own timeline. The daily branch compares only
        /// the time of day (style 108, hh:mm:ss) and applies only when the task's schedule_type is
        /// 1. The weekly/monthly branch compares full timestamps to the second (style 120). Only
        /// future slots count, and MIN reports the earliest clashing slot of each other task.
        /// </summary>
        internal const string SelectDeviceRecurringConflictsByTaskQuery = @"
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
        /// View counterpart of the by-task recurring check. The view subquery must return a single
        /// view_id.
        /// </summary>
        internal const string SelectViewRecurringConflictsByTaskQuery = @"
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

        /// <summary>
        /// Returns the JSON definitions of running tasks (1 or 4) with no isPersistent filter, so
        /// unlike the active list it also returns non-persistent tasks.
        /// </summary>
        internal static string SelectActiveTaskDefinitionsQuery = @"
            SELECT task_id, taskJsonDefinition FROM Tasks WHERE (status_id = 1 OR status_id = 4)
        ";

        internal const string UpdateNextScheduledTimeQuery = @"
            UPDATE [Tasks] 
            SET [scheduled_time] = 
                (SELECT TOP(1) [schedule_time] 
                    FROM [TasksTimeline] 
                    WHERE [task_id] = @taskId AND [schedule_time] > @dateTime
                    ORDER BY [schedule_time])
            WHERE [task_id] = @taskId";

        /// <summary>
        /// Closes every operation of the task that is still in status 1 in one statement.
        /// Operations that already reached another status keep it, so running this twice changes
        /// nothing more.
        /// </summary>
        internal static string FinishProcessingOperationsQuery = @"
        UPDATE [Operations]
        SET  [operation_status_id] =   @statusId,
             [operation_progress] = @progress,
             [operation_status_info] = @operationStatusInfo,
             [finish_time] = @utcTime
        WHERE task_id = @taskId
        AND [operation_status_id] = 1
        ";

        /// <summary>
        /// A task is open when its status is outside the closed set 2, 3, 5 and 7, which covers 0,
        /// 1 and 4. Persistent and non-persistent tasks are both returned. A NULL status_id fails
        /// NOT IN, so such a task is not returned.
        /// </summary>
        internal const string SelectOpenTaskIdsByTypeQuery = @"SELECT  task_id
            FROM Tasks
            WHERE task_type = @taskType
            AND status_id NOT IN (2, 3, 5,7);";

        /// <summary>
        /// UNION ALL keeps duplicates, so an operation type present in both Operations and
        /// TempOperations is counted once per table.
        /// </summary>
        internal static string SelectOperationCountByTypeQuery = @"SELECT COUNT(*)
            FROM(
                SELECT ""target"",""task_id"",""operation_type"" FROM ""Operations""
                UNION ALL
            SELECT ""target"",""task_id"",""operation_type"" FROM ""TempOperations"") ""a""
            WHERE ""a"".""task_id"" = @taskId AND ""a"".""operation_type"" = @operationType";
    }
}
