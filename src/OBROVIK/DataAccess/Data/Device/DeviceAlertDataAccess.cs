/*
 * Reads and writes alert rows for one device at a time. Each public method opens its own
 * controller from DatabaseFactory in a using block. It builds parameters through DbParamsHelper,
 * runs SQL text taken from the query provider, and maps the reader through DeviceAlertConverter.
 * No connection is shared between calls; the query provider is the only state kept across them.
 * Methods that loop over several alerts stop at the first insert that does not affect exactly one
 * row. Rows already written by that call are not rolled back here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Device.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using IDbController = OBROVIK.DataAccess.DbController.Controller.IDbController;

namespace OBROVIK.DataAccess.Data.Device
{
    public class DeviceAlertDataAccess : BaseDataAccess, IDeviceAlertDataAccess
    {
        /// <summary>
        /// Holds the dialect-specific SQL text. It is chosen once per instance from Settings, among
        /// the three provider types passed as type arguments, and reused by every method.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        public DeviceAlertDataAccess()
        {
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Returns the device's alerts, mapped row by row through AlertsListFrom. The limit of
        /// completed alerts (default 15) is handed to the query as a parameter, so the SQL decides
        /// how it is applied.
        /// </summary>
        public List<DeviceAlert> Get(string deviceId, int maximumCompletedAlerts = 15)
        {
            List<DeviceAlert> alerts;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParameters = DbParamsHelper.CreateSelectDeviceAlertParams(dbController, deviceId, maximumCompletedAlerts);
                // The result is fully built before the using block ends, so the connection is
                // disposed before the list is returned.
                alerts = dbController.Select(_queryProvider.SelectDeviceAlerts, dbParameters, DeviceAlertConverter.AlertsListFrom);
            }

            return alerts;
        }

        /// <summary>
        /// Applies a merge in a fixed order: first it updates alerts that moved from current to
        /// completed, then it inserts the new current alerts with their counters. It returns false
        /// as soon as one insert does not affect exactly one row.
        /// </summary>
        public bool MergeAlerts(string deviceId, MergeAlertResult alerts)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                foreach (var newCompletedAlert in alerts.FromCurrentToCompletedAlerts)
                {
                    var dbParameters = DbParamsHelper.CreateUpdateToCompletedDeviceAlertParams(dbController, deviceId, newCompletedAlert);
                    // The affected-row count is ignored here, so a completed alert with no
                    // matching row does not fail the merge.
                    dbController.ExecuteNonQuery(_queryProvider.SetSpecialCompletedDeviceAlerts, dbParameters);
                }

                foreach (var newCurrentAlert in alerts.NewCurrentAlerts)
                {
                    var dbParameters = DbParamsHelper.CreateInsertDeviceAlertWithCountersParams(dbController, deviceId, newCurrentAlert);
                    // For example, if the third of five inserts affects 0 rows, the method returns
                    // false. The fourth and fifth are never attempted, while the first two and all
                    // earlier updates stay written.
                    if (dbController.ExecuteNonQuery(_queryProvider.InsertDeviceAlertsWithCounters, dbParameters) != 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs a single statement that marks the device's alerts as completed, whatever their
        /// number.
        /// </summary>
        public void SetAllCompletedDeviceAlerts(string deviceId)
        {
            using (var databaseController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParameters = DbParamsHelper.CreateSetAllCompletedDeviceAlertsParams(databaseController, deviceId);
                databaseController.ExecuteNonQuery(_queryProvider.SetAllCompletedDeviceAlerts, dbParameters);
            }
        }

        /// <summary>
        /// Unlike GetCurrentDeviceAlertsWithCounters and GetFullCurrentDeviceAlerts, this uses a
        /// different query and converter, returning a lighter alert shape.
        /// </summary>
        public IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId)
        {
            IEnumerable<CurrentDeviceAlert> currentDeviceAlerts;
            using (var databaseController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParameters = DbParamsHelper.CreateDeviceIdDbParams(databaseController, deviceId);

                currentDeviceAlerts = databaseController.Select(_queryProvider.SelectAllCurrentDeviceAlerts, dbParameters, DeviceAlertConverter.ConvertCurrentDeviceAlerts);
            }

            return currentDeviceAlerts;
        }

        public IEnumerable<CurrentDeviceAlertWithCounters> GetCurrentDeviceAlertsWithCounters(string deviceId)
        {
            IEnumerable<CurrentDeviceAlertWithCounters> currentDeviceAlerts;
            using (var databaseController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParameters = DbParamsHelper.CreateDeviceIdDbParams(databaseController, deviceId);

                currentDeviceAlerts = databaseController.Select(_queryProvider.SelectAllCurrentDeviceAlertsWithCounters, dbParameters, DeviceAlertConverter.ConvertCurrentDeviceAlertsWithCounters);
            }

            return currentDeviceAlerts;
        }

        public IEnumerable<DeviceAlert> GetFullCurrentDeviceAlerts(string deviceId)
        {
            IEnumerable<DeviceAlert> deviceAlerts;

            using (var databaseController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParameters = DbParamsHelper.CreateDeviceIdDbParams(databaseController, deviceId);

                deviceAlerts = databaseController.Select(_queryProvider.SelectFullAllCurrentDeviceAlerts, dbParameters, DeviceAlertConverter.AlertsListFrom);
            }

            return deviceAlerts;
        }

        /// <summary>
        /// Inserts each alert as an unmerged row tagged with the given device status. It stops and
        /// returns false at the first insert that does not affect exactly one row.
        /// </summary>
        public bool AddUnmergedAlerts(string deviceId, IEnumerable<DeviceAlert> alerts, OBROVIK.Utility.DomainModel.Device.Enums.DeviceStatus deviceStatus)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                foreach (var alert in alerts)
                {
                    // The helper's parameters are copied into a list so the extra device_status
                    // parameter can be appended before converting back to an array.
                    var dbParams = new List<IDbDataParameter>(DbParamsHelper.CreateInsertDeviceAlertParams(dbController, deviceId, alert));
                    dbParams.Add(dbController.CreateParameter("device_status", deviceStatus));

                    if (dbController.ExecuteNonQuery(_queryProvider.InsertUnmergedDeviceAlerts, dbParams.ToArray()) != 1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Counts the device's alerts relative to lastPostingTime and reports whether any exist. A
        /// count of 0 gives false; a count of 3 gives true.
        /// </summary>
        public bool IsPostAlertsNeeded(string deviceId, DateTime lastPostingTime)
        {
            int countOfAlerts;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = DbParamsHelper.CreateDeviceIdLastPostTimeParameters(dbController, deviceId, lastPostingTime);

                countOfAlerts = dbController.Select(_queryProvider.GetAmountNewlyPolledAlerts, dbParams, DeviceAlertConverter.AmountOfUpdatedAlertsFrom);
            }

            return countOfAlerts > 0 ? true : false;
        }

        /// <summary>
        /// Returns whatever the converter produces for the device's last alert posting time, which
        /// may be null.
        /// </summary>
        public DateTime? GetLastAlertPostingTimeOfCurrentDevice(string deviceId)
        {
            DateTime? lastPostTime = null;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);

                lastPostTime = dbController.Select(_queryProvider.GetLastAlertPostingTimeOfCurrentDevice, dbParams, DeviceAlertConverter.ConvertAlertPostingDataToDatime);
            }

            return lastPostTime;
        }
    }
}
