/*
 * Worker state plus Task Manager response time, writable only inside this assembly.
 */
using System;

namespace OBROVIK.Worker.Base.Models
{
    public class WorkerStateInfo
    {
        public WorkerState State { get; internal set; }
        public TimeSpan TaskManagerResponseTime { get; internal set; }
    }
}
