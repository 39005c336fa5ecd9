/*
 * Keeps SQL Server query text as internal constants grouped by table: device activity history,
 * polling intervals, polling jobs and finished tasks. The texts use bracketed [dbo] names and
 * @-named parameters that callers must bind.
 */
namespace OBROVIK.DataAccess.Data.Polling
{
    public class PollingManagerQueries
    {
        #region Device_ActivityHistoryTable
        internal const string _selectDeviceActivityHistory = @"SELECT device_id, activity_rating FROM [dbo].[DeviceActivityHistory] WHERE [device_id] = @DeviceId;";
        /// <summary>
        /// VALUES has no column list, so the two parameters and the literal 1 must follow the
        /// table's column order.
        /// </summary>
        internal const string _insertNewDevice = @"INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";
        /// <summary>
        /// Same text as _insertNewDevice.
        /// </summary>
        internal const string _insertNewRating = @"INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";
        internal const string _updateRating = @"UPDATE [dbo].[DeviceActivityHistory] SET [activity_rating] = @ActivityRating, [damping_factor] = @DampingFactor WHERE [device_id] =  @DeviceId";
        /// <summary>
        /// Has no WHERE clause, so it changes every row in the table.
        /// </summary>
        internal const string _halveDeviceActivity = @"UPDATE [dbo].[DeviceActivityHistory] SET activity_rating = activity_rating / 2, damping_factor = 1";
        /// <summary>
        /// Turns a damping factor of 0 into 1 and leaves every other value unchanged.
        /// </summary>
        internal const string _unzeroDampingFactor = @"UPDATE  [dbo].[DeviceActivityHistory] SET damping_factor = CASE when damping_factor = 0 THEN 1 ELSE damping_factor END";
        internal const string _selectAllActivities = @"SELECT * from [dbo].[DeviceActivityHistory]";
        #endregion

        #region Polling_Intervals 
        internal const string _getPollingSettings = @"SELECT * FROM [dbo].[PollingIntervals]";
        internal const string _getDevicePollingSettings = "SELECT polling_category, interval FROM [dbo].[PollingJobs] WHERE ',' + deviceIds + ',' LIKE @DeviceId";
        internal const string _modifyPollingSetting = @"UPDATE [dbo].[PollingIntervals] SET high_priority_time = CASE polling_category_id
                                                        WHEN 0 THEN @deviceAlertsInterval
	                                                    WHEN 1 THEN @countersInterval
	                                                    WHEN 2 THEN @tonerLevelInterval
	                                                    WHEN 3 THEN @deviceInformationInterval
	                                                    ELSE high_priority_time
                                                        END
                                                        WHERE polling_category_id in (@categoryIds)";
        #endregion

        #region Polling_Jobs
        internal const string _selectJobIds = @"SELECT job_id FROM [dbo].[PollingJobs]";
        internal const string _selectDeviceIds = @"SELECT device_id FROM [dbo].[Device]";
        internal const string _insertNewJobIds = @"INSERT INTO [dbo].[PollingJobs] VALUES (@jobId, @pollingCategory, @interval, @deviceIds, @jobSize)";
        internal const string _selectPollingJobs = @"SELECT job_id, interval, job_size FROM [dbo].[PollingJobs]";
        /// <summary>
        /// Empties the whole jobs table.
        /// </summary>
        internal const string _clearPollingjobs = @"TRUNCATE TABLE [dbo].[PollingJobs]";
        #endregion

        #region From_TM
        internal const string _getPollingJobsForSystemLoad = @"SELECT task_id, task_name, start_time, taskJsonDefinition, finish_time FROM Tasks 
                                                            WHERE (task_name LIKE '%PM' OR task_name LIKE '%AM')
                                                            AND task_name LIKE @categoryAndPriority
                                                            AND scheduled_time >= DATEADD(mi, @intervalInstanceProduct, (SELECT MAX(finish_time) FROM Tasks))";
        #endregion
    }
}
