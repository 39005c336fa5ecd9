/*
 * Declares the query text a dashboard data layer needs for task counts, device statuses and
 * per-model or per-device rankings, as abstract string members that each concrete subclass must
 * supply. Nothing here holds state or sets a call order.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Dashboard.Query
{
    internal abstract class QueryProvider : IQueryProviderType
    {
        // Tasks
        internal abstract string SelectActiveTaskCount { get; }
        internal abstract string SelectScheduledTaskCount { get; }
        internal abstract string SelectCompletedTaskCount { get; }
        internal abstract string SelectTaskStatusStatistic { get; }

        // Devices
        internal abstract string SelectDeviceStatusesCount { get; }

        // Dashboard
        internal abstract string SelectActiveTasksAverageProgress { get; }
        /// <summary>
        /// These four properties match the four Get methods below by name but take no arguments.
        /// </summary>
        internal abstract string SelectHighestDeviceCountersPerModel { get; }
        internal abstract string SelectHighestCumulativeErrorsPerDevice { get; }
        internal abstract string SelectFewestRemainingDaysPerModel { get; }
        internal abstract string SelectLowestTonerPercentagePerModel { get; }
        /// <summary>
        /// Unlike the properties, each of these methods receives the device id strings, so a
        /// subclass produces its text per call.
        /// </summary>
        internal abstract string GetHighestDeviceCountersPerModel(IEnumerable<string> deviceIds);
        internal abstract string GetHighestCumulativeErrorsPerDevice(IEnumerable<string> deviceIds);
        internal abstract string GetFewestRemainingDaysPerModel(IEnumerable<string> deviceIds);
        internal abstract string GetLowestTonerPercentagePerModel(IEnumerable<string> deviceIds);
    }
}
