/*
 * Holds the dashboard SQL text in bracket-quoted syntax. There are fixed constants for task
 * counts, device status counts, average task progress, and the counter, alert and toner rankings,
 * plus four builders that add a device-id filter to the ranking queries. Nothing runs here:
 * callers execute the returned strings and bind @fromDate where the alert queries use it. The
 * builders put the output of QueryHelper.GetDeviceIdsSqlFormat straight into an IN (...) list, so
 * that filter is part of the SQL text rather than a bound parameter. The task queries share the
 * isPersistent = 1 rule and use non-overlapping status_id sets, so a persistent task falls into at
 * most one of the active, scheduled or completed figures.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Dashboard.Assets;

namespace OBROVIK.DataAccess.Data.Dashboard.Query
{
    /// <summary>
    /// Stateless holder with no fields. Constants are compile-time strings, and the static builders
    /// only concatenate, so each builder call returns a new string and nothing is cached between
    /// calls.
    /// </summary>
    internal class Queries
    {
        /// <summary>
        /// Counts persistent tasks whose status_id is 1 or 4. The sets used here (1, 4), in the
        /// scheduled query (0) and in the completed query (2, 3, 5) do not overlap, so no task is
        /// counted twice across the three. A task with any other status_id, or with isPersistent
        /// other than 1, appears in none of them.
        /// </summary>
        internal const string SelectActiveTaskCount =
            @"SELECT COUNT(task_id) AS Count
                    FROM [Tasks]
                    WHERE isPersistent = 1 AND status_id IN (1, 4)";

        /// <summary>
        /// Scheduled tasks are the single status_id 0. COUNT with no GROUP BY returns one row even
        /// when nothing matches, so the reader always gets a value, 0 in the empty case.
        /// </summary>
        internal const string SelectScheduledTaskCount =
            @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0";

        /// <summary>
        /// Completed covers status ids 2, 3 and 5. COUNT(task_id) skips rows where task_id is null,
        /// whereas COUNT(*) would include them.
        /// </summary>
        internal const string SelectCompletedTaskCount =
            @"SELECT COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";

        /// <summary>
        /// Each UNION branch is an aggregate without GROUP BY, so it yields exactly one row, and
        /// the result always has three rows tagged Index 1, 2 and 3. The rows differ in Index, so
        /// UNION removes nothing. Index 1 also requires a TaskDeviceMapping entry, so it can be
        /// lower than SelectActiveTaskCount. For example, 5 active tasks of which 2 have no mapping
        /// give 3 here and 5 there. There is no ORDER BY, so readers should key rows by Index, not
        /// by position.
        /// </summary>
        internal const string SelectTaskStatusStatistic =
            @"SELECT 1 AS [Index], COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (1, 4) AND task_id IN (SELECT task_id FROM [TaskDeviceMapping])
            
            UNION
        
            SELECT 2 AS [Index], COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id = 0
            
            UNION
            
            SELECT 3 AS [Index], COUNT(task_id) AS Count
            FROM [Tasks]
            WHERE isPersistent = 1 AND status_id IN (2, 3, 5)";

        /// <summary>
        /// One row per distinct Status value. COUNT([Status]) ignores nulls, so devices with a null
        /// status form their own group whose Count reads 0 rather than the number of such devices.
        /// </summary>
        internal const string SelectDeviceStatusesCount =
            @"SELECT [Status], COUNT([Status]) AS Count
            FROM [Device]
            GROUP BY [Status]";

        /// <summary>
        /// The inner query builds one row per active task: how many operation rows joined to it,
        /// and the mean of their progress. Tasks with no operations drop out through the inner
        /// join. The outer query then sums and averages those per-task means, so each task weighs
        /// the same whatever its operation count. Example: task A with operations at 100 and 50
        /// (mean 75) and task B with one operation at 0 give total_task_progress 75,
        /// total_operations 3 and average_task_progress 37.5. With no active task, all three
        /// columns come back null in a single row.
        /// </summary>
        internal const string SelectActiveTasksAverageProgress =
            @"SELECT
	            SUM(opi.average_progress) AS total_task_progress,
	            SUM(opi.operation_count) AS total_operations,
	            AVG(opi.average_progress) AS average_task_progress
            FROM
            (
	            SELECT t.task_id,
	            COUNT(t.task_id) AS operation_count,
	            AVG(o.operation_progress) AS average_progress
	            FROM Tasks t
		            INNER JOIN Operations o ON t.task_id = o.task_id
	            WHERE isPersistent = 1 AND status_id IN (1, 4)
	            GROUP BY t.task_id
            ) as opi";

        /// <summary>
        /// Each counter is maximised per device on its own, so the three maxima can come from
        /// different counter rows. The maxima are then averaged over the devices of each model.
        /// Example: two devices of one model with highest totals 1000 and 3000 give total_total
        /// 2000 for that model. A device with no counters adds nulls, which AVG ignores. A model
        /// whose devices all lack counters still appears, with null averages.
        /// </summary>
        internal const string SelectHighestDeviceCountersPerModel =
            @"SELECT 
	            t.model_name, 
	            AVG(t.total_black_white) AS total_black_white,
	            AVG(t.total_full_color) AS total_full_color,
	            AVG(t.total_total) AS total_total            
            FROM
            (
	            SELECT
		            d.model_name,		
		            MAX(c.total_black_white) AS total_black_white,
		            MAX(c.total_full_color) AS total_full_color,
		            MAX(c.total_total) AS total_total
	            FROM DeviceBaseInfo as d
		            LEFT JOIN DeviceCounter as c ON d.device_id = c.device_id
	            GROUP BY d.device_id, d.model_name
            ) AS t
            GROUP BY t.model_name
            ORDER BY total_total DESC";

        internal const string SelectHighestCumulativeErrorsPerDevice =
            @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";

        /// <summary>
        /// The derived table t keeps the highest DeviceToners id per device, so only devices with
        /// at least one toner row take part. The exchange periods and container names themselves
        /// are read from Device. The inner join on d.device_id drops devices whose Device row is
        /// gone. GROUP BY over every selected column acts like DISTINCT: two devices of one model
        /// with identical names and periods merge into a single row. Rows are ordered by the black
        /// period, then cyan, magenta and yellow as tie breakers.
        /// </summary>
        internal const string SelectFewestRemainingDaysPerModel =
            @"SELECT
	        dbi.model_name,	
	        
            d.toner_container_name_black,
	        d.toner_exch_perd_black,
	
	        d.toner_container_name_cyan,
	        d.toner_exch_perd_cyan,
	
	        d.toner_container_name_magenta,
	        d.toner_exch_perd_magenta,

	        d.toner_container_name_yellow,
	        d.toner_exch_perd_yellow
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY	            
				dbi.model_name,	
	        
				d.toner_container_name_black,
				d.toner_exch_perd_black,
	
				d.toner_container_name_cyan,
				d.toner_exch_perd_cyan,
	
				d.toner_container_name_magenta,
				d.toner_exch_perd_magenta,

				d.toner_container_name_yellow,
				d.toner_exch_perd_yellow

            ORDER BY 
				d.toner_exch_perd_black,	
				d.toner_exch_perd_cyan,	
				d.toner_exch_perd_magenta,
				d.toner_exch_perd_yellow
            DESC";

        /// <summary>
        /// Same latest-row rule as the remaining-days query, but the levels come from that newest
        /// DeviceToners row, while container names still come from Device. Identical model, name
        /// and level combinations merge into one row, so the result can have fewer rows than there
        /// are devices.
        /// </summary>
        internal const string SelectLowestTonerPercentagePerModel =
            @"SELECT
	        dbi.model_name,	
	        d.toner_container_name_black,
	        dt.toner_level_black,
	
	        d.toner_container_name_cyan,
	        dt.toner_level_cyan,
	
	        d.toner_container_name_magenta,
	        dt.toner_level_magenta,

	        d.toner_container_name_yellow,
	        dt.toner_level_yellow
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY 
	            dbi.model_name,
	            
                d.toner_container_name_black,
	            dt.toner_level_black,
	
	            d.toner_container_name_cyan,
	            dt.toner_level_cyan,
	
	            d.toner_container_name_magenta,
	            dt.toner_level_magenta,

	            d.toner_container_name_yellow,
	            dt.toner_level_yellow

            ORDER BY 
	            dt.toner_level_black,
	            dt.toner_level_cyan,
	            dt.toner_level_magenta,
	            dt.toner_level_yellow
            DESC";

        /// <summary>
        /// Per-device version of the counters ranking. Whatever GetDeviceIdsSqlFormat returns
        /// becomes the text between the IN parentheses. If it were an empty string, the SQL would
        /// read IN () and fail to parse.
        /// </summary>
        internal static string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds)
        {
            // The id filter sits in the inner query, and both levels group by device, serial
            // number and model. Each outer group therefore holds one inner row, and every AVG
            // simply returns that device's maximum. Example: a device with highest total_total
            // 5400 reports 5400.
            var sql = 
            @"SELECT
	            t.device_id,
	            t.serial_number, 
	            t.model_name, 
	            AVG(t.total_black_white) AS total_black_white,
	            AVG(t.total_full_color) AS total_full_color,
	            AVG(t.total_total) AS total_total
            FROM
            (
	            SELECT
		            d.device_id,
		            d.serial_number,
		            d.model_name,		
		            MAX(c.total_black_white) AS total_black_white,
		            MAX(c.total_full_color) AS total_full_color,
		            MAX(c.total_total) AS total_total
	            FROM DeviceBaseInfo as d
		            LEFT JOIN DeviceCounter as c ON d.device_id = c.device_id
	            WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
	            GROUP BY
		            d.device_id,
		            d.serial_number,
		            d.model_name
            ) AS t
            GROUP BY 
	            t.device_id,
	            t.serial_number,
	            t.model_name
            ORDER BY total_total DESC";

            // The returned text needs no bound parameters. The only variable part, the id list, is
            // already embedded.
            return sql;
        }

        internal static string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds)
        {
            // The id filter and the date test are joined by AND. Only alerts of listed devices
            // received strictly after @fromDate are counted, and a listed device without such
            // alerts does not appear at all.
            var sql = 
            @"SELECT
                d.device_id,
                d.model_name,
                d.serial_number,
                COUNT(d.device_id) AS total_cumulative_errors
            FROM [DeviceBaseInfo] AS d
                INNER JOIN [DeviceAlerts] AS da ON d.device_id = da.device_id
            WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @") AND receive_time > @fromDate
            GROUP BY d.device_id, d.model_name, d.serial_number
            ORDER BY total_cumulative_errors DESC";

            return sql;
        }

        /// <summary>
        /// Adds device_id and serial number to the select and to the grouping, so rows are no
        /// longer merged across devices that share a model and toner values.
        /// </summary>
        internal static string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds)
        {
            // The id filter sits inside the derived table, so the search for the newest toner row
            // only covers listed devices. Every later join starts from those rows, and listed ids
            // without toner history are absent from the result.
            var sql = 
            @"SELECT
	        dbi.device_id,
			dbi.serial_number,	        
            dbi.model_name,	
	        
            d.toner_container_name_black,
	        d.toner_exch_perd_black,
	
	        d.toner_container_name_cyan,
	        d.toner_exch_perd_cyan,
	
	        d.toner_container_name_magenta,
	        d.toner_exch_perd_magenta,

	        d.toner_container_name_yellow,
	        d.toner_exch_perd_yellow
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
                WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY	            
                dbi.device_id,
                dbi.serial_number,
                dbi.model_name,	
	        
				d.toner_container_name_black,
				d.toner_exch_perd_black,
	
				d.toner_container_name_cyan,
				d.toner_exch_perd_cyan,
	
				d.toner_container_name_magenta,
				d.toner_exch_perd_magenta,

				d.toner_container_name_yellow,
				d.toner_exch_perd_yellow

            ORDER BY 
				d.toner_exch_perd_black,	
				d.toner_exch_perd_cyan,	
				d.toner_exch_perd_magenta,
				d.toner_exch_perd_yellow
            DESC";

            // The result is one row per listed device that has toner history and both a Device and
            // a DeviceBaseInfo row.
            return sql;
        }

        /// <summary>
        /// Per-device version of the toner-level ranking, using the same spliced IN list as the
        /// other builders.
        /// </summary>
        internal static string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds)
        {
            // Because the newest toner id per device is unique, the joins yield one row per
            // device, and grouping by device_id keeps that row as it is. Levels come from the
            // latest DeviceToners row, and container names come from Device.
            var sql = 
            @"SELECT
	            dbi.device_id,
				dbi.serial_number,
	            dbi.model_name,	
	            
                d.toner_container_name_black,
	            dt.toner_level_black,
	
	            d.toner_container_name_cyan,
	            dt.toner_level_cyan,
	
	            d.toner_container_name_magenta,
	            dt.toner_level_magenta,

	            d.toner_container_name_yellow,
	            dt.toner_level_yellow
            
            FROM 
            (
	            SELECT d.device_id, max(d.id) as id
	            FROM DeviceToners d
                WHERE d.device_id IN (" + QueryHelper.GetDeviceIdsSqlFormat(deviceIds) + @")
	            GROUP BY d.device_id
            ) as t
	
            LEFT JOIN DeviceToners dt
	            ON dt.device_id = t.device_id AND dt.id = t.id
            LEFT JOIN Device as d
	            ON d.device_id = dt.device_id
            INNER JOIN DeviceBaseInfo as dbi
	            ON d.device_id = dbi.device_id
            GROUP BY 
	            dbi.device_id,
				dbi.serial_number,
                dbi.model_name,
	            
                d.toner_container_name_black,
	            dt.toner_level_black,
	
	            d.toner_container_name_cyan,
	            dt.toner_level_cyan,
	
	            d.toner_container_name_magenta,
	            dt.toner_level_magenta,

	            d.toner_container_name_yellow,
	            dt.toner_level_yellow

            ORDER BY 
	            dt.toner_level_black,
	            dt.toner_level_cyan,
	            dt.toner_level_magenta,
	            dt.toner_level_yellow
            DESC";

            // As with the other builders, a new string is produced on each call, and the same id
            // list always gives the same text.
            return sql;
        }
    }
}
