/*
 * Turns data readers from dashboard statistics queries into domain objects: single counts, task
 * and device status tallies, top lists per device, and toner lists. Each reader method reads
 * columns by name from the rows the reader still has, and returns zero, null, an empty list or a
 * default object when there are none. Tally rows go through the SetCountValue overloads, which
 * pick the target property from an index or a status code. Toner rows are expanded into one record
 * per colour by the two record builders, then sorted so the lowest level or the fewest days come
 * first.
 */
using System.Data;
using DbDataReaderExtensions = OBROVIK.DataAccess.DbController.Extensions.DataReaderExtensions;
using DeviceStatus = OBROVIK.Utility.DomainModel.Device.Enums.DeviceStatus;
using DeviceStatusStatisticInformation = OBROVIK.Utility.DomainModel.Dashboard.DeviceStatusStatisticInformation;
using HighestCumulativeErrorsPerDevice = OBROVIK.Utility.DomainModel.Dashboard.HighestCumulativeErrorsPerDevice;
using HighestDeviceCountersPerModel = OBROVIK.Utility.DomainModel.Dashboard.HighestDeviceCountersPerModel;
using LowestTonerPercentagePerModel = OBROVIK.Utility.DomainModel.Dashboard.LowestTonerPercentagePerModel;
using FewestRemainingDaysPerModel = OBROVIK.Utility.DomainModel.Dashboard.FewestRemainingDaysPerModel;

namespace OBROVIK.DataAccess.Data.Dashboard.Converter
{
    using System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using OBROVIK.DataAccess.Data.Dashboard.Assets;
    using OBROVIK.Utility.DomainModel.Dashboard;
    using TaskStaticticsInformation = OBROVIK.Utility.DomainModel.Dashboard.TaskStaticticsInformation;

    /// <summary>
    /// Dashboard reader converter class.
    /// </summary>
    public sealed class DashboardConverter
    {
        /// <summary>
        /// These are the values the task statistics query returns in its Index column;
        /// SetCountValue ignores any other value.
        /// </summary>
        private const int ActiveTaskCountIndex = 1;
        private const int ScheduledTaskCountIndex = 2;
        private const int CompletedTaskCountIndex = 3;

        /// <summary>
        /// Returns count from data reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static int GetCount(IDataReader reader)
        {
            var count = 0;
            // Only the first row counts. With no row the result is 0, the same as a real count of
            // zero.
            if (reader.Read())
            {
                count = reader.GetInt32(reader.GetOrdinal("Count"));
            }

            return count;
        }

        /// <summary>
        /// Returns task statistics info from data reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static TaskStaticticsInformation GetTaskStatictics(IDataReader reader)
        {
            var taskStatistics = new TaskStaticticsInformation();
            // Each row carries an Index and a Count. A later row with the same index overwrites
            // the earlier one, and a category with no row keeps the default value of
            // TaskStaticticsInformation.
            while (reader.Read())
            {
                var index = reader.GetInt32(reader.GetOrdinal("Index"));
                var count = reader.GetInt32(reader.GetOrdinal("Count"));
                SetCountValue(taskStatistics, index, count);
            }

            return taskStatistics;
        }

        /// <summary>
        /// Gets the task average progress.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static int? GetTaskAverageProgress(IDataReader reader)
        {
            int? averageProgress = null;

            // The result is null both when there is no row and when average_task_progress is NULL.
            if (reader.Read())
            {
                averageProgress = DbDataReaderExtensions.GetIntNullable(reader, "average_task_progress");
            }

            return averageProgress;
        }

        /// <summary>
        /// Returns device statuses statistics info from data reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static DeviceStatusStatisticInformation GetDeviceStatusesCount(IDataReader reader)
        {
            var deviceStatuses = new DeviceStatusStatisticInformation();
            while (reader.Read())
            {
                // Status is read as a byte, so the column must hold a value that fits one; it is
                // cast to DeviceStatus without checking, and codes that no case names are dropped
                // in SetCountValue.
                var deviceStatus = reader.GetByte(reader.GetOrdinal("Status"));
                var count = reader.GetInt32(reader.GetOrdinal("Count"));
                SetCountValue(deviceStatuses, (DeviceStatus)deviceStatus, count);
            }

            return deviceStatuses;
        }

        /// <summary>
        /// Returns HighestDeviceCountersPerModels statistics from data reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel(IDataReader reader)
        {
            var ordinaryPrints = new List<HighestDeviceCountersPerModel>();
            // Rows are added in reader order; no sorting happens here, so any ranking comes from
            // the query.
            while (reader.Read())
            {
                var model = new HighestDeviceCountersPerModel();
                model.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                model.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                model.ModelName = reader.GetString(reader.GetOrdinal("model_name"));
                // The three counters are nullable and stay null when their columns are NULL, while
                // the id, serial and model columns must be non-null strings.
                model.BlackAndWhite = DbDataReaderExtensions.GetLongNullable(reader, "total_black_white");
                model.Color = DbDataReaderExtensions.GetLongNullable(reader, "total_full_color");
                model.Total = DbDataReaderExtensions.GetLongNullable(reader, "total_total");

                ordinaryPrints.Add(model);
            }

            return ordinaryPrints;
        }

        /// <summary>
        /// Returns HighestCumulativeErrorsPerDevice statistics from data reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice(IDataReader reader)
        {
            var highestCumulativeErrors = new List<HighestCumulativeErrorsPerDevice>();
            while (reader.Read())
            {
                var device = new HighestCumulativeErrorsPerDevice();
                device.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
                device.ModelName = reader.GetString(reader.GetOrdinal("model_name"));
                device.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                // total_cumulative_errors must be a non-null 32-bit integer; rows keep the order
                // the query returned them in.
                device.TotalCumulativeErrors = reader.GetInt32(reader.GetOrdinal("total_cumulative_errors"));
                highestCumulativeErrors.Add(device);
            }

            return highestCumulativeErrors;
        }

        /// <summary>
        /// Returns LowestTonerPercentagePerModel statistics from data reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel(IDataReader reader)
        {
            var tonerPercentages = new List<LowestTonerPercentagePerModel>();

            // Each row holds all four colours side by side and yields up to four records. For
            // example, black 20, cyan 5, a blank magenta container name and yellow 50 give three
            // records, which end up ordered cyan 5, black 20, yellow 50.
            while (reader.Read())
            {
                LowestTonerPercentagePerModel tonerPercentagePerModel = null;
                tonerPercentagePerModel = GetLowestTonerPercentageRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_black", "toner_level_black");
                if (tonerPercentagePerModel != null) tonerPercentages.Add(tonerPercentagePerModel);

                tonerPercentagePerModel = GetLowestTonerPercentageRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_cyan", "toner_level_cyan");
                if (tonerPercentagePerModel != null) tonerPercentages.Add(tonerPercentagePerModel);

                tonerPercentagePerModel = GetLowestTonerPercentageRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_magenta", "toner_level_magenta");
                if (tonerPercentagePerModel != null) tonerPercentages.Add(tonerPercentagePerModel);

                tonerPercentagePerModel = GetLowestTonerPercentageRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_yellow", "toner_level_yellow");
                if (tonerPercentagePerModel != null) tonerPercentages.Add(tonerPercentagePerModel);
            }

            // OrderBy sorts ascending and is stable. A null TonerLevel sorts before any number, so
            // records without a level come first; the sort is deferred until the result is
            // enumerated.
            return tonerPercentages.OrderBy(x => x.TonerLevel);
        }

        /// <summary>
        /// Return LowestTonerPercentagePerModel statistics record from data reader
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <param name="deviceIdColumn">Device id column header</param>
        /// <param name="serialNumberColumn">Serial number column header</param>
        /// <param name="modelNameColumn">Model name column header</param>
        /// <param name="tonerContainerNameColumn">Toner container name column header</param>
        /// <param name="tonerLevelColumn">Toner percentage column header</param>
        internal static LowestTonerPercentagePerModel GetLowestTonerPercentageRecord(IDataReader reader, string deviceIdColumn, string serialNumberColumn, string modelNameColumn, string tonerContainerNameColumn, string tonerLevelColumn)
        {
            LowestTonerPercentagePerModel info = null;
            var deviceId = reader.GetString(reader.GetOrdinal(deviceIdColumn));
            var serialNumber = reader.GetString(reader.GetOrdinal(serialNumberColumn));
            var modelName = reader.GetString(reader.GetOrdinal(modelNameColumn));
            string tonerContainerName = DbDataReaderExtensions.GetStringNullable(reader, tonerContainerNameColumn);
            int? tonerLevel = DbDataReaderExtensions.GetIntNullable(reader, tonerLevelColumn);

            // A record is produced only when all four names are non-blank; a missing container
            // name is how an absent colour is skipped. The level is not checked and may be null.
            if (!string.IsNullOrWhiteSpace(deviceId) && !string.IsNullOrWhiteSpace(serialNumber) && !string.IsNullOrWhiteSpace(modelName) && !string.IsNullOrWhiteSpace(tonerContainerName))
            {
                info = new LowestTonerPercentagePerModel
                {
                    DeviceId = deviceId,
                    SerialNumber = serialNumber,
                    ModelName = modelName,
                    TonerContainerName = tonerContainerName,
                    TonerLevel = tonerLevel
                };
            }

            return info;
        }

        /// <summary>
        /// Return FewestRemainingDaysPerModel statistics record from data reader
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <param name="deviceIdColumn">Device id column header</param>
        /// <param name="serialNumberColumn">Serial number column header</param>
        /// <param name="modelNameColumn">Model name column header</param>
        /// <param name="tonerContainerNameColumn">Toner container name column header</param>
        /// <param name="expectedRemainingDaysColumn">Expected remaining days column header</param>
        internal static FewestRemainingDaysPerModel GetFewestRemainingDaysRecord(IDataReader reader, string deviceIdColumn, string serialNumberColumn, string modelNameColumn, string tonerContainerNameColumn, string expectedRemainingDaysColumn)
        {
            FewestRemainingDaysPerModel info = null;
            var deviceId = reader.GetString(reader.GetOrdinal(deviceIdColumn));
            var serialNumber = reader.GetString(reader.GetOrdinal(serialNumberColumn));
            var modelName = reader.GetString(reader.GetOrdinal(modelNameColumn));
            string tonerContainerName = DbDataReaderExtensions.GetStringNullable(reader, tonerContainerNameColumn);
            // The column holds an expected date, not a number of days; it is turned into days
            // below.
            DateTime? expectedRemainingDays = DbDataReaderExtensions.GetDateTimeNullable(reader, expectedRemainingDaysColumn);

            if (!string.IsNullOrWhiteSpace(deviceId) && !string.IsNullOrWhiteSpace(serialNumber) && !string.IsNullOrWhiteSpace(modelName) && !string.IsNullOrWhiteSpace(tonerContainerName))
            {
                info = new FewestRemainingDaysPerModel();
                info.DeviceId = deviceId;
                info.SerialNumber = serialNumber;
                info.ModelName = modelName;
                info.TonerContainerName = tonerContainerName;
                if (expectedRemainingDays.HasValue)
                {
                    // The cast truncates toward zero: a date 2.7 days ahead gives 2, a date 0.5
                    // days past gives 0, and a date 1.5 days past gives -1. DateTime.Now is read
                    // once per record, so records built a moment apart can differ slightly.
                    info.ExpectedRemainingDays = (int)(expectedRemainingDays.Value - DateTime.Now).TotalDays;
                }
                else
                {
                    // A missing date gives 0, the same value as a date less than a day away in
                    // either direction.
                    info.ExpectedRemainingDays = 0;
                }
            }

            return info;
        }

        /// <summary>
        /// Returns FewestRemainingDaysPerModel statistics from data reader.
        /// FewestRemainingDaysPerModel contains expected remaining days of the toner in DateTime type - and it should be converted in to the number of days.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal static IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel(IDataReader reader)
        {
            var remainingDays = new List<FewestRemainingDaysPerModel>();
            while (reader.Read())
            {
                FewestRemainingDaysPerModel item = null;
                item = GetFewestRemainingDaysRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_black", "toner_exch_perd_black");
                if (item != null) remainingDays.Add(item);

                item = GetFewestRemainingDaysRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_cyan", "toner_exch_perd_cyan");
                if (item != null) remainingDays.Add(item);

                item = GetFewestRemainingDaysRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_magenta", "toner_exch_perd_magenta");
                if (item != null) remainingDays.Add(item);

                item = GetFewestRemainingDaysRecord(reader, "device_id", "serial_number", "model_name", "toner_container_name_yellow", "toner_exch_perd_yellow");
                if (item != null) remainingDays.Add(item);
            }

            // The list is sorted ascending by days, fewest first. List.Sort is not stable, so
            // records with equal days may come out in any order.
            remainingDays.Sort(Comparer.CompareByExpectedRemainingDays);
            return remainingDays;
        }

        /// <summary>
        /// Sets DeviceStatus value to DeviceStatusStatisticInformation using device status code and count number.
        /// </summary>
        /// <param name="statistics">Statistics, which should get value.</param>
        /// <param name="deviceStatus">Device status.</param>
        /// <param name="count">Device status count.</param>
        internal static void SetCountValue(DeviceStatusStatisticInformation statistics, DeviceStatus deviceStatus, int count)
        {
            // Any status without a case leaves the statistics unchanged. A repeated status
            // overwrites the earlier count rather than adding to it.
            switch (deviceStatus)
            {
                case DeviceStatus.PaperJam: statistics.PaperJam = count; break;
                case DeviceStatus.CoverOpen: statistics.CoverOpen = count; break;
                case DeviceStatus.AddToner: statistics.AddToner = count; break;
                case DeviceStatus.AddPaper: statistics.AddPaper = count; break;
                case DeviceStatus.Offline: statistics.Offline = count; break;
                case DeviceStatus.NeedsAttention: statistics.NeedsAttention = count; break;
                case DeviceStatus.LowToner: statistics.LowToner = count; break;
                case DeviceStatus.LowPaper: statistics.LowPaper = count; break;
                case DeviceStatus.Ready: statistics.Ready = count; break;
                case DeviceStatus.Printing: statistics.Printing = count; break;
                case DeviceStatus.CallForService: statistics.CallForService = count; break;
                case DeviceStatus.NotConnected: statistics.NotConnected = count; break;
                case DeviceStatus.DeepSleep: statistics.DeepSleep = count; break;
            }
        }

        /// <summary>
        /// Sets task status count to TaskStaticticsInformation using index and count number.
        /// </summary>
        /// <param name="statistics">Statistics, which should get value.</param>
        /// <param name="index">Index.</param>
        /// <param name="count">Count.</param>
        internal static void SetCountValue(TaskStaticticsInformation statistics, int index, int count)
        {
            // An index other than the three constants is ignored, and the matching property is
            // overwritten, not added to.
            switch (index)
            {
                case ActiveTaskCountIndex: statistics.ActiveTaskCount = count; break;
                case ScheduledTaskCountIndex: statistics.ScheduledTaskCount = count; break;
                case CompletedTaskCountIndex: statistics.CompletedTaskCount = count; break;
            }
        }
    }
}
