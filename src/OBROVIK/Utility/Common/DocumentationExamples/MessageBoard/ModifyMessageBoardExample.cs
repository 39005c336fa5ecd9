/*
 * Builds one fixed, fully filled ModifyMessageBoardRequest for documentation and hands it out
 * through the IProvideExamples contract as a plain object. The sample combines several
 * message-board changes in one request: deleting ids, reordering by position, switching the board
 * on, and editing or adding item texts with display settings. It pairs them with task-scheduling
 * fields filled with placeholder values. No state is shared, since the whole object graph is built
 * inline inside the single method on every call.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.Utility.Common.DocumentationExamples.MessageBoard
{
    /// <summary>
    /// Has no fields or constructor logic, so any instance gives the same output and can be created
    /// freely wherever examples are gathered.
    /// </summary>
    public class ModifyMessageBoardExample : IProvideExamples
    {
        /// <summary>
        /// The request is built in one object initializer, and its declared return type is object,
        /// so a reader must cast to ModifyMessageBoardRequest to reach its fields. Besides what is
        /// noted inside, the sample leaves FullMessagesOverriding false and sets
        /// MessageBoardEnabled true. The trigger uses TriggerEventType.EmptyEvent with time 0,
        /// occurrence 0 and PropertyName 0. RecurringTaskSettings fills DaysOfMonth with {1} and
        /// DaysOfWeek with {Friday} alongside a Daily frequency, so every recurring field shows a
        /// value. Each enum is named by its member, so renaming a member means changing this file
        /// as well.
        /// </summary>
        public object GetExamples()
        {
            // DeletedMessageBoardIds is a HashSet, so repeated ids collapse into one.
            // NewPriorityPosition maps a message id to a position: 3→1 and 4→2. ModifyTask false
            // with TaskId 0 pairs the message-board parameters with task fields set to zero or
            // empty, and DeviceIds is an empty array rather than null.
            var response = new ModifyMessageBoardRequest
            {
                Params = new ModifyMessageBoardParams()
                         {
                             DeletedMessageBoardIds = new HashSet<int>() { 1, 2 }, 
                             FullMessagesOverriding = false,
                             NewPriorityPosition = new Dictionary<int, int>() { { 3, 1 }, { 4, 2 } },
                             MessageBoardEnabled = true, 
                             ModifiedMessageBoardItems = new List<MessageBoardModifiedItem>()
                                                         {
                                                             new MessageBoardModifiedItem
                                                             {
                                                                 // Id 4 also appears in NewPriorityPosition with
                                                                 // position 2, matching Priority 2 here. The second
                                                                 // item uses Id 0, which none of the other sample ids
                                                                 // use.
                                                                 Id = 4, 
                                                                 Title = "New title for id 4", 
                                                                 Body = "New body for id 4", 
                                                                 PlaceToShow = PlaceToShow.HomeScreenOnly, 
                                                                 DeviceToShow = DeviceToShow.OperationPanel, 
                                                                 Priority  = 2,
                                                                 MessageType = MessageType.Alert, 
                                                                 PriorityShow = true 
                                                             },
                                                             new MessageBoardModifiedItem
                                                             {
                                                                 Id = 0, 
                                                                 Title = "New message", 
                                                                 Body = "New message", 
                                                                 PlaceToShow = PlaceToShow.HomeScreenWithLogin, 
                                                                 DeviceToShow = DeviceToShow.WebServer, 
                                                                 Priority  = 3,
                                                                 MessageType = MessageType.Normal, 
                                                                 PriorityShow = false 
                                                             }
                                                         }
                         }, 
                ModifyTask = false,
                TaskId = 0,
                ReplicateDeviceId = "testId",
                TaskName = "Task name",
                Schedule = TaskTrigger.Scheduled,
                Description = "description",
                Retries = 0,
                RetryInterval = 0,
                ScheduleTime = 0,
                TriggerDefinition = new TriggerDefinition
                                    {
                                        PropertyName = 0,
                                        TriggerEvent = TriggerEventType.EmptyEvent,
                                        TriggerParams = new TriggerSettingsParams
                                                        {
                                                            time = new UnresolvedTime{time = 0},
                                                            occurence = new EventOccurence{occurrence = 0}
                                                        },
                                        TriggerSetting = TriggerSettings.OnEveryOccurrence,
                                        TriggerValue = "string"
                                    },
                RecurringTaskSettings = new RecurringTaskSettings()
                                        {
                                            DaysOfMonth = new[]{1}, 
                                            DaysOfWeek = new []{DayOfWeek.Friday}, 
                                            Frequency = RecurringTaskScheduleType.Daily
                                        },
                DeviceIds = new string[]{}
            };

            // A new request is built on each call, so callers may modify it.
            return response;
        }
    }
}
