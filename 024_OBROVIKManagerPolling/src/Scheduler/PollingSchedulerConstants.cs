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
        /// that category.
        /// </summary>
        public static Dictionary<PollingCategory, OperationType> categoryToOperation = new Dictionary<PollingCategory, OperationType>()
        {
            {PollingCategory.ConfigurationQuery, OperationType.ConfigQuery},
            {PollingCategory.StatusUpdate, OperationType.StatusUpdate},
            {PollingCategory.FirmwareUpdate, OperationType.FirmwareUpdate},
            {PollingCategory.LanguageUpdate, OperationType.LanguagePackUpdate},
            {PollingCategory.TonerReEnrollment, OperationType.TonerReEnrollment },
            {PollingCategory.GatherWaterMarkInfo, OperationType.GatherWaterMarkInfo }
        };
    }
}
