using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.Data.Polling.Models.Util
{
    /// <summary>
    /// This was necessary due to the cron schedule is fixed in time 
    /// rather than a sliding time frame like in server control,
    /// so the polling time was shifted with the deviceid. 
    /// </summary>
    public class PollingTimeUtility
    {
        /// <summary>
        /// This function determines the schedule time of the polling on a logarithmic scale of the bucket index
        /// </summary>
        /// <param name="bucketIndex">Bucket being calculated</param>
        /// <param name="highPriorityBaseTime">Priority base time</param>
        /// <param name="categoryOffset">Priority offset</param>
        /// <returns></returns>
        public DateTime CalculateBucketScheduleTimeLogScale(int bucketIndex, long highPriorityBaseTime, long categoryOffset)
        {
            // The delay grows exponentially with bucket index. Index 0 gives the base time, and
            // index 2 gives about 7.39 times the base time. The result is added as milliseconds.
            double minutesToScheduleEvent = Math.Pow(Math.E, bucketIndex) * highPriorityBaseTime;

            // Both the computed delay and categoryOffset are added as milliseconds from the
            // current UTC time.
            return DateTime.UtcNow.AddMilliseconds(minutesToScheduleEvent).AddMilliseconds(categoryOffset);
        }

        /// <summary>
        /// Compares the count of devices in the job to a specifically determined threshold to determine the appropriate job schedule time offset by category and bucket offset
        /// </summary>
        /// <param name="deviceCount">Number of devices in the bucket</param>
        /// <param name="categoryOffset">Category offset in minutes</param>
        /// <param name="subBucketOffset">Offset in minutes</param>
        /// <param name="highPriorityBaseTime">Time in minutes for the highest priority polling</param>
        /// <param name="category">Category associated with the list of devices</param>
        /// <param name="priorityIndex">Index of the priority count of the passed devices - 0 indexed i.e. if the highest priority count is 15, index 0 will return 15 / 2</param>
        /// <param name="minInterval">User-set minimum interval</param>
        /// <returns>Job schedule time with subbucket and category offset</returns>
        public KeyValuePair<int, DateTime> CalculateBucketScheduleTimeConstant(int deviceCount, int categoryOffset, int subBucketOffset, 
                                                        int highPriorityBaseTime, PollingCategory category, int priorityIndex, int minInterval)
        {
            // The logger is resolved on every call from the container, so it must be registered
            // there first.
            var logger = IoC.Instance().Get<ILogger<PollingTimeUtility>>();
            
            //Select the appropriate dictionary based on the Category offset
            //Get the device count threshold closest to the device count
            var thresholds = category == PollingCategory.Counters ? PollingConstants.DeviceCountIntervalLong : PollingConstants.DeviceCountIntervalShort;
            // Thresholds are read in insertion order, so the dictionaries must stay sorted by
            // ascending device count.
            int interval = -1;
            foreach (var threshold in thresholds) {
                // The first threshold at or above deviceCount is used. For example, 800 devices on
                // the short table picks 1000, which gives 25.
                if (deviceCount <= threshold.Key) {
                    // The interval is the largest of the base, threshold and user minimum, times
                    // priorityIndex, capped at 1440. For example, max(10, 25, 5) * 2 gives 50. A
                    // priorityIndex of 0 gives an interval of 0.
                    interval = Math.Min(new[] { highPriorityBaseTime, threshold.Value, minInterval }.Max() * priorityIndex, PollingConstants.MaxTimeInterval);
                    logger.LogDebug($"CalculateBucketScheduleTimeConstant(): Interval for {category} for {priorityIndex} priority with {deviceCount} devices and user-set base of {highPriorityBaseTime} is {interval}");
                    // The job starts after half the interval plus the category and sub-bucket
                    // offsets. Integer division means an interval of 25 gives 12 minutes.
                    return new KeyValuePair<int, DateTime>(interval, DateTime.UtcNow.AddMinutes(interval / 2).AddMinutes(categoryOffset).AddMinutes(subBucketOffset));
                }   
                    
            }
            // This is reached when deviceCount is above the last threshold, which is 2500 in both
            // tables.
            throw new ArgumentException("Sub buckets were not calculated prior to time being calculated");
        }

        /// <summary>
        /// Returns the offset in minutes between sub buckets
        /// </summary>
        /// <param name="totalCount">Total number of devices</param>
        /// <param name="pollingInterval">Polling interval in minutes</param>
        /// <param name="maxBucketSize">Max devices in a bucket</param>
        /// <returns></returns>
        public int GetSubBucketOffset(int totalCount, int pollingInterval = PollingConstants.MaxTimeInterval, int maxBucketSize = PollingConstants.SimulataneousScheduledMax)
        {
            // Subbucket interval is based upon how many buckets that the devices will be broken into. The minimum offset is 0. 
            return totalCount >= maxBucketSize ? (pollingInterval / ((totalCount / maxBucketSize) + 1)) : 0;
        }

        /// <summary>
        /// Check to determine the appropriate category offset to be applied - this is to ensure polling is spread over the time slices scheduled with minimal spikes
        /// </summary>
        /// <param name="priorityIntervals">Time collection intervals collections</param>
        /// <returns>Minute interval to offset by</returns>
        public int GetCategoryOffset(IEnumerable<int> priorityIntervals)
        {
            // This is the average interval divided by the count. For example, intervals of 10, 20
            // and 30 give 20 / 3, which rounds to 7. An empty sequence throws inside Average.
            return Convert.ToInt32((Convert.ToDouble(priorityIntervals.Average()) / priorityIntervals.Count()));
        }
    }
}
