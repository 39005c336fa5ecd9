/*
 * Builds the parameter arrays that go with the device-settings and message-board SQL texts, each
 * parameter name matching a placeholder in those texts minus its @ sign. The single-row helpers
 * return plain arrays built by dbController.CreateParameter. The two list helpers instead pass the
 * values, the placeholder name and the query on to the inherited CreateListParams. The placeholder
 * names are the same in the SQL Server and Firebird texts, so one array serves either dialect.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OBROVIK.DataAccess.Data.DeviceSettings.Helpers
{
    internal class DbParamsHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        internal static IDbDataParameterForList CreateSelectDevicesParams(IDbController dbController, string[] deviceIds, string query)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, null);
        }

        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceSettingsDbParams(IDbController dbController, string deviceId, string json)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("values", json)
            };
        }

        internal static IDbDataParameter[] InsertOrUpdateDeviceMessageBoard(IDbController dbController, string deviceId, bool? enabled)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("enabled", enabled)
            };
        }

        /// <summary>
        /// Ten parameters, one per column of the message-board item insert; message must not be
        /// null, since every value after the device id is read from it.
        /// </summary>
        internal static IDbDataParameter[] InsertMessageBoardItem(IDbController dbController, string deviceId, MessageBoardItem message)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("id", message.Id),
                dbController.CreateParameter("title", message.Title),
                dbController.CreateParameter("body", message.Body),
                dbController.CreateParameter("priority", message.Priority),
                dbController.CreateParameter("device_to_show", message.DeviceToShow),
                dbController.CreateParameter("message_type", message.MessageType),
                dbController.CreateParameter("place_to_show", message.PlaceToShow),
                dbController.CreateParameter("priority_show", message.PriorityShow),
                dbController.CreateParameter("last_update", message.LastUpdate)
            };
        }

        /// <summary>
        /// SendTime lands in insert_date, the column the history select sorts by, newest first.
        /// </summary>
        internal static IDbDataParameter[] CreateMessageHistoryDbParams(IDbController dbController, MessageBoardHistoryItem message)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("title", message.Title),
                dbController.CreateParameter("body", message.Body),
                dbController.CreateParameter("insert_date", message.SendTime)
            };
        }

        internal static IDbDataParameterForList CreateGetItemsParams(IDbController dbController, IEnumerable<int> ids, string query)
        {
            // The ints become strings so they can take the same string-array path as device ids;
            // for ids {3, 17} this passes ["3", "17"] under the @ids placeholder. A null ids
            // throws ArgumentNullException from Select.
            var stringIds = ids.Select(id => id.ToString()).ToArray();
            return CreateListParams(dbController, stringIds, "@ids", query, null);
        }
    }
}
