/*
 * Supplies Firebird SQL text for the dashboard queries, quoting every identifier in double quotes
 * so its exact casing is used. The fixed properties return statistics over whole tables. The four
 * Get overrides pass a device-id list to QueriesFirebird and return the query it builds, and these
 * are what DashboardDataAccess calls for the view-based charts. The task queries count only rows
 * with isPersistent = 1 and share the same status groups: 1 and 4 in the active count, 0 in the
 * scheduled count, and 2, 3 and 5 in the completed count.
 */
namespace OBROVIK.DataAccess.Data.Dashboard.Query
{
    using DbController.Abstract;
    using global::System.Collections.Generic;

    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        internal override string SelectActiveTaskCount
        {
            get
            {
                return @"SELECT COUNT(""task_id"") AS ""Count""
                    FROM ""Tasks""
                    WHERE ""isPersistent"" = 1 AND ""status_id"" IN(1, 4)";
            }
        }

        internal override string SelectScheduledTaskCount
        {
            get
            {
                return @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0";
            }
        }

        internal override string SelectCompletedTaskCount
        {
            get
            {
                return @"SELECT COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN(2, 3, 5)";
            }
        }

        /// <summary>
        /// UNION yields one row per Index, 1 to 3, and the rows never merge because their Index
        /// values differ. Index 1 also requires a TaskDeviceMapping entry, so it can be lower than
        /// SelectActiveTaskCount on the same data.
        /// </summary>
        internal override string SelectTaskStatusStatistic
        {
            get
            {
                return @"SELECT 1 AS ""Index"", COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN (1, 4) AND ""task_id"" IN (SELECT ""task_id"" FROM ""TaskDeviceMapping"")
            
            UNION
        
            SELECT 2 AS ""Index"", COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" = 0
            
            UNION
            
            SELECT 3 AS ""Index"", COUNT(""task_id"") AS ""Count""
            FROM ""Tasks""
            WHERE ""isPersistent"" = 1 AND ""status_id"" IN (2, 3, 5)";
            }
        }

        /// <summary>
        /// COUNT of the column skips nulls, so devices with a NULL status form one group whose
        /// Count is 0.
        /// </summary>
        internal override string SelectDeviceStatusesCount
        {
            get
            {
                return @"SELECT ""status"", COUNT(""status"") AS ""Count""
            FROM ""Device""
            GROUP BY ""status""";
            }
        }

        /// <summary>
        /// The inner query gives each active task its operation count and mean operation progress.
        /// The outer query averages those means over the tasks. Example:
        /// two tasks with means 50 and 100 over 2 and 3 operations give 150 / 2 = 75. With no
        /// active operations the sums are null, so the result is null.
        /// </summary>
        internal override string SelectActiveTasksAverageProgress
        {
            // Tasks without any operation rows are dropped by the inner join and add nothing to
            // the sums or the average.
            get
            {
                return @"SELECT
                  CAST(SUM(""opi"".""average_progress"") AS INTEGER) AS ""total_task_progress"",
                  CAST(SUM(""opi"".""operation_count"") AS INTEGER) AS ""total_operations"",
                  CAST(AVG(""opi"".""average_progress"") AS INTEGER) AS ""average_task_progress""
            FROM
            (
                  SELECT ""t"".""task_id"",
                  COUNT(""t"".""task_id"") AS ""operation_count"",
                  AVG(""o"".""operation_progress"") AS ""average_progress""
                  FROM ""Tasks"" ""t""
                        INNER JOIN ""Operations"" ""o"" ON ""t"".""task_id"" = ""o"".""task_id""
                  WHERE ""isPersistent"" = 1 AND ""status_id"" IN (1, 4)
                  GROUP BY ""t"".""task_id""
            ) as ""opi""";
            }
        }

        /// <summary>
        /// The inner query takes each device's largest value of each counter over its DeviceCounter
        /// rows. The LEFT JOIN keeps devices with no counters, whose null maxima the outer AVG
        /// skips. Example: a model whose devices report totals of 100 and 300 gets 200. Rows are
        /// sorted by the averaged total, highest first.
        /// </summary>
        internal override string SelectHighestDeviceCountersPerModel
        {
            get
            {
                return @"SELECT 
                    ""t"".""model_name"", 
                    AVG(""t"".""total_black_white"") AS ""total_black_white"",
                    AVG(""t"".""total_full_color"") AS ""total_full_color"",
                    AVG(""t"".""total_total"") AS ""total_total""       
            FROM
            (
                  SELECT
                        ""d"".""model_name"",       
                        MAX(""c"".""total_black_white"") AS ""total_black_white"",
                        MAX(""c"".""total_full_color"") AS ""total_full_color"",
                        MAX(""c"".""total_total"") AS ""total_total""
                  FROM ""DeviceBaseInfo"" as ""d""
                        LEFT JOIN ""DeviceCounter"" as ""c"" ON ""d"".""device_id"" = ""c"".""device_id""
                  GROUP BY ""d"".""device_id"", ""d"".""model_name""
            ) AS ""t""
            GROUP BY ""t"".""model_name""
            ORDER BY ""total_total"" DESC";
            }
        }

        internal override string SelectHighestCumulativeErrorsPerDevice
        {
            get
            {
                return @"SELECT
                ""d"".""device_id"",
                ""d"".""model_name"",
                ""d"".""serial_number"",
                COUNT(""d"".""device_id"") AS ""total_cumulative_errors""
            FROM ""DeviceBaseInfo"" AS ""d""
                INNER JOIN ""DeviceAlerts"" AS ""da"" ON ""d"".""device_id"" = ""da"".""device_id""
            WHERE ""receive_time"" > @fromDate
            GROUP BY ""d"".""device_id"", ""d"".""model_name"", ""d"".""serial_number""
            ORDER BY ""total_cumulative_errors"" DESC";
            }
        }

        /// <summary>
        /// The derived table picks each device's DeviceToners row with the largest id, while
        /// container names and exchange periods are read from Device. Because dbi is inner-joined
        /// on d.device_id, devices without a Device or DeviceBaseInfo row drop out. Grouping on
        /// every selected column removes duplicate rows. DESC binds only to the yellow key, so
        /// black, cyan and magenta sort ascending.
        /// </summary>
        internal override string SelectFewestRemainingDaysPerModel
        {
            get
            {
                return @"SELECT
              ""dbi"".""model_name"",     
              
            ""d"".""toner_container_name_black"",
              ""d"".""toner_exch_perd_black"",
      
              ""d"".""toner_container_name_cyan"",
              ""d"".""toner_exch_perd_cyan"",
      
              ""d"".""toner_container_name_magenta"",
              ""d"".""toner_exch_perd_magenta"",

              ""d"".""toner_container_name_yellow"",
              ""d"".""toner_exch_perd_yellow""
            
            FROM 
            (
                  SELECT ""d"".""device_id"", max(""d"".""id"") as ""id""
                  FROM ""DeviceToners"" ""d""
                  GROUP BY ""d"".""device_id""
            ) as ""t""
      
            LEFT JOIN ""DeviceToners"" ""dt""
                  ON ""dt"".""device_id"" = ""t"".""device_id"" AND ""dt"".""id"" = ""t"".""id""
            LEFT JOIN ""Device"" as ""d""
                  ON ""d"".""device_id"" = ""dt"".""device_id""
            INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
            GROUP BY                
                        ""dbi"".""model_name"", 
              
                        ""d"".""toner_container_name_black"",
                        ""d"".""toner_exch_perd_black"",
      
                        ""d"".""toner_container_name_cyan"",
                        ""d"".""toner_exch_perd_cyan"",
      
                        ""d"".""toner_container_name_magenta"",
                        ""d"".""toner_exch_perd_magenta"",

                        ""d"".""toner_container_name_yellow"",
                        ""d"".""toner_exch_perd_yellow""

            ORDER BY 
                        ""d"".""toner_exch_perd_black"",  
                        ""d"".""toner_exch_perd_cyan"",   
                        ""d"".""toner_exch_perd_magenta"",
                        ""d"".""toner_exch_perd_yellow""
            DESC";
            }
        }

        /// <summary>
        /// Uses the same row selection as SelectFewestRemainingDaysPerModel, but the levels come
        /// from dt, the device's DeviceToners row with the largest id, while container names still
        /// come from Device. The sort follows the same rule, with DESC applying only to the last
        /// key.
        /// </summary>
        internal override string SelectLowestTonerPercentagePerModel
        {
            get
            {
                return @"SELECT
              ""dbi"".""model_name"",     
              ""d"".""toner_container_name_black"",
              ""dt"".""toner_level_black"",
      
              ""d"".""toner_container_name_cyan"",
              ""dt"".""toner_level_cyan"",
      
              ""d"".""toner_container_name_magenta"",
              ""dt"".""toner_level_magenta"",

              ""d"".""toner_container_name_yellow"",
              ""dt"".""toner_level_yellow""
            
            FROM 
            (
                  SELECT ""d"".""device_id"", max(""d"".""id"") as ""id""
                  FROM ""DeviceToners"" ""d""
                  GROUP BY ""d"".""device_id""
            ) as ""t""
      
            LEFT JOIN ""DeviceToners"" ""dt""
                  ON ""dt"".""device_id"" = ""t"".""device_id"" AND ""dt"".""id"" = ""t"".""id""
            LEFT JOIN ""Device"" as ""d""
                  ON ""d"".""device_id"" = ""dt"".""device_id""
            INNER JOIN ""DeviceBaseInfo"" as ""dbi""
                  ON ""d"".""device_id"" = ""dbi"".""device_id""
            GROUP BY 
                  ""dbi"".""model_name"",
                  
                ""d"".""toner_container_name_black"",
                  ""dt"".""toner_level_black"",
      
                  ""d"".""toner_container_name_cyan"",
                  ""dt"".""toner_level_cyan"",
      
                  ""d"".""toner_container_name_magenta"",
                  ""dt"".""toner_level_magenta"",

                  ""d"".""toner_container_name_yellow"",
                  ""dt"".""toner_level_yellow""

            ORDER BY 
                  ""dt"".""toner_level_black"",
                  ""dt"".""toner_level_cyan"",
                  ""dt"".""toner_level_magenta"",
                  ""dt"".""toner_level_yellow""
            DESC";
            }
        }

        /// <summary>
        /// Passes the ids unchanged to QueriesFirebird, and the three Get overrides below do the
        /// same for their own charts.
        /// </summary>
        internal override string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetHighestDeviceCountersPerModel(deviceIds);
        }

        /// <summary>
        /// GetHighestCumulativeErrorsPerDevice runs the text returned here together with the
        /// fromDate parameter.
        /// </summary>
        internal override string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetHighestCumulativeErrorsPerDevice(deviceIds);
        }

        internal override string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetFewestRemainingDaysPerModel(deviceIds);
        }

        internal override string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds)
        {
            return QueriesFirebird.GetLowestTonerPercentagePerModel(deviceIds);
        }
    }
}
