/*
 * SQL Server text for the same polling statements, using bracketed names and the dbo schema.
 * Placeholders follow the same rules: named parameters come from DbParamHelpers, @categoryIds and
 * @historicalEntries are replaced as text, and @deviceIds is expanded by the list builder. The
 * dialect differences are string concatenation with +, TOP instead of FIRST, DATEDIFF(hh, ...) and
 * TRUNCATE for clearing jobs.
 */
using System.Collections.Concurrent;
using OBROVIK.Utility.DomainModel.Polling;
using System.Linq;

namespace OBROVIK.DataAccess.Data.Polling.Query
{
    /// <summary>
    /// Constants only, paired by field name with QueriesFirebird.
    /// </summary>
    public class QueriesMSSQL
    {
        /// <summary>
        /// One device's rating; no rows for an unknown id.
        /// </summary>
        internal const string _selectDeviceActivityHistory =
            @"SELECT device_id, activity_rating FROM [dbo].[DeviceActivityHistory] WHERE [device_id] = @DeviceId;";

        /// <summary>
        /// Positional insert: it depends on the table's column order and writes 1 to the third
        /// column.
        /// </summary>
        internal const string _insertNewDevice = "INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

        /// <summary>
        /// Identical to _insertNewDevice.
        /// </summary>
        internal const string _insertNewRating = "INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

        /// <summary>
        /// Binds all three names created by DeviceActivityDbParams.
        /// </summary>
        internal const string _updateRating = "UPDATE [dbo].[DeviceActivityHistory] SET [activity_rating] = @ActivityRating, [damping_factor] = @DampingFactor WHERE [device_id] =  @DeviceId";

        /// <summary>
        /// The table name has no [dbo], so it resolves through the connection's default schema; the
        /// IN list comes from CreateDeviceIdsParams.
        /// </summary>
        internal const string _removeDeviceFromPollingActivityHistory =
            @"DELETE
              FROM [DeviceActivityHistory]
              WHERE [device_id] IN (@deviceIds);";

        /// <summary>
        /// Touches every row; integer division truncates, so 7 becomes 3, and each damping factor
        /// goes back to 1.
        /// </summary>
        internal const string _halveDeviceActivity = "UPDATE [dbo].[DeviceActivityHistory] SET activity_rating = activity_rating / 2, damping_factor = 1";
        
        /// <summary>
        /// Every row: a damping factor of 0 becomes 1, and other values stay.
        /// </summary>
        internal const string _unzeroDampingFactor = "UPDATE  [dbo].[DeviceActivityHistory] SET damping_factor = CASE when damping_factor = 0 THEN 1 ELSE damping_factor END";

        internal const string _selectAllActivities = "SELECT * from [dbo].[DeviceActivityHistory]";

        /// <summary>
        /// The inner join drops devices with no DeviceBaseInfo row, and both flags must be 1.
        /// </summary>
        internal const string _selectUsbDeviceIds =
            @"SELECT [d].[device_id], [dbi].[ip_address]
              FROM [Device] AS [d]
              INNER JOIN [DeviceBaseInfo] AS [dbi] ON [dbi].[device_id] = [d].[device_id]
              WHERE [is_local_device_agent] = 1 AND [registered_to_dordalix]=1;";

        /// <summary>
        /// Get the current Settings of the POLLING_INTERVALS table
        /// </summary>
        internal const string _getPollingSettings = @"SELECT * FROM [dbo].[PollingIntervals]";

        /// <summary>
        /// Looking up the Polling setting in the POLLING_JOBS by device ID
        /// </summary>
        internal const string _getDevicePollingSettings = @"SELECT polling_category, interval FROM [dbo].[PollingJobs] WHERE ',' + deviceIds + ',' LIKE @DeviceId";

        /// <summary>
        /// Modifing the polling setting in the pollingIntervalSettings table
        /// </summary>
        internal const string _modifyPollingSetting = @"UPDATE [dbo].[PollingIntervals] SET high_priority_time = CASE polling_category_id
                                                        WHEN 0 THEN @deviceAlertsInterval
	                                                    WHEN 1 THEN @countersInterval
	                                                    WHEN 2 THEN @tonerLevelInterval
	                                                    WHEN 3 THEN @deviceInformationInterval
                                                        WHEN 5 THEN @deviceCertificateInterval
                                                        WHEN 6 THEN @usbDeviceInfoInterval
                                                        ELSE high_priority_time
                                                        END
                                                        WHERE polling_category_id in (@categoryIds)";

        /// <summary>
        /// SQL code to select all job ids in polling_jobs table
        /// </summary>
        internal const string _selectJobIds =
            @"SELECT job_id FROM [dbo].[PollingJobs]";

        /// <summary>
        /// SQL code to select all device ids
        /// </summary>
        internal const string _selectDeviceIds = @"SELECT device_id FROM [dbo].[Device]";

        /// <summary>
        /// This returns only devices where registered_to_dordalix is 1.
        /// </summary>
        internal const string _selectRegisteredDeviceIds = @"SELECT device_id FROM [dbo].[Device] where registered_to_dordalix=1";

        /// <summary>
        /// Inserting new job into polling_jobs table
        /// </summary>
        internal const string _insertNewJobIds =
            @"INSERT INTO [dbo].[PollingJobs] VALUES (@jobId, @pollingCategory, @interval, @deviceIds, @jobSize, @categoryPriority)";

        /// <summary>
        /// Get the current Polling jobs for all categories
        /// </summary>
        internal const string _selectPollingJobs = @"SELECT job_id, interval, job_size, polling_category, category_priority FROM [dbo].[PollingJobs]";

        /// <summary>
        /// Clear the current PollingJobs table
        /// </summary>
        internal const string _clearPollingjobs = @"TRUNCATE TABLE [dbo].[PollingJobs]";

        internal const string _getPollingJobsForSystemLoad = @"SELECT TOP @historicalEntries task_id, task_name, start_time, taskJsonDefinition, finish_time FROM Tasks 
                                                            WHERE (task_name LIKE '%PM' OR task_name LIKE '%AM')
                                                            AND task_name LIKE @categoryAndPriority
                                                            AND finish_time IS NOT NULL
                                                            AND DATEDIFF(hh, start_time, finish_time) < 4
															ORDER BY start_time DESC";

        /// <summary>
        /// Increments one device's counter-polling count; with no matching row, nothing changes.
        /// </summary>
        internal const string _updatePollingCountersCounter = @"UPDATE [dbo].[Device] 
                                    SET [gw_counter_polling_count] = [gw_counter_polling_count] + 1
                                    WHERE [device_id] = @DeviceId";

        /// <summary>
        /// Same pattern for the consumable-polling count.
        /// </summary>
        internal const string _updatePollingConsumablesCounter = @"UPDATE [dbo].[Device] 
                                    SET [gw_consumable_polling_count] = [gw_consumable_polling_count] + 1
                                    WHERE [device_id] = @DeviceId";
        /// <summary>
        /// Same pattern for the alert count; this field's name ends in Counters, unlike
        /// _updatePollingAlertsCounter in QueriesFirebird.
        /// </summary>
        internal const string _updatePollingAlertsCounters = @"UPDATE [dbo].[Device] 
                                    SET [gw_alert_polling_count] = [gw_alert_polling_count] + 1
                                   WHERE [device_id] = @DeviceId";
    }
}
