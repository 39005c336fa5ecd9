/*
 * Reads and writes polling data through a database controller: device activity ratings, polling
 * interval settings, polling jobs, finished polling tasks and per-device polling counters. The
 * constructor picks a dialect-specific QueryProvider from Settings. Each method then opens its own
 * controller with Settings and ConnectionString, builds parameters with DbParamHelpers, runs the
 * provider's query text and maps rows with a PollingConverter function. Only the provider is kept
 * between calls, so the methods need no set order. Three readers return null instead of a small or
 * empty result.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Polling.Converter;
using OBROVIK.DataAccess.Data.Polling.Helpers;
using OBROVIK.DataAccess.Data.Polling.Models;
using OBROVIK.DataAccess.Data.Polling.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using DC = OBROVIK.DataAccess.DbController;
using NU = OBROVIK.Utility.DomainModel.Polling;

namespace OBROVIK.DataAccess.Data.Polling
{
    public class PollingDataAccess : BaseDataAccess, IPollingDataAccess
    {
        /// <summary>
        /// Holds the SQL text for whichever database Settings names, so no method here needs to
        /// branch on the dialect.
        /// </summary>
        private QueryProvider queryProvider;

        public PollingDataAccess() : base()
        {
            // DatabaseFactory chooses between the MSSQL and Firebird providers from Settings; both
            // are typed as the shared QueryProvider base.
            queryProvider = DC.DatabaseFactory.CreateQueryProvider<QueryProvider, MSSQLQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Always returns true when no exception is thrown; a device id that matches no row still
        /// reports success.
        /// </summary>
        public bool UpdateDeviceActivityRatings(string deviceId, int newActivityRating, int newDampingFactor)
        {
            using (var dbContext = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The helper takes the damping factor before the activity rating, the reverse of
                // this method's parameter order.
                var parameters = DbParamHelpers.DeviceActivityDbParams(dbContext, deviceId, newDampingFactor, newActivityRating).ToArray();
                dbContext.ExecuteNonQuery(queryProvider.UpdateRating, parameters);
            }

            return true;
        }

        /// <summary>
        /// Sets every row's rating to half its value and resets damping_factor to 1, for example a
        /// rating of 10 becomes 5.
        /// </summary>
        public bool HalveDeviceActivityRatings()
        {
            using (var dbContext = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbContext.ExecuteNonQuery(queryProvider.HalveDevicerating);
                return true;
            }
        }

        /// <summary>
        /// Passes 1 as the damping factor, and the insert text also writes a literal 1 in the third
        /// column.
        /// </summary>
        public bool InsertNewDevice(string deviceId, int activity)
        {
            using (var dbContext = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamHelpers.DeviceActivityDbParams(dbContext, deviceId, 1, activity).ToArray();
                dbContext.ExecuteNonQuery(queryProvider.InsertNewDevice, parameters);
                return true;
            }
        }

        /// <summary>
        /// A null list fails at ToArray before any connection work; an empty list still runs the
        /// delete with no ids.
        /// </summary>
        public bool RemoveDevicesFromPollingActivity(List<string> deviceIds)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The helper returns query text as well as parameters, so the provider's IN
                // (@deviceIds) text is run in the form the helper builds for these ids.
                var parameters = DbParamHelpers.CreateDeviceIdsParams(dbController, deviceIds.ToArray(), queryProvider.RemoveDeviceFromPollingActivityHistory);
                dbController.ExecuteNonQuery(parameters.Query, parameters.ParametersArray);
            }

            return true;
        }

        public DeviceActivityHistory GetDeviceActivityRatings(string deviceId)
        {
            DeviceActivityHistory result = null;

            try
            {
                using (var dbContext = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameters = DbParamHelpers.DeviceIdDbParams(dbContext, deviceId).ToArray();
                    // The converter turns the selected device_id and activity_rating columns into
                    // a single DeviceActivityHistory.
                    result = dbContext.Select(queryProvider.SelectDeviceActivityHistory, parameters, PollingConverter.DeviceActivityHistory);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public IEnumerable<DeviceActivityHistory> GetAllDevicesActivityRatings()
        {
            IEnumerable<DeviceActivityHistory> result = null;

            try
            {
                using (var dbContext = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    result = dbContext.Select(queryProvider.SelectAllActivities, PollingConverter.AllActivities);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// With no device id this reads the global PollingIntervals table. With an id it reads the
        /// category and interval of each PollingJobs row whose device list holds that id.
        /// </summary>
        public Dictionary<NU.Enum.PollingCategory, int> GetPollingSettings(string deviceId = null)
        {
            Dictionary<NU.Enum.PollingCategory, int> result = null;

            try
            {
                using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
                {

                    if (string.IsNullOrEmpty(deviceId))
                    {
                        result = dbController.Select(queryProvider.GetPollingSettings, PollingConverter.PollingSettingsConverter);
                    }
                    else
                    {
                        // The deviceIds column holds a comma-joined list of ids, which the query
                        // wraps in commas, so LIKE matches only a whole id: "12" does not match
                        // "123".
                        deviceId = "%," + deviceId + ",%";
                        // The comma-and-percent pattern, not the bare id, becomes the @DeviceId
                        // value.
                        var deviceIdFilter = DbParamHelpers.DeviceIdDbParams(dbController, deviceId);
                        result = dbController.Select(queryProvider.GetDevicePollingSettings, deviceIdFilter, PollingConverter.DevicePollingSettingsConverter);
                    }

                    // An empty dictionary is turned into null, so callers must check for null
                    // rather than for zero entries.
                    if (result.Count() < 1) return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public bool ModifyPollingSettings(NU.ModifyPollingSettingsRequest request)
        {
            // The query text is built from the categories the request carries, before any
            // connection is opened.
            var query = DbParamHelpers.AppendPollingCategoryIdsParms(queryProvider.ModifyPollingSettings, request.GetPollingCategories().ToArray());

            try
            {
                using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var categoryIdParams = DbParamHelpers.PollingCategoryIdsWithValuesParams(dbController,
                        request.AlertsFrequency, request.CounterFrequency, request.TonerLevelFrequency, request.DeviceInformationFrequency, request.DeviceCertificateFrequency, request.UsbDeviceInfoFreq);
                    // Returns false when no PollingIntervals row was updated.
                    if (dbController.ExecuteNonQuery(query, categoryIdParams) <= 0)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// With the default of 4, three stored job ids give null and four or more give the full
        /// list.
        /// </summary>
        public IEnumerable<string> GetOldJobIds(int minimumResults = 4)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var result = dbController.Select(queryProvider.SelectJobIds, PollingConverter.JobIdsConverter);
                if (result.Count() < minimumResults) return null;
                else return result;
            }
        }

        /// <summary>
        /// Clears every existing job first and then inserts the new ones one by one. An empty
        /// sequence leaves the table empty and returns true.
        /// </summary>
        public bool InsertNewPollingJobs(IEnumerable<PollingJob> newJobs)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.ExecuteNonQuery(queryProvider.ClearPollingJobs);

                foreach (var job in newJobs)
                {
                    // Category and priority enums go in as their integer values.
                    var newJobParams = DbParamHelpers.PollingJobParams(dbController, job.JobId, (int)job.JobDetails.Category, job.JobDetails.IntervalTime, job.JobDetails.DeviceIds, job.JobSize, (int)job.JobDetails.Priority);

                    if (dbController.ExecuteNonQuery(queryProvider.InsertNewJobIds, newJobParams) <= 0)
                    {
                        // Stops at the first insert that affects no rows; the clear and any
                        // earlier inserts have already run.
                        return false;
                    }
                }

            }

            return true;
        }

        public IEnumerable<PollingJob> GetPollingJobs()
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var result = dbController.Select(queryProvider.SelectPollingJobs, PollingConverter.PollingJobsConverter);
                // Fewer than four stored jobs yields null instead of a partial list.
                if (result.Count() < 4) return null;
                else return result;
            }
        }

        public IEnumerable<string> GetAllDeviceIds()
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return dbController.Select(queryProvider.SelectDeviceIds, PollingConverter.DeviceIdsConverter);
            }
        }

        public Dictionary<string, string> GetAllUsbDeviceIds()
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Pairs each local-agent device id with its ip_address through the converter.
                return dbController.Select(queryProvider.SelectUsbDeviceIds, PollingConverter.DeviceIdsToIpsConverter);
            }
        }

        public IEnumerable<string> GetAllRegisteredDeviceIds()
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return dbController.Select(queryProvider.SelectRegisteredDeviceIds, PollingConverter.DeviceIdsConverter);
            }
        }

        /// <summary>
        /// Reads up to lastN finished tasks matching the category and priority and tags each result
        /// with both values.
        /// </summary>
        public IEnumerable<NU.PollingTask> GetFinishedPollingTasks(NU.Enum.PollingCategory category, NU.Enum.PollingPriority priority, int lastN)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // lastN is put into the query text by AppendLastNParam rather than passed through
                // the filter parameters.
                string query = DbParamHelpers.AppendLastNParam(queryProvider.GetPollingJobsForSystemLoad, lastN);
                var filter = DbParamHelpers.PollingTasksParams(dbController, category, priority);

                var result = dbController.Select(query, filter, PollingConverter.PollingTasksConverter);
                // The lambda sets Category and Priority on each task and returns the same object,
                // since the rows do not carry them as enums.
                result = result.Select(x =>
                {
                    x.Category = category;
                    x.Priority = priority;
                    return x;
                });

                // ToList runs the deferred projection here, so each task is tagged before the
                // method returns.
                return result.ToList();
            }
        }

        /// <summary>
        /// Returns false when no Device row has this id; otherwise its counter-polling count has
        /// risen by one.
        /// </summary>
        public bool IncrementPollingCounters(string deviceId)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var deviceIdFilter = DbParamHelpers.DeviceIdDbParams(dbController, deviceId);
                if (dbController.ExecuteNonQuery(queryProvider.UpdatePollingCounters, deviceIdFilter) <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pattern as IncrementPollingCounters, applied to the consumable-polling count.
        /// </summary>
        public bool IncrementPollingConsumables(string deviceId)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var deviceIdFilter = DbParamHelpers.DeviceIdDbParams(dbController, deviceId);
                if (dbController.ExecuteNonQuery(queryProvider.UpdatePollingConsumables, deviceIdFilter) <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pattern as IncrementPollingCounters, applied to the alert-polling count.
        /// </summary>
        public bool IncrementPollingAlerts(string deviceId)
        {
            using (var dbController = DC.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var deviceIdFilter = DbParamHelpers.DeviceIdDbParams(dbController, deviceId);
                if (dbController.ExecuteNonQuery(queryProvider.UpdatePollingAlerts, deviceIdFilter) <= 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
