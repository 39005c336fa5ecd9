/*
 * Serves the dashboard's statistics: task counts and progress, device status counts, and four
 * per-view top lists for charts. Each public method opens its own database controller from the
 * inherited Settings and ConnectionString. It runs SQL text taken from a query provider built once
 * in the constructor, and maps the rows through DashboardConverter. The four top-list methods
 * first turn a view id into device ids through the view and device data access objects. They pass
 * those ids to the provider to build the query, then cut the result to topRecordCount rows plus
 * one averaged row for the remainder.
 */
namespace OBROVIK.DataAccess.Data.Dashboard
{
    #region Usings

    using Abstract;
    using DbController.Common;
    using DbController.Controller;
    using DbController;
    using Microsoft.Extensions.Logging;
    using OBROVIK.DataAccess.Data.Dashboard.Converter;
    using OBROVIK.DataAccess.Data.Dashboard.Query;
    using OBROVIK.Utility.DomainModel.Dashboard;
    using OBROVIK.Utility.DomainModel.DeviceList;
    using OBROVIK.Utility.DomainModel.DeviceList.Exceptions;
    using OBROVIK.Utility.Ioc;
    using System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;

    #endregion

    public sealed class DashboardDataAccess : BaseDataAccess, IDashboardDataAccess
    {
        #region Members

        private readonly IDeviceDataAccess _deviceDataAccess;
        private readonly IViewDataAccess _viewDataAccess;
        private readonly ILogger<IDashboardDataAccess> _logger;
        /// <summary>
        /// Built once per instance from Settings, and every query text used below comes from it, so
        /// all methods of one instance use the same provider.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves the three collaborators from the IoC container and passes them to the checking
        /// constructor below.
        /// </summary>
        public DashboardDataAccess() : this(IoC.Instance().Get<IDeviceDataAccess>(), IoC.Instance().Get<IViewDataAccess>(), IoC.Instance().Get<ILogger<IDashboardDataAccess>>())
        {

        }

        public DashboardDataAccess(IDeviceDataAccess deviceDataAccess, IViewDataAccess viewDataAccess, ILogger<IDashboardDataAccess> logger)
        {
            // Each dependency is checked before any field is set. A missing one throws
            // NullReferenceException with the parameter name as its message.
            if (deviceDataAccess == null)
            {
                throw new NullReferenceException("deviceDataAccess");
            }

            if (viewDataAccess == null)
            {
                throw new NullReferenceException("viewDataAccess");
            }

            if (logger == null)
            {
                throw new NullReferenceException("logger");
            }

            _deviceDataAccess = deviceDataAccess;
            _viewDataAccess = viewDataAccess;
            _logger = logger;

            // Settings comes from the base class, and the factory is given the MsSql and Firebird
            // provider types to pick from according to it.
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        #endregion

        #region Interface Implementation

        public int SelectActiveTaskCount()
        {
            int returnValue = 0;

            // The using block disposes the controller right after the query, so no connection
            // outlives the call; every method below follows the same pattern.
            using(var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                returnValue = dbController.Select<int>(_queryProvider.SelectActiveTaskCount, DashboardConverter.GetCount);
            }

            return returnValue;
        }

        public TaskStaticticsInformation GetTaskStatictics()
        {
            TaskStaticticsInformation returnValue = new TaskStaticticsInformation();

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The converter builds the status counts from the status-statistic rows. The fresh
                // object created above is replaced here, so none of its defaults survive.
                returnValue = dbController.Select<TaskStaticticsInformation>(_queryProvider.SelectTaskStatusStatistic, DashboardConverter.GetTaskStatictics);

                // A second query on the same open controller fills in the average progress. It is
                // the same query and converter that GetAverageTaskProgress uses, and the value is
                // nullable.
                returnValue.ActiveTaskAverageProgress = dbController.Select<int?>(_queryProvider.SelectActiveTasksAverageProgress, DashboardConverter.GetTaskAverageProgress);
            }

            return returnValue;
        }

        public int? GetAverageTaskProgress()
        {
            int? returnValue = null;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                returnValue = dbController.Select<int?>(_queryProvider.SelectActiveTasksAverageProgress, DashboardConverter.GetTaskAverageProgress);
            }

            return returnValue;
        }

        public DeviceStatusStatisticInformation GetDeviceStatusStatisticInformation()
        {
            DeviceStatusStatisticInformation returnValue = null;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Unlike GetTaskStatictics, no default object is created, so whatever the
                // converter yields is returned as is.
                returnValue = dbController.Select<DeviceStatusStatisticInformation>(_queryProvider.SelectDeviceStatusesCount, DashboardConverter.GetDeviceStatusesCount);
            }

            return returnValue;
        }

        public IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel(int viewId, int topRecordCount)
        {
            IEnumerable<FewestRemainingDaysPerModel> returnValue = null;
            // Throws ViewNotFoundException or EmptyViewException for an unknown or empty view, so
            // those cases reach the caller as exceptions.
            IEnumerable<string> deviceIds = this.GetDeviceIdsForView(viewId);

            if (deviceIds == null || !deviceIds.Any())
            {
                return returnValue;
            }

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The query text is built by the provider from the view's device ids, not taken
                // from a fixed property.
                string query = _queryProvider.GetFewestRemainingDaysPerModel(deviceIds);

                returnValue =
                    dbController.Select<IEnumerable<FewestRemainingDaysPerModel>>(query, DashboardConverter.GetFewestRemainingDaysPerModel);

                // When more rows than topRecordCount come back, the first topRecordCount rows are
                // kept in query order and the rest collapse into one extra row. Example: with
                // topRecordCount 2 and values 5, 9, 12, 20, the result is 5, 9 and an extra row of
                // (12 + 20) / 2 = 16. Because the count exceeds topRecordCount, the skipped part
                // is never empty, so Average cannot throw.
                if (returnValue.Count() > topRecordCount)
                {
                    List<FewestRemainingDaysPerModel> returnValueForGraph = returnValue.Take(topRecordCount).ToList();
                    double average = returnValue.Skip(topRecordCount).Average(x => x.ExpectedRemainingDays);

                    // The int cast truncates the average toward zero, so 16.5 becomes 16. The
                    // extra row's model name is the fixed text LBL_DASHBOARD_OTHER_DEVICES.
                    FewestRemainingDaysPerModel otherDevices = new FewestRemainingDaysPerModel
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        ExpectedRemainingDays = (int)average,
                    };

                    returnValueForGraph.Add(otherDevices);
                    returnValue = returnValueForGraph;
                }
            }

            return returnValue;
        }

        public IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice(int viewId, int topRecordCount, DateTime fromDate)
        {
            IEnumerable<HighestCumulativeErrorsPerDevice> returnValue = null;
            IEnumerable<string> deviceIds = this.GetDeviceIdsForView(viewId);

            if (deviceIds == null || !deviceIds.Any())
            {
                return returnValue;
            }

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                string query = _queryProvider.GetHighestCumulativeErrorsPerDevice(deviceIds);
                // Binds the date under the name fromDate, matching the @fromDate placeholder in
                // the provider's error query.
                IDbDataParameter[] param = DbParamHelper.DateDbParams(dbController, fromDate);

                returnValue =
                    dbController.Select<IEnumerable<HighestCumulativeErrorsPerDevice>>(query, param, DashboardConverter.GetHighestCumulativeErrorsPerDevice);

                // Same top-N cut as GetFewestRemainingDaysPerModel, here averaging
                // TotalCumulativeErrors. With a negative topRecordCount, Take yields nothing and
                // Skip yields everything, so only the averaged row is returned.
                if (returnValue.Count() > topRecordCount)
                {
                    List<HighestCumulativeErrorsPerDevice> returnValueForGraph = returnValue.Take(topRecordCount).ToList();
                    double average = returnValue.Skip(topRecordCount).Average(x => x.TotalCumulativeErrors);

                    HighestCumulativeErrorsPerDevice otherDevices = new HighestCumulativeErrorsPerDevice
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        TotalCumulativeErrors = (int)average,
                    };

                    returnValueForGraph.Add(otherDevices);
                    returnValue = returnValueForGraph;
                }
            }

            return returnValue;
        }

        public IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel(int viewId, int topRecordCount)
        {
            IEnumerable<HighestDeviceCountersPerModel> returnValue = null;
            IEnumerable<string> deviceIds = this.GetDeviceIdsForView(viewId);

            if (deviceIds == null || !deviceIds.Any())
            {
                return returnValue;
            }

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                string query = _queryProvider.GetHighestDeviceCountersPerModel(deviceIds);

                returnValue =
                    dbController.Select<IEnumerable<HighestDeviceCountersPerModel>>(query, DashboardConverter.GetHighestDeviceCountersPerModel);

                if (returnValue.Count() > topRecordCount)
                {
                    List<HighestDeviceCountersPerModel> returnValueForGraph = returnValue.Take(topRecordCount).ToList();

                    // Each counter is averaged on its own over the remaining rows. Average over
                    // long? skips nulls and gives null when every value is null, and the cast
                    // keeps that null. Example: Total values 100, null, 300 give 200.
                    var otherModels = returnValue.Skip(topRecordCount);
                    HighestDeviceCountersPerModel otherDevices = new HighestDeviceCountersPerModel
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        BlackAndWhite = (long?)otherModels.Average(x => x.BlackAndWhite),
                        Color = (long?)otherModels.Average(x => x.Color),
                        Total = (long?)otherModels.Average(x => x.Total)
                    };

                    returnValueForGraph.Add(otherDevices);
                    returnValue = returnValueForGraph;
                }
            }

            return returnValue;
        }

        public IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel(int viewId, int topRecordCount)
        {
            IEnumerable<LowestTonerPercentagePerModel> returnValue = null;
            IEnumerable<string> deviceIds = this.GetDeviceIdsForView(viewId);

            if (deviceIds == null || !deviceIds.Any())
            {
                return returnValue;
            }

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                string query = _queryProvider.GetLowestTonerPercentagePerModel(deviceIds);

                returnValue =
                    dbController.Select<IEnumerable<LowestTonerPercentagePerModel>>(query, DashboardConverter.GetLowestTonerPercentagePerModel);

                if (returnValue.Count() > topRecordCount)
                {
                    List<LowestTonerPercentagePerModel> returnValueForGraph = returnValue.Take(topRecordCount).ToList();
                    // TonerLevel is nullable, so the average is null when no remaining row has a
                    // level. The extra row also gets a fixed container-name text.
                    double? average = returnValue.Skip(topRecordCount).Average(x => x.TonerLevel);

                    LowestTonerPercentagePerModel otherDevices = new LowestTonerPercentagePerModel
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        TonerContainerName = "LBL_DASHBOARD_OTHER_DEVICES_TONER_CONTAINER",
                        TonerLevel = (int?)average,
                    };

                    returnValueForGraph.Add(otherDevices);
                    returnValue = returnValueForGraph;
                }
            }

            return returnValue;
        }

        #endregion

        #region Private Members

        private IEnumerable<string> GetDeviceIdsForView(int viewId)
        {
            IEnumerable<string> deviceIds = null;

            // A null view means the id is unknown. The device lookup takes the whole view object,
            // not just the id.
            ViewModel view = _viewDataAccess.GetViewBaseInfo(viewId);

            if (view == null) { throw new ViewNotFoundException(viewId); }

            deviceIds = _deviceDataAccess.GetDeviceIdsForView(view);

            // An empty view is also an error, so callers get either a non-empty id list or an
            // exception.
            if (deviceIds == null || !deviceIds.Any())
            {
                throw new EmptyViewException(viewId);
            }

            return deviceIds;
        }

        #endregion
    }
}
