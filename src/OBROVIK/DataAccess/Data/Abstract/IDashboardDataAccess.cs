/*
 * Declares the dashboard queries: a count of active tasks, task and device status statistics, and
 * four ranked lists per model or device. Each ranked list is limited by a view id and a top-record
 * count, and the cumulative-error list also takes a start date.
 */
using OBROVIK.Utility.DomainModel.Dashboard;
using System;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDashboardDataAccess
    {
        int SelectActiveTaskCount();
        TaskStaticticsInformation GetTaskStatictics();

        DeviceStatusStatisticInformation GetDeviceStatusStatisticInformation();
        IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel(int viewId, int topRecordCount);
        IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice(int viewId, int topRecordCount, DateTime fromDate);
        IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel(int viewId, int topRecordCount);
        IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel(int viewId, int topRecordCount);
    }
}
