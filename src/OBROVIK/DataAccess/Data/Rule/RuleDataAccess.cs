/*
 * Runs the rule queries. Each public method opens its own controller from Settings and
 * ConnectionString, gets parameters from DbParamRuleHelper and runs SQL text from the query
 * provider. Rows are mapped with RuleConverter before the controller is disposed at the end of its
 * using block. The query provider, chosen once in the constructor between the MS SQL and Firebird
 * variants, is the only state the methods share, so calls need no particular order. Reads return
 * mapped lists or a single row, the two inserts return their scalar as an int, and the
 * notification methods return nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule.Converter;
using OBROVIK.DataAccess.Data.Rule.Helpers;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.DataAccess.Data.Rule.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Common;

namespace OBROVIK.DataAccess.Data.Rule
{
    /// <summary>
    /// Reads trigger settings for application events, using the dialect-specific SQL chosen at
    /// construction.
    /// </summary>
    public class RuleDataAccess : BaseDataAccess, IRuleDataAccess
    {
        /// <summary>
        /// Holds the SQL text for every method; it is set only in the constructor, so the dialect
        /// cannot change afterwards.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        public RuleDataAccess()
        {
            // Settings must already be usable here, because the provider is picked once at
            // construction and not per call.
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Only tasks with isEnable = 1 are returned. The result is an empty list when nothing
        /// matches.
        /// </summary>
        public List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId)
        {
            // Declared outside the using block so the result can be returned after the controller
            // is disposed.
            List<TriggerSettingData> list = null;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = DbParamRuleHelper.GetTasksForApplicationEventParams(controller, eventTypeId);
                // The converter consumes the whole reader inside the using block, so the list is
                // complete before the controller is disposed.
                list = controller.Select(_queryProvider.TasksForApplicationEvent, dbParams,
                    RuleConverter.GetTasksForApplicationEvent);
            }

            return list;
        }

        /// <summary>
        /// A task bound to the device and to one of its views is returned once.
        /// </summary>
        public List<TriggerSettingData> GetTriggerSettingForPropertyChangedEvent(int devicePropertyId, string deviceId, IEnumerable<int> viewIds)
        {
            // Two queries run on the same controller: first the tasks bound to the device itself,
            // then, if views are given, the tasks bound to those views.
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var list = controller.Select(_queryProvider.TasksForPropertyChangedEvent,
                    DbParamRuleHelper.GetTasksForPropertyChangedEventParams(controller, devicePropertyId, deviceId),
                    RuleConverter.GetTasksForPropertyChangedEvent);
                // With no views the second query is skipped, which also keeps a null viewIds away
                // from the helper's Cast call.
                if (viewIds != null && viewIds.Any())
                {
                    var byView = DbParamRuleHelper.GetTasksForPropertyChangedEventByViewParams(controller, devicePropertyId, viewIds, _queryProvider.TasksForPropertyChangedEventByView);
                    // A by-view task is added only when no task already in list has the same
                    // taskId, and device tasks keep their place first. Example: the device query
                    // gives tasks 5 and 7 and the view query gives 7 and 9, so the result is 5, 7,
                    // 9. The check scans list for each candidate, so its cost grows with the
                    // product of the two result sizes.
                    list.AddRange(controller.Select(byView.Query, byView.ParametersArray, RuleConverter.GetTasksForPropertyChangedEvent)
                        .Where(byViewTask => list.All(task => task.taskId != byViewTask.taskId)));
                }

                return list;
            }
        }

        public int InsertEventTracking(string deviceId, string value, int devicePropertyId, DateTime eventDate)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The scalar returned by the insert query is converted with Convert.ToInt32: a
                // null result becomes 0, while DBNull throws InvalidCastException.
                return Convert.ToInt32(controller.ExecuteScalar(_queryProvider.InsertEventTracking,
                    DbParamRuleHelper.GetInsertEventTrackingParams(controller, deviceId, value, devicePropertyId, eventDate)));
            }
        }

        public List<EventTrackingInfo> GetPastOneDayEvents(string deviceId, int devicePropertyId, int eventTrackId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // GetEventTrackings keeps the stored value as a JSON string and does not parse it.
                return controller.Select(_queryProvider.PastOneDayEvents,
                    DbParamRuleHelper.GetPastOneDayEventsParams(controller, deviceId, devicePropertyId, eventTrackId),
                    RuleConverter.GetEventTrackings);
            }
        }

        public int CreateAlertDetails(int eventTrackId, int alertFlag)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Uses the same scalar conversion as InsertEventTracking, with the same handling
                // of null and DBNull.
                return Convert.ToInt32(controller.ExecuteScalar(_queryProvider.CreateAlertDetails,
                    DbParamRuleHelper.GetCreateAlertDetailsParams(controller, eventTrackId, alertFlag)));
            }
        }

        public List<UnresolvedTriggerTasks> GetUnresolvedTriggerTasks()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.Select(_queryProvider.UnresolvedTriggerTasks,
                    DbParamRuleHelper.GetUnresolvedTriggerTasksParams(controller),
                    RuleConverter.GetUnresolvedTriggerTasks);
            }
        }

        public List<string> GetTriggerTaskDevices(int taskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only the device_id column of each row is read.
                return controller.Select(_queryProvider.TriggerTaskDevices,
                    DbParamRuleHelper.GetTriggerTaskDevicesParams(controller, taskId),
                    RuleConverter.GetDeviceIds);
            }
        }

        public List<DeviceAlerts> GetDeviceAlertChanges(IEnumerable<string> deviceIds)
        {
            // Null or empty input returns an empty list without opening a connection. This also
            // keeps a null sequence away from the helper's Cast call.
            if (deviceIds == null || !deviceIds.Any())
            {
                return new List<DeviceAlerts>();
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The helper's result carries both the query to run and its full parameter array,
                // so the provider's CurrentDeviceAlerts text is not run directly.
                var dbParams = DbParamRuleHelper.GetCurrentDeviceAlertsParams(controller, deviceIds, _queryProvider.CurrentDeviceAlerts);
                return controller.Select(dbParams.Query, dbParams.ParametersArray, RuleConverter.GetDeviceAlerts);
            }
        }

        public DeviceAlerts GetTimeWhenAlertHappened(string deviceId, int alert, int taskId, DateTime pass, DateTime now)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only the first mapped row is used, and the method returns null when the query
                // yields no row.
                return controller.Select(_queryProvider.TimeWhenAlertHappened,
                    DbParamRuleHelper.GetTimeWhenAlertHappenedParams(controller, deviceId, alert, taskId, pass, now),
                    RuleConverter.GetDeviceAlertTimes).FirstOrDefault();
            }
        }

        public void AddAlertNotification(int alert, string deviceId, int taskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ExecuteNonQuery's affected-row count is discarded, so a call that changes
                // nothing is not reported.
                controller.ExecuteNonQuery(_queryProvider.AddAlertNotification,
                    DbParamRuleHelper.GetAlertNotificationParams(controller, alert, deviceId, taskId));
            }
        }

        public void RemoveAlertNotifications(string deviceId, int alert)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // As with adding, the number of removed rows is not returned.
                controller.ExecuteNonQuery(_queryProvider.RemoveAlertNotificationsByAlert,
                    DbParamRuleHelper.GetRemoveAlertNotificationsParams(controller, deviceId, alert));
            }
        }
    }
}
