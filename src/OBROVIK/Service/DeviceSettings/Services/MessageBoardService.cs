/*
 * Schedules a message-board send task for a device through the task manager client, and reads
 * message-board settings and maintains a capped send history through the data-access layer. Both
 * dependencies are resolved from the IoC container only when first used. History updates merge
 * incoming items with stored ones, keep at most MAX_HISTORY_MESSAGES entries and stamp send times
 * in UTC, while history reads convert stored times to local time. Modify requests are copied into
 * MessageBoardParams, with deleted ids expanded into snapshots of the stored items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.DeviceSettings.Services.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.DeviceSettings;

namespace OBROVIK.Service.DeviceSettings.Services
{
    public class MessageBoardService : IMessageBoardService
    {
        /// <summary>
        /// Lazy wrappers defer the container lookup until a method first touches the client or data
        /// access.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> lazyTaskClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        private readonly Lazy<IMessageBoardDataAccess> lazyMessageBoardDataAccess =
            IoC.Instance().GetLazy<IMessageBoardDataAccess>();

        private ITaskManagerClient taskClient => lazyTaskClient.Value;
        private IMessageBoardDataAccess messageBoardDataAccess => lazyMessageBoardDataAccess.Value;

        /// <summary>
        /// Upper bound on the number of entries UpdateHistoryMessages writes back.
        /// </summary>
        private static readonly int MAX_HISTORY_MESSAGES = 10;

        /// <summary>
        /// Builds a one-shot task with no retries that targets a single device with one SendMessage
        /// operation, and returns the int produced by ScheduleTask.
        /// </summary>
        public async Task<int> CreateRefreshMessageBoardTask(string deviceId, string createdByUserLogin)
        {
            var targets = new List<OperationTarget>()
            {
                new OperationTarget()
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                }
            };

            var model = new ScheduleTaskRequest()
            {
                TaskName = nameof(OperationType.SendMessage),
                Schedule = TaskTrigger.Single,
                TaskType = TaskType.SendMessage,
                CreatedBy = createdByUserLogin,
                Targets = targets,
                RetryInterval = 0,
                Retries = 0,
                Operations = new List<Operation>()
                {
                    new Operation()
                    {
                        Type = OperationType.SendMessage
                    }
                }
            };

            return await taskClient.ScheduleTask(model);
        }

        public MessageBoardSettings GetMessageBoardSettings(string deviceId)
        {
            return messageBoardDataAccess.SelectMessageBoardSettings(deviceId);
        }

        public void UpdateHistoryMessages(IEnumerable<SaveMessageBoardHistoryItem> items)
        {
            // Null or empty input leaves the stored history untouched.
            if (items != null && items.Any())
            {
                // Only the first ten incoming items are used, each stamped with the current UTC
                // time.
                var newHistoryMessages = items
                    .Take(MAX_HISTORY_MESSAGES)
                    .Select(s => new MessageBoardHistoryItem()
                    {
                        Id = s.Id,
                        Title = s.Title,
                        Body = s.Body,
                        SendTime = DateTime.UtcNow
                    })
                    .ToList();

                List<MessageBoardHistoryItem> result;
                // Ten incoming items fill the whole history, so stored entries are not even read;
                // fewer are merged with storage.
                if (newHistoryMessages.Count() < MAX_HISTORY_MESSAGES)
                {
                    result = new List<MessageBoardHistoryItem>();
                    var oldMessages = messageBoardDataAccess.GetMessageHistory().ToList();

                    foreach (var message in newHistoryMessages)
                    {
                        // A positive id that matches a stored entry reuses that stored entry,
                        // keeping its stored title and body and refreshing only its send time, and
                        // removes it from oldMessages so it is not appended a second time. Items
                        // with an id of zero or less are always added as new.
                        if (message.Id > 0)
                        {
                            var modifiedItem = oldMessages.FirstOrDefault(m => m.Id == message.Id);
                            if (modifiedItem == null)
                                result.Add(message);
                            else
                            {
                                oldMessages.Remove(modifiedItem);
                                modifiedItem.SendTime = DateTime.UtcNow;
                                result.Add(modifiedItem);
                            }
                        }
                        else
                        {
                            result.Add(message);
                        }
                    }

                    // Free slots are filled with the remaining stored entries in their stored
                    // order, e.g. 3 incoming items with one match against 12 stored leaves 11 old
                    // entries, of which 7 are appended for a total of 10.
                    result.AddRange(oldMessages.Take(MAX_HISTORY_MESSAGES - result.Count));
                }
                else
                    result = newHistoryMessages;

                messageBoardDataAccess.UpdateMessageHistory(result);
            }
        }
        public IEnumerable<MessageBoardHistoryItem> GetHistoryMessages()
        {
            var result = messageBoardDataAccess.GetMessageHistory();
            foreach (var item in result)
            {
                // Stored times are treated as UTC whatever their Kind, then converted to local
                // time; the items are changed in place before being returned.
                item.SendTime = DateTime.SpecifyKind(item.SendTime, DateTimeKind.Utc).ToLocalTime();
            }

            return result;
        }

        /// <summary>
        /// Flags, modified items and priority position are copied as given; DeletedMessages is set
        /// only when deleted ids are present.
        /// </summary>
        public MessageBoardParams GetMessageBoardParams(ModifyMessageBoardParams modifyParams)
        {
            var result = new MessageBoardParams();
            result.FullMessagesOverriding = modifyParams.FullMessagesOverriding;
            result.MessageBoardEnabled = modifyParams.MessageBoardEnabled;
            result.ModifiedMessageBoardItems = modifyParams.ModifiedMessageBoardItems;
            result.NewPriorityPosition = modifyParams.NewPriorityPosition;

            if (modifyParams.DeletedMessageBoardIds != null && modifyParams.DeletedMessageBoardIds.Any())
            {
                var messageBoardItems = messageBoardDataAccess.GetItems(modifyParams.DeletedMessageBoardIds);
                result.DeletedMessages = Convert(messageBoardItems);
            }

            return result;
        }

        /// <summary>
        /// Copies each stored item field by field into a MessageBoardModifiedItem and collects the
        /// copies in a set.
        /// </summary>
        private HashSet<MessageBoardModifiedItem> Convert(IEnumerable<MessageBoardItem> models)
        {
            var modifieds = new HashSet<MessageBoardModifiedItem>();
            foreach (var model in models)
            {
                var modified = new MessageBoardModifiedItem()
                {
                    Body = model.Body,
                    DeviceToShow = model.DeviceToShow,
                    Id = model.Id,
                    MessageType = model.MessageType,
                    PlaceToShow = model.PlaceToShow,
                    Priority = model.Priority,
                    PriorityShow = model.PriorityShow,
                    Title = model.Title
                };
                modifieds.Add(modified);
            }

            return modifieds;
        }
    }
}
