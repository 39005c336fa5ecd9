/*
 * Carries an untyped dictionary of arguments passed to IClusteredScheduler.ScheduleJob.
 */
using System.Collections;

namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    public class JobArguments
    {
        public IDictionary Arguments { get; set; }
    }
}
