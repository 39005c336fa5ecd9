/*
 * Builds one SchedulerManager per scheduler type and keeps them in a static dictionary shared by
 * all instances of this factory. It hands managers out by type and starts, puts on standby or
 * shuts down all of them together. Only the first constructor call fills the dictionary; later
 * instances reuse it and ignore their arguments.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Quartz.Abstract;

namespace OBROVIK.Utility.Scheduler.Quartz
{
    internal class SchedulerManagerFactory : ISchedulerManagerFactory
    {
        private static SchedulerManagerFactory instance = null;

        private static Dictionary<ClusteredSchedulerType, SchedulerManager> Schedulers;

        /// <summary>
        /// Static, so the first-standby guard holds across every factory instance.
        /// </summary>
        private static bool firstStandbyDone;

        public SchedulerManagerFactory(
            string connectionString,
            NameValueCollection quartzSettings,
            IEnumerable<ClusteredSchedulerType> types)
        {
            if (Schedulers == null)
            {
                Schedulers = new Dictionary<ClusteredSchedulerType, SchedulerManager>();

                // Add throws on a duplicate type, leaving the dictionary non-null and partly
                // filled, so later constructions do not refill it.
                foreach (var type in types)
                {
                    // Each manager builds its Quartz scheduler synchronously inside its
                    // constructor.
                    var sm = new SchedulerManager(type, connectionString, quartzSettings);

                    Schedulers.Add(type, sm);
                }
            }
        }

        public ISchedulerManager CreateSchedulerManager(ClusteredSchedulerType schedulerType)
        {
            // A type that was not passed to the first constructor throws KeyNotFoundException.
            return Schedulers[schedulerType];
        }

        public void Stop()
        {
            foreach (var scheduler in Schedulers)
            {
                // Each Shutdown can block for up to its two-minute timeout, and the managers are
                // shut down one after another.
                scheduler.Value.Shutdown();
            }
        }

        public void Start()
        {
            foreach (var scheduler in Schedulers)
            {
                scheduler.Value.Start();
            }
        }

        public void Standby()
        {
            foreach (var scheduler in Schedulers)
            {
                scheduler.Value.Standby();
            }
        }

        /// <summary>
        /// Puts the schedulers into standby on the first call only; later calls do nothing.
        /// </summary>
        public void FirstTimeStandbyOperations()
        {
            if (firstStandbyDone)
            {
                return;
            }

            firstStandbyDone = true;
            Standby();
        }
    }
}
