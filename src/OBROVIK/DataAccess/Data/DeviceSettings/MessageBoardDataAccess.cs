/*
 * Persists a device's message board, which is an enabled flag plus a list of items, along with one
 * shared history of board messages. Writes follow a replace pattern: existing rows are deleted and
 * the new ones are inserted one by one. The write methods report true only when every counted
 * statement touched exactly one row. Each method opens and disposes its own controller, and the
 * statements inside a method run in sequence on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DeviceSettings.Helpers;
using OBROVIK.DataAccess.Data.DeviceSettings.Query;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.DataAccess.Data.Helpers;
using OBROVIK.DataAccess.DbController.Models;

namespace OBROVIK.DataAccess.Data.DeviceSettings
{
    public sealed class MessageBoardDataAccess : BaseDataAccess, IMessageBoardDataAccess
    {
        private readonly QueryProvider _provider;
        /// <summary>
        /// Resolved lazily from the IoC container, so the logger is only fetched on the first
        /// LogDebug call in GetItems.
        /// </summary>
        protected ILogger<MessageBoardDataAccess> logger => lazyLogger.Value;
        protected readonly Lazy<ILogger<MessageBoardDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger<MessageBoardDataAccess>>();

        public MessageBoardDataAccess()
        {
            _provider = DatabaseFactory.CreateQueryProvider<QueryProvider,
                MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        /// <summary>
        /// The enabled flag is upserted, then all of the device's items are deleted and each item
        /// in settings is inserted again, so the stored list ends up matching the passed list.
        /// Example: if the flag write and three item inserts return 1, 1, 1, 0, the result is
        /// false, yet the earlier rows stay written. A null settings object or a null item list
        /// throws.
        /// </summary>
        public bool InsertOrUpdateMessageBoardSettings(string deviceId, MessageBoardSettings settings)
        {
            bool result = true;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.InsertOrUpdateDeviceMessageBoard(dbController, deviceId, settings.MessageBoardEnabled);
                int insertResult = dbController.ExecuteNonQuery(_provider.InsertOrUpdateDeviceMessageBoard, parameters);
                result &= (insertResult == 1);


                parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
                // Any number of rows may be removed here, including none, and this count is not
                // folded into result.
                dbController.ExecuteNonQuery(_provider.DeleteMessageBoardItems, parameters);

                foreach (var item in settings.MessageBoardItems)
                {
                    parameters = DbParamsHelper.InsertMessageBoardItem(dbController, deviceId, item);
                    insertResult = dbController.ExecuteNonQuery(_provider.InsertMessageBoardItem, parameters);
                    result &= (insertResult == 1);
                }
            }

            return result;
        }

        /// <summary>
        /// Always returns a new settings object. The same device-id parameters serve both the flag
        /// query and the items query.
        /// </summary>
        public MessageBoardSettings SelectMessageBoardSettings(string deviceId)
        {
            MessageBoardSettings settings = new MessageBoardSettings();

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdDbParams(dbController, deviceId);
                settings.MessageBoardEnabled = dbController.Select(_provider.SelectDeviceMessageBoard, parameters, DeviceSettingsConvertor.DeviceMessageBoardFrom);
                settings.MessageBoardItems = dbController.Select(_provider.SelectMessageBoardItems, parameters, DeviceSettingsConvertor.MessageBoardItemsFrom);
            }

            return settings;
        }

        /// <summary>
        /// Clears the entire history, not just one device's, then inserts each message. The result
        /// is true only if every insert affects exactly one row. An empty sequence leaves the
        /// history empty and returns true.
        /// </summary>
        public bool UpdateMessageHistory(IEnumerable<MessageBoardHistoryItem> messages)
        {
            bool result = true;

            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                dbController.ExecuteNonQuery(_provider.DeleteMessageBoardHistory);

                foreach (var message in messages)
                {
                    var parameters = DbParamsHelper.CreateMessageHistoryDbParams(dbController, message);
                    var deleteResult = dbController.ExecuteNonQuery(_provider.InsertMessageHistory, parameters);
                    result &= (deleteResult == 1);
                }
            }

            return result;
        }

        public IEnumerable<MessageBoardHistoryItem> GetMessageHistory()
        {
            List<MessageBoardHistoryItem> messageBoardMessages = new List<MessageBoardHistoryItem>();
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                messageBoardMessages = dbController.Select(_provider.SelectMessageHistory, DeviceSettingsConvertor.SelectMessageBoardHistory);
            }

            return messageBoardMessages;
        }

        /// <summary>
        /// A null ids sequence returns null without touching the database. A non-null one, even an
        /// empty one, reaches Select, and the helper builds both the query text and its parameters
        /// from the ids.
        /// </summary>
        public IEnumerable<MessageBoardItem> GetItems(IEnumerable<int> ids)
        {
            if (ids == null)
            {
                return null;
            }

            IEnumerable<MessageBoardItem> messageBoardItems = new List<MessageBoardItem>();
            using (IDbController dbController = DatabaseFactory.CreateController(this.Settings, ConnectionString))
            {
                logger.LogDebug($"Get message board modified items. Create parameters for database {Settings.DatabaseType}");

                var select = DbParamsHelper.CreateGetItemsParams(dbController, ids, _provider.SelectMessageBoardItemsByIds);
                    
                messageBoardItems = dbController.Select(select.Query, select.ParametersArray, DeviceSettingsConvertor.MessageBoardItems);
            }

            return messageBoardItems;
        }
    }
}
