/*
 * Supplies SQL Server text for every query the polling data access runs, overriding each
 * QueryProvider member. Names are bracketed, strings are joined with + and TOP limits rows. The
 * parameter names match the Firebird provider, so the same parameters built by DbParamHelpers bind
 * to either dialect. Per-device polling counts are raised by one with an UPDATE that adds to the
 * current column value.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Polling.Query
{
    public class MSSQLQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// TRUNCATE empties the whole jobs table in one statement.
        /// </summary>
        public override string ClearPollingJobs => "TRUNCATE TABLE [dbo].[PollingJobs]";

        /// <summary>
        /// Wraps the stored list in commas with + so the caller's %,id,% pattern matches only whole
        /// ids.
        /// </summary>
        public override string GetDevicePollingSettings => "SELECT polling_category, interval FROM [dbo].[PollingJobs] WHERE ',' + deviceIds + ',' LIKE @DeviceId";

        public override string GetPollingJobsForSystemLoad => @"SELECT TOP @historicalEntries task_id, task_name, start_time, taskJsonDefinition, finish_time FROM Tasks 
                                                            WHERE (task_name LIKE '%PM' OR task_name LIKE '%AM')
                                                            AND task_name LIKE @categoryAndPriority
                                                            AND finish_time IS NOT NULL
                                                            AND DATEDIFF(hh, start_time, finish_time) < 4
															ORDER BY start_time DESC";

        public override string GetPollingSettings => @"SELECT * FROM [dbo].[PollingIntervals]";

        public override string HalveDevicerating => "UPDATE [dbo].[DeviceActivityHistory] SET activity_rating = activity_rating / 2, damping_factor = 1";

        public override string InsertNewDevice => "INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

        /// <summary>
        /// Six positional values, ending with the category priority.
        /// </summary>
        public override string InsertNewJobIds => "INSERT INTO [dbo].[PollingJobs] VALUES (@jobId, @pollingCategory, @interval, @deviceIds, @jobSize, @categoryPriority)";

        public override string InsertNewRating => "INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

        /// <summary>
        /// Leaves out the dbo schema name that the other queries here use.
        /// </summary>
        public override string RemoveDeviceFromPollingActivityHistory => @"DELETE
              FROM [DeviceActivityHistory]
              WHERE [device_id] IN (@deviceIds);";

        public override string ModifyPollingSettings => @"UPDATE [dbo].[PollingIntervals] SET high_priority_time = CASE polling_category_id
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
        /// Returns the five job columns mapped by PollingJobsConverter.
        /// </summary>
        public override string SelectPollingJobs => @"SELECT job_id, interval, job_size, polling_category, category_priority FROM [dbo].[PollingJobs]";

        public override string SelectAllActivities => "SELECT * from [dbo].[DeviceActivityHistory]";

        public override string SelectDeviceActivityHistory => "SELECT device_id, activity_rating FROM [dbo].[DeviceActivityHistory] WHERE [device_id] = @DeviceId;";

        public override string SelectDeviceIds => "SELECT device_id FROM [dbo].[Device]";

        /// <summary>
        /// Pairs each qualifying device id with its ip_address from DeviceBaseInfo. A device needs
        /// is_local_device_agent = 1 and registered_to_dordalix = 1.
        /// </summary>
        public override string SelectUsbDeviceIds => @"SELECT [d].[device_id], [dbi].[ip_address]
              FROM [Device] AS [d]
              INNER JOIN [DeviceBaseInfo] AS [dbi] ON [dbi].[device_id] = [d].[device_id]
              WHERE [is_local_device_agent] = 1 AND [registered_to_dordalix]=1;";
        /// <summary>
        /// Lists only devices whose registered_to_dordalix column equals 1.
        /// </summary>
        public override string SelectRegisteredDeviceIds => "SELECT device_id FROM [dbo].[Device] where registered_to_dordalix=1";


        public override string SelectJobIds => @"SELECT job_id FROM [dbo].[PollingJobs]";

        /// <summary>
        /// Raises any damping factor of 0 to 1 and leaves all others as they are.
        /// </summary>
        public override string UnzeroDampingFactor => @"UPDATE  [dbo].[DeviceActivityHistory] SET damping_factor = CASE when damping_factor = 0 THEN 1 ELSE damping_factor END";

        /// <summary>
        /// Sets both rating and damping factor for one device; zero rows change when the id is
        /// absent.
        /// </summary>
        public override string UpdateRating => "UPDATE [dbo].[DeviceActivityHistory] SET [activity_rating] = @ActivityRating, [damping_factor] = @DampingFactor WHERE [device_id] =  @DeviceId";
        /// <summary>
        /// Adds one to gw_counter_polling_count for the matching device.
        /// </summary>
        public override string UpdatePollingCounters => @"UPDATE [dbo].[Device] 
                                    SET [gw_counter_polling_count] = [gw_counter_polling_count] + 1
                                    WHERE [device_id] = @DeviceId";
        /// <summary>
        /// Adds one to gw_consumable_polling_count for the matching device.
        /// </summary>
        public override string UpdatePollingConsumables => @"UPDATE [dbo].[Device] 
                                    SET [gw_consumable_polling_count] = [gw_consumable_polling_count] + 1
                                    WHERE [device_id] = @DeviceId";
        /// <summary>
        /// Adds one to gw_alert_polling_count for the matching device.
        /// </summary>
        public override string UpdatePollingAlerts => @"UPDATE [dbo].[Device] 
                                    SET [gw_alert_polling_count] = [gw_alert_polling_count] + 1
                                   WHERE [device_id] = @DeviceId";
    }
}
