/*
 * Holds the argument dictionary handed to a scheduled job. Instances come only from Create, whose
 * action fills a new Hashtable that ScheduleJob passes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    public class JobArguments
    {
        private JobArguments()
        {
        }

        public IDictionary Arguments { get; } = new Hashtable();

        public static JobArguments Create(Action<IDictionary> addArgumentsAction)
        {
            if (addArgumentsAction == null)
            {
                throw new ArgumentNullException(nameof(addArgumentsAction));
            }

            var ret = new JobArguments();
            addArgumentsAction(ret.Arguments);
            return ret;
        }
    }
}
