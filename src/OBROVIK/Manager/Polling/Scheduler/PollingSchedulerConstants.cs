using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;

namespace OBROVIK.Manager.Polling.Scheduler
{
    public class PollingSchedulerConstants
    {
        /// <summary>
        /// These key strings must stay in step with the literals PollingJob uses to read the job
        /// data map.
        /// </summary>
        public const string PollCategory = "category";
        public const string DeviceIds = "deviceIds";
        public const string Priority = "priority";

        /// <summary>
        /// Settings has no entry, and a lookup with it would throw; PollingJob never dispatches
        /// that category. The first four are the categories that the polling settings schedule.
        /// </summary>
        public static Dictionary<PollingCategory, OperationType> categoryToOperation = new Dictionary<PollingCategory, OperationType>()
        {
            {PollingCategory.DeviceAlerts, OperationType.PollDeviceAlerts},
            {PollingCategory.Counters, OperationType.PollDeviceCounters},
            {PollingCategory.TonerLevel, OperationType.PollTonerLevel},
            {PollingCategory.DeviceInformation, OperationType.PollDeviceInformation},
            {PollingCategory.ConfigurationQuery, OperationType.ConfigQuery},
            {PollingCategory.StatusUpdate, OperationType.StatusUpdate},
            {PollingCategory.FirmwareUpdate, OperationType.DevicesFirmwareUpgrade},
            {PollingCategory.LanguageUpdate, OperationType.LanguagePackUpdate},
            {PollingCategory.TonerReEnrollment, OperationType.TonerReEnrollment },
            {PollingCategory.GatherWaterMarkInfo, OperationType.GatherWaterMarkInfo }
        };
    }
}
