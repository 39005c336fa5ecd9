/*
 * Turns IDataReader result sets from polling queries into domain objects. Each public converter
 * passes a per-row function to ModelsFrom, which reads every remaining row and collects the
 * results into a list. Some converters then reduce that list to a single item or a dictionary. Row
 * functions look up columns by name on every row, so each query must return exactly those column
 * names. Integer category and priority columns are cast straight to their enums.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Polling.Models;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.Polling.Enum;

namespace OBROVIK.DataAccess.Data.Polling.Converter
{
    public class PollingConverter
    {
        /// <summary>
        /// Reads all rows but keeps only the first. With no rows the result is
        /// default(DeviceActivityHistory).
        /// </summary>
        internal static DeviceActivityHistory DeviceActivityHistory(IDataReader dataReader)
            => ModelsFrom(dataReader, DeviceActivityHistorySpecific).FirstOrDefault();

        internal static IEnumerable<DeviceActivityHistory> AllActivities(IDataReader dataReader)
            => ModelsFrom(dataReader, DeviceActivityHistorySpecific);

        /// <summary>
        /// Keyed by category, so a category repeated in the rows makes ToDictionary throw
        /// ArgumentException. For example, rows (1, 30) and (2, 60) give {(PollingCategory)1: 30,
        /// (PollingCategory)2: 60}.
        /// </summary>
        internal static Dictionary<PollingCategory, int> PollingSettingsConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OnePollingSetting).ToDictionary(x => x.Key, x => x.Value);

        /// <summary>
        /// Same shape as PollingSettingsConverter, but read from the per-device columns
        /// polling_category and interval.
        /// </summary>
        internal static Dictionary<PollingCategory, int> DevicePollingSettingsConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OneDevicePollingSetting).ToDictionary(x => x.Key, x => x.Value);

        internal static IEnumerable<string> JobIdsConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OneJobId);

        internal static IEnumerable<PollingJob> PollingJobsConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OnePollingJob);

        internal static IEnumerable<string> DeviceIdsConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OneDeviceId);

        /// <summary>
        /// Maps device_id to ip_address. A device id that appears twice makes ToDictionary throw.
        /// </summary>
        internal static Dictionary<string, string> DeviceIdsToIpsConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OneDeviceIdAndIp).ToDictionary(p => p.Key, p => p.Value);

        internal static IEnumerable<PollingTask> PollingTasksConverter(IDataReader dataReader)
            => ModelsFrom(dataReader, OnePollingTask);

        private static KeyValuePair<PollingCategory, int> OneDevicePollingSetting(IDataReader dataReader)
        {
            // The category is read as an int and cast without a range check, so an unknown number
            // becomes an unnamed enum value.
            var category = dataReader.GetInt32(dataReader.GetOrdinal("polling_category"));
            var interval = dataReader.GetInt32(dataReader.GetOrdinal("interval"));
            return new KeyValuePair<PollingCategory, int>(((PollingCategory)category), interval);
        }

        private static string OneJobId(IDataReader dataReader)
            => dataReader.GetString(dataReader.GetOrdinal("job_id"));
        
        private static string OneDeviceId(IDataReader dataReader)
            => dataReader.GetString(dataReader.GetOrdinal("device_id"));

        private static KeyValuePair<string, string> OneDeviceIdAndIp(IDataReader dataReader)
            => new KeyValuePair<string, string>(dataReader.GetString(dataReader.GetOrdinal("device_id")),
                                                dataReader.GetString(dataReader.GetOrdinal("ip_address")));

        private static PollingJob OnePollingJob(IDataReader dataReader)
        {
            // Reuses OneJobId so that job_id is read the same way as in JobIdsConverter.
            string jobId = OneJobId(dataReader);
            int interval = dataReader.GetInt32(dataReader.GetOrdinal("interval"));
            int jobSize = dataReader.GetInt32(dataReader.GetOrdinal("job_size"));
            var category = (PollingCategory)dataReader.GetInt32(dataReader.GetOrdinal("polling_category"));
            // Priority comes from category_priority, which the job query must return as an int
            // column.
            var priority = (PollingPriority)dataReader.GetInt32(dataReader.GetOrdinal("category_priority"));

            return new PollingJob
                   {
                       JobId = jobId,
                       JobSize = jobSize,
                       JobDetails = new PollingInterval
                                    {
                                        IntervalTime = interval,
                                        Category = category,
                                        Priority = priority
                                    }
                   };
        }

        private static DeviceActivityHistory DeviceActivityHistorySpecific(IDataReader dataReader)
            => new DeviceActivityHistory
            {
                deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                activity_rating = dataReader.GetInt32(dataReader.GetOrdinal("activity_rating")),
                damping_factor = dataReader.GetInt32(dataReader.GetOrdinal("damping_factor")),
            };

        private static KeyValuePair<PollingCategory, int> OnePollingSetting(IDataReader dataReader)
        {
            var category = dataReader.GetInt32(dataReader.GetOrdinal("polling_category_id"));
            // The dictionary value is high_priority_time, not the interval column used for
            // per-device settings.
            var priorityPollingTime = dataReader.GetInt32(dataReader.GetOrdinal("high_priority_time"));
            return new KeyValuePair<PollingCategory, int>(((PollingCategory)category), priorityPollingTime);
        }

        /// <summary>
        /// Both times are read as DateTime. The definition comes from taskJsonDefinition, which is
        /// camel-cased unlike the other column names.
        /// </summary>
        private static PollingTask OnePollingTask(IDataReader dataReader)
            => new PollingTask
               {
                   TaskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id")),
                   TaskName = dataReader.GetString(dataReader.GetOrdinal("task_name")),
                   StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("start_time")),
                   FinishTime = dataReader.GetDateTime(dataReader.GetOrdinal("finish_time")),
                   JsonDefinition = dataReader.GetString(dataReader.GetOrdinal("taskJsonDefinition")),
               };

        /// <summary>
        /// Reads eagerly into a List, so the caller may close the reader once this returns. An
        /// empty result gives an empty list. Reading starts at the reader's current position and
        /// leaves the reader exhausted.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, global::System.Func<IDataReader, T> convertOneRow)
        {
            var converted = new List<T>();
            while (dataReader.Read())
            {
                T model = convertOneRow(dataReader);
                converted.Add(model);
            }
            return converted;
        }
    }
}
