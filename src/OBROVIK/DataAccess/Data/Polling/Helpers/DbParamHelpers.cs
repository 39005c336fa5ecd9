/*
 * Builds the parameter arrays and query-text substitutions that the polling SQL constants expect.
 * Each method asks the IDbController for parameters whose names must equal the placeholders in the
 * query text, so a parameter name and its placeholder have to change together. Two placeholders,
 * @categoryIds and @historicalEntries, are never bound. AppendPollingCategoryIdsParms and
 * AppendLastNParam instead splice literal numbers into the query string, so those calls must run
 * on the text before it is executed.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.Polling.Enum;

namespace OBROVIK.DataAccess.Data.Polling.Helpers
{
    /// <summary>
    /// Holds only static helpers with no instance state; CreateListParams is inherited from
    /// BaseDbParamsHelper.
    /// </summary>
    public class DbParamHelpers : BaseDbParamsHelper
    {

        #region Input DbParams

        /// <summary>
        /// Create db DeviceId Parameter
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] DeviceIdDbParams(IDbController dbController, string deviceId)
        {
            // Single DeviceId value for any query with an @DeviceId placeholder, such as the
            // activity-history select and the polling-count updates; for the LIKE lookup on
            // PollingJobs the value itself is the pattern.
            var parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter("DeviceId", deviceId),
            };

            return parameters;
        }

        /// <summary>
        /// Create db parameter for inserting a new device to <see cref="DeviceActivityHistory"/> table
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="deviceId"></param>
        /// <param name="factor"></param>
        /// <param name="rating"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] DeviceActivityDbParams(IDbController dbController, string deviceId, int factor, int rating)
        {
            // The names match _updateRating, which uses all three; the insert statements use only
            // DeviceId and ActivityRating.
            var parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter("DeviceId", deviceId),
                dbController.CreateParameter("DampingFactor", factor),
                dbController.CreateParameter("ActivityRating", rating),
            };

            return parameters;
        }

        /// <summary>
        /// Create Db parameters for modifying <see cref="PollingSettingsView"/> given set of data
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="alertsInterval"></param>
        /// <param name="countersInterval"></param>
        /// <param name="tonerLevelInterval"></param>
        /// <param name="deviceInformationInterval"></param>
        /// <param name="deviceCertificateInterval"></param>
        /// <param name="usbDeviceInfoFreq"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] PollingCategoryIdsWithValuesParams(IDbController dbController,
            int? alertsInterval,
            int? countersInterval,
            int? tonerLevelInterval,
            int? deviceInformationInterval,
            int? deviceCertificateInterval,
            int? usbDeviceInfoFreq)
        {
            // Two names are written out because their SQL placeholders differ from the C# names
            // (@deviceAlertsInterval, @usbDeviceInfoInterval). The nameof entries follow the C#
            // parameter names, so renaming one of those parameters renames the SQL parameter too.
            // The update's CASE picks one value per polling_category_id, so all six are supplied
            // even when @categoryIds lists only some categories.
            var parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceAlertsInterval", alertsInterval),
                dbController.CreateParameter(nameof(countersInterval), countersInterval),
                dbController.CreateParameter(nameof(tonerLevelInterval), tonerLevelInterval),
                dbController.CreateParameter(nameof(deviceInformationInterval), deviceInformationInterval),
                dbController.CreateParameter(nameof(deviceCertificateInterval), deviceCertificateInterval),
                dbController.CreateParameter("usbDeviceInfoInterval", usbDeviceInfoFreq),
            };

            return parameters;
        }

        /// <summary>
        /// Create Db parameters for inserting a new polling job
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="jobId"></param>
        /// <param name="pollingCategory"></param>
        /// <param name="interval"></param>
        /// <param name="deviceIds"></param>
        /// <param name="jobSize"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        internal static IDbDataParameter[] PollingJobParams(IDbController dbController, string jobId, int pollingCategory, int interval, IEnumerable<string> deviceIds, int jobSize, int priority)
        {
            // Device ids are flattened into one comma-joined string, e.g. a and b become a,b; the
            // device-settings lookup wraps the column as ,a,b, so a LIKE pattern with surrounding
            // commas matches whole ids. The priority is bound as categoryPriority to match the
            // insert.
            var parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter(nameof(jobId), jobId),
                dbController.CreateParameter(nameof(pollingCategory), pollingCategory),
                dbController.CreateParameter(nameof(interval), interval),
                dbController.CreateParameter(nameof(deviceIds), string.Join(",",deviceIds)),
                dbController.CreateParameter(nameof(jobSize), jobSize),
                dbController.CreateParameter("categoryPriority", priority),
            };

            return parameters;
        }

        internal static string AppendPollingCategoryIdsParms(string query, PollingCategory[] categories)
        {
            var ids = string.Empty;
            foreach(var category in categories) {
                ids += "," + (int)category;
            }

            ids = ids.Substring(1, ids.Length - 1);
            return query.Replace("@categoryIds", ids);
        }

        /// <summary>
        /// Builds a prefix LIKE pattern from the enum member names, e.g. Counters followed by the
        /// priority's member name and %, to match task_name in the system-load query.
        /// </summary>
        internal static IDbDataParameter[] PollingTasksParams(IDbController dbController, PollingCategory category, PollingPriority priority)
        {
            var parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter("categoryAndPriority", category.ToString()+ priority.ToString() + "%"),
            };

            return parameters;
        }

        internal static string AppendLastNParam(string query, int lastN)
        {
            return query.Replace("@historicalEntries", lastN.ToString());
        }

        internal static IDbDataParameterForList CreateDeviceIdsParams(IDbController dbController, string[] deviceIds, string query)
        {
            // Passes the ids and the placeholder of the IN (@deviceIds) delete to the base class's
            // list-parameter builder.
            return CreateListParams(dbController, deviceIds, "@deviceIds", query);
        }

        #endregion Input DbParams

    }
}
