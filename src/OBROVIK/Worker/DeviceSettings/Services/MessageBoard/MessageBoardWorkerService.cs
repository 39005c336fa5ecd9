/*
 * Reads and writes a device's message board through an IDeviceController. Property 30600 carries
 * the on/off flag and property 30601 the array of messages. Reading maps each controller message
 * to a MessageBoardItem, turning its strings into enums with the three shared converters. Writing
 * does the reverse, then either replaces the controller's list or merges the request into it and
 * renumbers clashing priorities. It sends both properties in one SetProperties call. Both paths
 * fetch the current list through GetCurrentMessageBoardItems, which logs and yields null on a
 * controller error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Converters;
using Types = OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.Worker.DeviceSettings.Services.MessageBoard
{
    public class MessageBoardWorkerService : IMessageBoardWorkerService
    {
        /// <summary>
        /// The logger and the result converter come from the IoC container lazily, so neither is
        /// resolved until its property is first read.
        /// </summary>
        private readonly Lazy<ILogger<IMessageBoardWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<IMessageBoardWorkerService>>();
        private readonly Lazy<ISetDeviceSettingsResultConverter> lazySetResultConverter = IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();

        private ILogger<IMessageBoardWorkerService> logger { get { return lazyLogger.Value; } }
        private ISetDeviceSettingsResultConverter setResultConverter { get { return lazySetResultConverter.Value; } }

        #region Get

        /// <summary>
        /// These converters are shared by all instances and are only read after construction.
        /// Unknown controller strings convert to the enum's default. An enum value missing from a
        /// map makes the reverse conversion throw KeyNotFoundException.
        /// </summary>
        private static readonly PlaceToShowConverter placeConverter = new PlaceToShowConverter();
        private static readonly DeviceToShowConverter deviceConverter = new DeviceToShowConverter();
        private static readonly MessageTypeConverter messageConverter = new MessageTypeConverter();

        public MessageBoardSettings GetMessageBoardSettings(IDeviceController controller)
        {
            var response = new MessageBoardSettings();

            //Message board general settings
            response.MessageBoardEnabled = controller.GetBoolProperty(30600, "On");

            var messageFromController = GetCurrentMessageBoardItems(controller);
            // A controller error leaves MessageBoardItems unset, so the caller gets only the
            // enabled flag.
            if (messageFromController == null)
                return response;

            //Map to domain model
            var items = new List<MessageBoardItem>();
            foreach (var item in messageFromController)
            {
                // Priority and PriorityShow are copied unchanged. The three string fields become
                // enums, and each falls back to default(T) when its text has no exact match.
                items.Add(new MessageBoardItem
                {
                    Id = item.Id,
                    Title = item.Title,
                    Body = item.Body,
                    Priority = item.Priority,
                    PriorityShow = item.PriorityShow,
                    LastUpdate = item.LastUpdate.DateTime.ToUTC(item.LastUpdate.TimeZone),
                    PlaceToShow = placeConverter.ConvertControllerValueToEnum(item.PlaceToShow),
                    DeviceToShow = deviceConverter.ConvertControllerValueToEnum(item.DeviceToShow),
                    MessageType = messageConverter.ConvertControllerValueToEnum(item.Type)
                });
            }
            response.MessageBoardItems = items;

            return response;
        }

        #endregion

        #region Modify

        /// <summary>
        /// Property 30600 is added only when MessageBoardEnabled has a value. Property 30601 is
        /// always sent, since the message array is written back whole.
        /// </summary>
        public OperationStatusInfo ModifyMessageBoardSettings(IDeviceController controller, MessageBoardParams settings)
        {
            var propsForSetting = new Dictionary<int, object>();

            //Message enabled modifying
            var messageBoardEnabled = settings.MessageBoardEnabled;
            if (messageBoardEnabled != null)
            {
                propsForSetting.Add(30600, messageBoardEnabled.Value ? "On" : "Off");
            }

            // Request items are converted first, so they win over controller items with the same
            // Id during the merge.
            var messagesAfterMerging = CreateMessageBoardControllerItems(settings.ModifiedMessageBoardItems);

            if (!settings.FullMessagesOverriding)
            {
                // A merge needs the controller's current list. If that list cannot be read, the
                // method returns ProcessingError without writing anything.
                var currentItems = GetCurrentMessageBoardItems(controller);
                // These are the Ids of messages to drop. Controller items listed here are left out
                // of the written array.
                var messagesForModifying = settings.DeletedMessages?.Select(m => m.Id);

                if (currentItems != null)
                {
                    //add items from controller to request
                    var idsFromRequest = messagesAfterMerging.Select(m => m.Id);
                    // idsFromRequest is a lazy query over the growing list, so each Contains also
                    // sees controller items appended earlier in this loop. A repeated controller
                    // Id is therefore added only once.
                    foreach (var item in currentItems)
                    {
                        //append items when they don't exist in request
                        if (!idsFromRequest.Contains(item.Id) && (messagesForModifying == null || !messagesForModifying.Contains(item.Id)))
                        {
                            messagesAfterMerging.Add(item);
                        }
                    }

                    if (settings.NewPriorityPosition != null && settings.NewPriorityPosition.Any())
                    {
                        foreach (var position in settings.NewPriorityPosition)
                        {
                            // New positions are set on the controller's item objects, so they
                            // reach only items appended from the controller. A request item with
                            // the same Id keeps its own Priority, and unknown Ids are ignored.
                            var currentMessage = currentItems.FirstOrDefault(m => position.Key == m.Id);
                            if (currentMessage != null)
                            {
                                currentMessage.Priority = position.Value;
                            }
                        }
                    }

                    //update if conflict of priority exists
                    if (messagesAfterMerging != null && messagesAfterMerging.Any())
                    {
                        // The maximum is taken once and raised with each reassignment, so every
                        // new priority lies above all existing ones and no two new priorities are
                        // equal.
                        var currentMaxPriority = messagesAfterMerging.Max(m => m.Priority);

                        foreach (var message in messagesAfterMerging)
                        {
                            // Example: for priorities 1,2,2,3 the maximum is 3. The first 2
                            // becomes 4, after which the second 2 is unique and stays, giving
                            // 1,4,2,3.
                            if (messagesAfterMerging.Where(m => m.Priority == message.Priority).Count() > 1)
                            {
                                message.Priority = currentMaxPriority += 1;
                            }
                        }
                    }
                }
                else
                {
                    return OperationStatusInfo.ProcessingError;
                }
            }
            else
            {
                // A full override ignores the controller's list and sends only the request items,
                // with every Id set to 0.
                foreach (var message in messagesAfterMerging)
                {
                    message.Id = 0;
                }
            }

            // The controller receives the messages sorted by ascending Priority.
            var messagesArray = messagesAfterMerging.OrderBy(m => m.Priority).ToArray();

            propsForSetting.Add(30601, messagesArray);

            //Apply settings
            var setResult = controller.SetProperties(propsForSetting);

            // Returns the first status other than NoError, or default(OperationStatusInfo) when
            // every property succeeded.
            var result = setResultConverter
                .Convert(propsForSetting.Keys.ToList(), setResult)
                .Values
                .FirstOrDefault(v => v != OperationStatusInfo.NoError);

            return result;
        }

        private List<Types.MessageBoard> CreateMessageBoardControllerItems(IEnumerable<MessageBoardModifiedItem> requestItems)
        {
            var items = new List<Types.MessageBoard>();
            // Null or empty input yields an empty list, which in override mode writes an empty
            // message array.
            if (requestItems == null || !requestItems.Any())
                return items;

            // One DateTimeEntry built from local DateTime.Now is shared by every created message
            // as its LastUpdate.
            var currentTime = new DateTimeEntry();
            currentTime.SetDateTimeEntry(DateTime.Now);

            foreach (var m in requestItems)
            {
                var msg = new Types.MessageBoard
                {
                    Id = m.Id,
                    Title = m.Title,
                    Body = m.Body,
                    Priority = m.Priority,
                    PriorityShow = m.PriorityShow,
                    Type = messageConverter.ConvertEnumToControllerValue(m.MessageType),
                    PlaceToShow = placeConverter.ConvertEnumToControllerValue(m.PlaceToShow),
                    DeviceToShow = deviceConverter.ConvertEnumToControllerValue(m.DeviceToShow),
                    LastUpdate = currentTime
                };

                items.Add(msg);
            }

            return items;
        }

        private Types.MessageBoard[] GetCurrentMessageBoardItems(IDeviceController controller)
        {
            var response = controller.GetProperty(30601) as RequestResult;
            var error = response as ErrorResult;
            // On an ErrorResult the message is logged and null is returned, and both callers treat
            // null as an unreadable list.
            if (error != null)
            {
                logger.LogError(
                    "GetCurrentMessageBoardItems(). Cann't get message board items, message - {0}", error.StringMessage());
                return null;
            }
            // A value that is not a MessageBoard array also comes back as null.
            return response.getValue() as Types.MessageBoard[];
        }

        #endregion
    }
}
