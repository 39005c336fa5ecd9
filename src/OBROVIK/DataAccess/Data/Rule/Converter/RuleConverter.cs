/*
 * Turns the rows of an open IDataReader into rule-engine models: task trigger settings, tracked
 * device events, unresolved trigger tasks, device ids and device alert values. Each public method
 * passes CreateModels a per-row mapping delegate. CreateModels moves the reader to its end and
 * collects one model per row. The caller keeps the reader and disposes of it, and a query with no
 * rows gives an empty list.
 */
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.Data.Rule.Converter
{
    public class RuleConverter
    {
        internal static List<TriggerSettingData> GetTasksForApplicationEvent(IDataReader reader)
        {
            return CreateModels(reader, ApplicationEventGetData);
        }

        /// <summary>
        /// As for application events, with the trigger type of each row as well.
        /// </summary>
        internal static List<TriggerSettingData> GetTasksForPropertyChangedEvent(IDataReader reader)
        {
            // Reuses the application-event mapping for the shared columns, so this query must
            // return those five columns plus trigger_type.
            return CreateModels(reader, r =>
            {
                var taskData = ApplicationEventGetData(r);
                taskData.triggerType = Convert.ToInt32(r["trigger_type"]);
                return taskData;
            });
        }

        internal static List<EventTrackingInfo> GetEventTrackings(IDataReader reader)
        {
            // The device_property number is cast to TrackedProperty without a range check, so a
            // stored value that the enum does not define passes through unchanged.
            return CreateModels(reader, r => new EventTrackingInfo
            {
                eventTackingId = Convert.ToInt32(r["event_tracking_id"]),
                deviceId = Convert.ToString(r["device_id"]),
                deviceProperty = (TrackedProperty)Convert.ToInt32(r["device_property"]),
                jsonValue = Convert.ToString(r["value"]),
                eventTime = Convert.ToDateTime(r["event_track_time"])
            });
        }

        internal static List<UnresolvedTriggerTasks> GetUnresolvedTriggerTasks(IDataReader reader)
        {
            return CreateModels(reader, r => new UnresolvedTriggerTasks
            {
                TaskId = Convert.ToInt32(r["task_id"]),
                TaskJson = Convert.ToString(r["taskJsonDefinition"])
            });
        }

        internal static List<string> GetDeviceIds(IDataReader reader)
        {
            return CreateModels(reader, r => Convert.ToString(r["device_id"]));
        }

        internal static List<DeviceAlerts> GetDeviceAlerts(IDataReader reader)
        {
            return CreateModels(reader, r => new DeviceAlerts
            {
                DeviceId = Convert.ToString(r["device_id"]),
                Alerts = Convert.ToInt32(r["alert_flag_value"]),
                Type = TrackedProperty.Alerts
            });
        }

        /// <summary>
        /// Same mapping as GetDeviceAlerts plus event_track_time; Type is set to Alerts for every
        /// row, whatever the query returned.
        /// </summary>
        internal static List<DeviceAlerts> GetDeviceAlertTimes(IDataReader reader)
        {
            return CreateModels(reader, r => new DeviceAlerts
            {
                DeviceId = Convert.ToString(r["device_id"]),
                Alerts = Convert.ToInt32(r["alert_flag_value"]),
                DateTime = Convert.ToDateTime(r["event_track_time"]),
                Type = TrackedProperty.Alerts
            });
        }

        /// <summary>
        /// Calls fun once after each successful Read, so fun must map only the current row and must
        /// not advance the reader itself. If fun throws, the partly built list is lost and the
        /// exception propagates.
        /// </summary>
        private static List<T> CreateModels<T>(IDataReader reader, global::System.Func<IDataReader, T> fun)
        {
            var list = new List<T>();
            while (reader.Read())
            {
                T model = fun(reader);
                list.Add(model);
            }

            return list;
        }

        /// <summary>
        /// GetOrdinal finds each column by name, and the typed getters expect matching stored
        /// types: 32-bit integers for task_id, trigger_settings and number_occurences_ui, text for
        /// trigger_setting_value and a 64-bit integer for unresolved_time.
        /// </summary>
        private static TriggerSettingData ApplicationEventGetData(IDataReader reader)
        {
            var taskData = new TriggerSettingData();
            taskData.taskId = reader.GetInt32(reader.GetOrdinal("task_id"));
            taskData.triggerSettingId = reader.GetInt32(reader.GetOrdinal("trigger_settings"));
            taskData.triggerEventValue = reader.GetString(reader.GetOrdinal("trigger_setting_value"));
            taskData.uiOccurence = reader.GetInt32(reader.GetOrdinal("number_occurences_ui"));
            taskData.unresolvedTime = reader.GetInt64(reader.GetOrdinal("unresolved_time"));
            return taskData;
        }
    }
}
