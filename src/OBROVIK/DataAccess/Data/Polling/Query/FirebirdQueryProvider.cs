/*
 * Supplies Firebird text for every query the polling data access runs, overriding each
 * QueryProvider member. Identifiers are in double quotes and strings are joined with ||. DELETE
 * replaces TRUNCATE, FIRST limits rows and TRUE is used for the boolean test. Parameter names
 * match the SQL Server provider, so the same DbParamHelpers parameters bind to either dialect.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Polling.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Removes every row from the jobs table.
        /// </summary>
        public override string ClearPollingJobs => "DELETE FROM \"PollingJobs\"";

        /// <summary>
        /// Wraps the stored device list in commas with || so a caller pattern such as %,12,%
        /// matches only the whole id 12.
        /// </summary>
        public override string GetDevicePollingSettings => "SELECT \"polling_category\", \"interval\" FROM \"PollingJobs\" WHERE ',' || \"deviceIds\" || ',' LIKE @DeviceId";

        public override string GetPollingJobsForSystemLoad => "SELECT FIRST @historicalEntries \"task_id\", \"task_name\", \"start_time\", \"taskJsonDefinition\", \"finish_time\" FROM \"Tasks\" WHERE(\"task_name\" LIKE '%PM' OR \"task_name\" LIKE '%AM') AND \"task_name\" LIKE @categoryAndPriority AND \"finish_time\" IS NOT NULL AND DATEDIFF(hour, \"start_time\", \"finish_time\") < 4 ORDER BY \"start_time\" DESC";

        public override string GetPollingSettings => "SELECT * FROM \"PollingIntervals\"";

        public override string HalveDevicerating => "UPDATE \"DeviceActivityHistory\" SET \"activity_rating\" = \"activity_rating\" / 2, \"damping_factor\" = 1";

        public override string InsertNewDevice => "INSERT INTO \"DeviceActivityHistory\" VALUES (@DeviceId, @ActivityRating, 1)";

        /// <summary>
        /// Six positional values; the last is the category priority that SelectPollingJobs reads
        /// back.
        /// </summary>
        public override string InsertNewJobIds => "INSERT INTO \"PollingJobs\" VALUES (@jobId, @pollingCategory, @interval, @deviceIds, @jobSize, @categoryPriority)";

        public override string InsertNewRating => "INSERT INTO \"DeviceActivityHistory\" VALUES (@DeviceId, @ActivityRating, 1)";

        /// <summary>
        /// A single IN placeholder; the data access layer supplies the query form and parameters
        /// for the id list.
        /// </summary>
        public override string RemoveDeviceFromPollingActivityHistory => @"DELETE
              FROM ""DeviceActivityHistory""
              WHERE ""device_id"" IN (@deviceIds);";

        public override string ModifyPollingSettings => @"UPDATE ""PollingIntervals"" SET ""high_priority_time"" = CASE ""polling_category_id"" WHEN 0 THEN @deviceAlertsInterval WHEN 1 THEN @countersInterval WHEN 2 THEN @tonerLevelInterval WHEN 3 THEN @deviceInformationInterval WHEN 5 THEN @deviceCertificateInterval WHEN 6 THEN @usbDeviceInfoInterval ELSE ""high_priority_time"" END WHERE ""polling_category_id"" in (@categoryIds)";
        /// <summary>
        /// Reads the five job columns, including category and priority, for PollingJobsConverter.
        /// </summary>
        public override string SelectPollingJobs => @"SELECT ""job_id"", ""interval"", ""job_size"", ""polling_category"", ""category_priority""  FROM ""PollingJobs""";

        public override string SelectAllActivities => "SELECT * from \"DeviceActivityHistory\"";

        /// <summary>
        /// Joins DeviceBaseInfo to add each device's ip_address. Keeps only devices that are local
        /// agents and have registered_to_dordalix set to 1.
        /// </summary>
        public override string SelectUsbDeviceIds => @"SELECT ""d"".""device_id"", ""dbi"".""ip_address""
              FROM ""Device"" AS ""d"" 
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""dbi"".""device_id"" = ""d"".""device_id""
              WHERE ""is_local_device_agent"" = TRUE AND ""registered_to_dordalix"" = 1;";

        public override string SelectDeviceActivityHistory => "SELECT \"device_id\", \"activity_rating\" FROM \"DeviceActivityHistory\" WHERE \"device_id\" = @DeviceId";

        public override string SelectDeviceIds => "SELECT \"device_id\" FROM \"Device\"";

        public override string SelectRegisteredDeviceIds => "SELECT \"device_id\" FROM \"Device\" where \"registered_to_dordalix\"=1";

        public override string SelectJobIds => "SELECT \"job_id\" FROM \"PollingJobs\"";

        /// <summary>
        /// Turns a damping factor of 0 into 1 and leaves other values unchanged.
        /// </summary>
        public override string UnzeroDampingFactor => "UPDATE  \"DeviceActivityHistory\" SET \"damping_factor\" = CASE when \"damping_factor\" = 0 THEN 1 ELSE \"damping_factor\" END";

        public override string UpdateRating => "UPDATE \"DeviceActivityHistory\" SET \"activity_rating\" = @ActivityRating, \"damping_factor\" = @DampingFactor WHERE \"device_id\" =  @DeviceId";
        /// <summary>
        /// Adds one to the device's counter-polling count; no matching id means zero rows are
        /// affected.
        /// </summary>
        public override string UpdatePollingCounters => "UPDATE \"Device\" SET \"gw_counter_polling_count\" = \"gw_counter_polling_count\" + 1 WHERE \"device_id\" = @DeviceId";
        public override string UpdatePollingConsumables => "UPDATE \"Device\" SET \"gw_consumable_polling_count\" = \"gw_consumable_polling_count\" + 1 WHERE \"device_id\" = @DeviceId";
        public override string UpdatePollingAlerts => "UPDATE \"Device\" SET \"gw_alert_polling_count\" = \"gw_alert_polling_count\" + 1 WHERE \"device_id\" = @DeviceId";
    }
}
