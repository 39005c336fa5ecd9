/*
 * Firebird SQL text for the polling tables, with every identifier double-quoted so its case is
 * kept. Values arrive through @-named parameters built in DbParamHelpers, with three exceptions.
 * @categoryIds and @historicalEntries are replaced as text before the statement runs, and
 * @deviceIds goes through the list-parameter builder.
 */
namespace OBROVIK.DataAccess.Data.Polling.Query
{
    /// <summary>
    /// Constants only; QueriesMSSQL holds the same statements, by field name, for SQL Server.
    /// </summary>
    public class QueriesFirebird
    {
        /// <summary>
        /// Returns the rating for one device; an unknown id yields no rows.
        /// </summary>
        internal const string _selectDeviceActivityHistory =
            @"SELECT ""device_id"", ""activity_rating"" FROM ""DeviceActivityHistory"" WHERE ""device_id"" = @DeviceId";

        /// <summary>
        /// Positional insert with no column list, so it depends on the table's column order; the
        /// third column is set to 1.
        /// </summary>
        internal const string _insertNewDevice =
            @"INSERT INTO ""DeviceActivityHistory"" VALUES (@DeviceId, @ActivityRating, 1)";

        /// <summary>
        /// Same statement as _insertNewDevice.
        /// </summary>
        internal const string _insertNewRating =
            @"INSERT INTO ""DeviceActivityHistory"" VALUES (@DeviceId, @ActivityRating, 1)";

        internal const string _updateRating =
            @"UPDATE ""DeviceActivityHistory"" SET ""activity_rating"" = @ActivityRating, ""damping_factor"" = @DampingFactor WHERE ""device_id"" =  @DeviceId";

        /// <summary>
        /// The IN list is expanded from the ids given to CreateDeviceIdsParams.
        /// </summary>
        internal const string _removeDeviceFromPollingActivityHistory =
            @"DELETE
              FROM ""DeviceActivityHistory""
              WHERE ""device_id"" IN (@deviceIds);";

        /// <summary>
        /// There is no WHERE clause, so every row is halved and has its damping factor reset to 1;
        /// with integer columns a rating of 7 becomes 3.
        /// </summary>
        internal const string _halveDeviceActivity =
            @"UPDATE ""DeviceActivityHistory"" SET ""activity_rating"" = ""activity_rating"" / 2, ""damping_factor"" = 1";

        /// <summary>
        /// Also table-wide: only zero damping factors change, to 1.
        /// </summary>
        internal const string _unzeroDampingFactor =
            @"UPDATE  ""DeviceActivityHistory"" SET ""damping_factor"" = CASE when ""damping_factor"" = 0 THEN 1 ELSE ""damping_factor"" END";

        internal const string _selectAllActivities =
            @"SELECT * from ""DeviceActivityHistory""";

        /// <summary>
        /// Inner join, so a device without a DeviceBaseInfo row is left out even when both flags
        /// are 1.
        /// </summary>
        internal const string _selectUsbDeviceIds = 
            @"SELECT ""d"".""device_id"", ""dbi"".""ip_address""
              FROM ""Device"" AS ""d"" 
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""dbi"".""device_id"" = ""d"".""device_id""
              WHERE ""is_local_device_agent""=1 AND ""registered_to_dordalix"" = 1;";

        /// <summary>
        /// Get the current Settings of the POLLING_INTERVALS table
        /// </summary>
        internal const string _getPollingSettings = @"SELECT * FROM ""PollingIntervals""";

        /// <summary>
        /// Looking up the Polling setting in the POLLING_JOBS by device ID
        /// </summary>
        internal const string _getDevicePollingSettings = @"SELECT ""polling_category"", ""interval"" FROM ""PollingJobs"" WHERE ',' || ""deviceIds"" || ',' LIKE @DeviceId";

        /// <summary>
        /// Modifing the polling setting in the pollingIntervalSettings table
        /// </summary>
        internal const string _modifyPollingSetting = @"UPDATE ""PollingIntervals"" SET ""high_priority_time"" = CASE ""polling_category_id"" WHEN 0 THEN @deviceAlertsInterval WHEN 1 THEN @countersInterval WHEN 2 THEN @tonerLevelInterval WHEN 3 THEN @deviceInformationInterval WHEN 5 THEN @deviceCertificateInterval WHEN 6 THEN @usbDeviceInfoInterval ELSE ""high_priority_time"" END WHERE ""polling_category_id"" in (@categoryIds)";

        /// <summary>
        /// SQL code to select all job ids in polling_jobs table
        /// </summary>
        internal const string _selectJobIds = @"SELECT ""job_id"" FROM ""PollingJobs""";

        /// <summary>
        /// SQL code to select all device ids
        /// </summary>
        internal const string _selectDeviceIds = @"SELECT ""device_id"" FROM ""Device""";

        /// <summary>
        /// This differs from _selectDeviceIds only by the registered_to_dordalix = 1 filter.
        /// </summary>
        internal const string _selectRegisteredDeviceIds = @"SELECT ""device_id"" FROM ""Device"" where ""registered_to_dordalix""=1";

        /// <summary>
        /// Inserting new job into polling_jobs table
        /// </summary>
        internal const string _insertNewJobIds = @"INSERT INTO ""PollingJobs"" VALUES (@jobId, @pollingCategory, @interval, @deviceIds, @jobSize, @categoryPriority)";

        /// <summary>
        /// Get the current Polling jobs for all categories
        /// </summary>
        internal const string _selectPollingJobs = @"SELECT ""job_id"", ""interval"", ""job_size"", ""polling_category"", ""category_priority""  FROM ""PollingJobs""";

        /// <summary>
        /// Clear the current PollingJobs table
        /// </summary>
        internal const string _clearPollingjobs = @"DELETE FROM ""PollingJobs""";

        internal const string _getPollingJobsForSystemLoad = 
            @"SELECT FIRST @historicalEntries ""task_id"", ""task_name"", ""start_time"", ""taskJsonDefinition"", ""finish_time"" FROM ""Tasks"" WHERE(""task_name"" LIKE '%PM' OR ""task_name"" LIKE '%AM') AND ""task_name"" LIKE @categoryAndPriority AND ""finish_time"" IS NOT NULL AND DATEDIFF(hour, ""start_time"", ""finish_time"") < 4 ORDER BY ""start_time"" DESC";

        /// <summary>
        /// Adds 1 to the device's counter-polling count; an id with no Device row changes nothing.
        /// </summary>
        internal const string _updatePollingCountersCounter = @"UPDATE ""Device"" SET ""gw_counter_polling_count"" = ""gw_counter_polling_count"" + 1 WHERE ""device_id"" = @DeviceId";
        /// <summary>
        /// Same pattern for the consumable-polling count.
        /// </summary>
        internal const string _updatePollingConsumablesCounter = @"UPDATE ""Device"" SET ""gw_consumable_polling_count"" = ""gw_consumable_polling_count"" + 1 WHERE ""device_id"" = @DeviceId";
        /// <summary>
        /// Same pattern for the alert-polling count.
        /// </summary>
        internal const string _updatePollingAlertsCounter = @"UPDATE ""Device"" SET ""gw_alert_polling_count"" = ""gw_alert_polling_count"" + 1 WHERE ""device_id"" = @DeviceId";
    }
}
