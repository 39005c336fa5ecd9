/*
 * Creates one scheduler manager per ClusteredSchedulerType and exposes start, standby, stop and a
 * first-time standby step.
 */
using OBROVIK.Utility.Scheduler.Environment;

namespace OBROVIK.Utility.Scheduler.Quartz.Abstract
{
    internal interface ISchedulerManagerFactory
    {

        ISchedulerManager CreateSchedulerManager(ClusteredSchedulerType schedulerType);

        void FirstTimeStandbyOperations();

        void Start();

        void Standby();

        void Stop();
    }
}
