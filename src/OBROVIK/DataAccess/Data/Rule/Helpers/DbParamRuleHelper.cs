/*
 * Builds the parameter sets for the rule queries, one static method per query, each making its
 * parameters through the given controller's CreateParameter. Most methods return a plain array
 * whose parameter names must match the placeholders in the query text. The two methods that take a
 * list of ids pass the values, a placeholder name and the query text to CreateListParams. They
 * return its combined result, whose Query and ParametersArray the caller runs in place of the
 * plain query. Nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.DataAccess.Data.Rule.Helpers
{
    /// <summary>
    /// CreateListParams comes from BaseDbParamsHelper. Every method here depends only on its
    /// arguments.
    /// </summary>
    public class DbParamRuleHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] GetTasksForApplicationEventParams(IDbController controller, int eventTypeId)
        {
            return new[]
            {
                controller.CreateParameter("eventTypeId", eventTypeId)
            };
        }

        /// <summary>
        /// unresolvedSetting is not taken from the caller; it is fixed to the integer value of
        /// TriggerSettings.RemainsUnresolvedFor. The by-view and unresolved-task parameter sets
        /// bind it the same way.
        /// </summary>
        internal static IDbDataParameter[] GetTasksForPropertyChangedEventParams(IDbController controller, int deviceProperty, string deviceId)
        {
            return new[]
            {
                controller.CreateParameter("deviceProperty", deviceProperty),
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("unresolvedSetting", (int)TriggerSettings.RemainsUnresolvedFor)
            };
        }

        internal static IDbDataParameterForList GetTasksForPropertyChangedEventByViewParams(IDbController controller, int deviceProperty, IEnumerable<int> viewIds, string query)
        {
            // Cast<object>().ToArray() reads viewIds once into an object array, so a lazy sequence
            // is enumerated only here. A null viewIds throws, which is why the caller checks for
            // null and empty first. The fixed deviceProperty and unresolvedSetting parameters go
            // in alongside the list placed under @viewIds.
            return CreateListParams(controller, viewIds.Cast<object>().ToArray(), "@viewIds", query, new[]
            {
                controller.CreateParameter("deviceProperty", deviceProperty),
                controller.CreateParameter("unresolvedSetting", (int)TriggerSettings.RemainsUnresolvedFor)
            });
        }

        /// <summary>
        /// values is bound as the single string it was given; no serialization happens here.
        /// </summary>
        internal static IDbDataParameter[] GetInsertEventTrackingParams(IDbController controller, string deviceId, string values, int devicePropertyId, DateTime eventDate)
        {
            return new[]
            {
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("values", values),
                controller.CreateParameter("devicePropertyId", devicePropertyId),
                controller.CreateParameter("eventDate", eventDate)
            };
        }

        internal static IDbDataParameter[] GetPastOneDayEventsParams(IDbController controller, string deviceId, int devicePropertyId, int eventTrackId)
        {
            return new[]
            {
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("devicePropertyId", devicePropertyId),
                controller.CreateParameter("eventTrackId", eventTrackId)
            };
        }

        /// <summary>
        /// Both values are bound as plain integers; alertFlag is passed whole and not split into
        /// separate flags.
        /// </summary>
        internal static IDbDataParameter[] GetCreateAlertDetailsParams(IDbController controller, int eventTrackId, int alertFlag)
        {
            return new[]
            {
                controller.CreateParameter("eventTrackId", eventTrackId),
                controller.CreateParameter("alertFlag", alertFlag)
            };
        }

        /// <summary>
        /// The only parameter is the fixed RemainsUnresolvedFor value, so nothing comes from the
        /// caller.
        /// </summary>
        internal static IDbDataParameter[] GetUnresolvedTriggerTasksParams(IDbController controller)
        {
            return new[]
            {
                controller.CreateParameter("unresolvedSetting", (int)TriggerSettings.RemainsUnresolvedFor)
            };
        }

        internal static IDbDataParameter[] GetTriggerTaskDevicesParams(IDbController controller, int taskId)
        {
            return new[]
            {
                controller.CreateParameter("taskId", taskId)
            };
        }

        internal static IDbDataParameterForList GetCurrentDeviceAlertsParams(IDbController controller, IEnumerable<string> deviceIds, string query)
        {
            return CreateListParams(controller, deviceIds.Cast<object>().ToArray(), "@deviceIds", query, new[]
            {
                controller.CreateParameter("alertProperty", (int)TrackedProperty.Alerts)
            });
        }

        /// <summary>
        /// The same alert value is bound twice, as alert and notifiedAlert, so the query text can
        /// refer to it under either name. pass and now are bound as given, and alertProperty is
        /// fixed to TrackedProperty.Alerts.
        /// </summary>
        internal static IDbDataParameter[] GetTimeWhenAlertHappenedParams(IDbController controller, string deviceId, int alert, int taskId, DateTime pass, DateTime now)
        {
            return new[]
            {
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("alert", alert),
                controller.CreateParameter("notifiedAlert", alert),
                controller.CreateParameter("taskId", taskId),
                controller.CreateParameter("pass", pass),
                controller.CreateParameter("now", now),
                controller.CreateParameter("alertProperty", (int)TrackedProperty.Alerts)
            };
        }

        /// <summary>
        /// Three parameters, bound under the same names that GetTimeWhenAlertHappenedParams uses
        /// for alert, deviceId and taskId.
        /// </summary>
        internal static IDbDataParameter[] GetAlertNotificationParams(IDbController controller, int alert, string deviceId, int taskId)
        {
            return new[]
            {
                controller.CreateParameter("alert", alert),
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("taskId", taskId)
            };
        }

        /// <summary>
        /// The alert argument is bound under the name alerts, so the query text has to use that
        /// name.
        /// </summary>
        internal static IDbDataParameter[] GetRemoveAlertNotificationsParams(IDbController controller, string deviceId, int alert)
        {
            return new[]
            {
                controller.CreateParameter("deviceId", deviceId),
                controller.CreateParameter("alerts", alert)
            };
        }
    }
}
