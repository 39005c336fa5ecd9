using OBROVIK.Utility.DomainModel.Polling.Enum;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Polling.Models
{
    /// <summary>
    /// These are minute values and device-count thresholds shared by the scheduling code.
    /// </summary>
    public class PollingConstants
    {
        /// <summary>
        /// Max devices allowed in any given polling bucket
        /// </summary>
        public const int SimulataneousScheduledMax = 2500;

        /// <summary>
        /// Max value for any device's polling rating
        /// </summary>
        public const int ActivityRatingMax = 100;

        /// <summary>
        /// Min value for any device's polling rating
        /// </summary>
        public const int ActivityRatingMin = 0;

        /// <summary>
        /// Max frequency in minutes that any devce can be polled - a 'full' day
        /// </summary>
        public const int MaxTimeInterval = 1440;

        /// <summary>
        /// Max number of devices in the category group that can be offset by one minute. Each category will be offset by ceil(categoryCount/1000)
        /// </summary>
        public const int CategoryOffsetDeviceThreshold = 1000;


        /// <summary>
        /// Distribution of activity ratings - please order numerically
        /// </summary>
        public static Dictionary<int, int> PollingActivityDistributionByValue = new Dictionary<int, int>() {
            { -1, -1 },//Indefinite
            { 0, 10 },//TOP 10% - Devices will poll 4x as long as Very Low
            { 1, 38 },//50% - Devices will poll 2x as long as Very Low
            { 2, 100 },
        };

        /// <summary>
        /// Distribution of activity ratings with a focus on High being the largest group - please order numerically
        /// </summary>
        public static Dictionary<int, int> PollingActivityDistributionByValueHighMajority = new Dictionary<int, int>() {
            { -1, -1 },//Indefinite
            { 0, 0 },//TOP 10% - Devices will poll 4x as long as Very Low
            { 1, 0 },//50% - Devices will poll 2x as long as Very Low
            { 2, 100 },
        };

        /// <summary>
        /// Distribution of activity ratings with a focus on High -> Med being the largest group - please order numerically
        /// </summary>
        public static Dictionary<int, int> PollingActivityDistributionByValueHighMediumMajority = new Dictionary<int, int>() {
            { -1, -1 },//Indefinite
            { 0, 0 },//TOP 10% - Devices will poll 4x as long as Very Low
            { 1, 10 },//50% - Devices will poll 2x as long as Very Low
            { 2, 100 },
        };

        /// <summary>
        /// Time interval dictionary for device thresholds - lower interval ranges for fewer devices
        /// </summary>
        public static Dictionary<int, int> DeviceCountIntervalShort = new Dictionary<int, int>() {
            { 500, 15 },
            { 750, 20 },//15 to 20
            { 1000, 25 },//20 to 25
            { 1500, 30 },//25 to 30
            { 2000, 45 },//30 to 45
            { 2500, 60 },//45 to 60
        };

        /// <summary>
        /// Time interval dictionary for device thresholds - higher interval ranges for fewer devices
        /// </summary>
        public static Dictionary<int, int> DeviceCountIntervalLong = new Dictionary<int, int>() {
            { 500, 1 },//1 to 5
            { 750, 5 },//5 to 15
            { 1000, 15 },//15 to 30
            { 1250, 30 },//30 to 35
            { 1500, 35 },//35 to 40
            { 1750, 40 },//40 to 50
            { 2000, 50 },//50 to 60
            { 2500, 60 },
        };

        /// <summary>
        /// This is a percentage threshold, so 51 means more than half.
        /// </summary>
        public static int Majority = 51;

        /// <summary>
        /// Weights each polling category by load users - appropriate weights should be based on average polling time for 2500 devices minus cloud calc time
        /// </summary>
        public static Dictionary<PollingCategory, int> CategoryWeight = new Dictionary<PollingCategory, int>() {
            { PollingCategory.TonerLevel, 14 },
            { PollingCategory.Counters, 4 },
            { PollingCategory.DeviceInformation, 45 },
            { PollingCategory.DeviceAlerts, 4 },
            { PollingCategory.DeviceCertificates, 4 },
            { PollingCategory.UsbDeviceInfo, 4 }
        };

        /// <summary>
        /// This is the number of recent tasks that AppendLastNParam puts into the system-load
        /// query.
        /// </summary>
        public static int HistoricalEntryCount = 5;

        public static double OptimalLoadPercentage = 0.5; //50%

    }
}
