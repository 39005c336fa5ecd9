using OBROVIK.Utility.DomainModel.SystemMonitor;
using Quartz;
using System;

namespace SystemMonitorJobs;

/// <summary>
/// Dispatcher for job classes.
/// </summary>
internal class SystemMonitorJobFactory
{
    /// <summary>
    /// Function which based on <see cref="SystemMonitorOperation"/> and <see cref="IJobExecutionContext"/>,
    /// returns concrete job instance
    /// </summary>
    /// <param name="operation"> <see cref="SystemMonitorOperation"/> description's which job is requested</param>
    /// <param name="context"> <see cref="IJobExecutionContext"/> context of the job</param>
    /// <returns> <see cref="SystemMonitorJobBase"/> job instance based on the given <see cref="SystemMonitorOperation"/></returns>
    public static SystemMonitorJobBase Create(SystemMonitorOperation operation, IJobExecutionContext context)
    {
        // GetDiskSpace is the only operation handled; any other value throws ArgumentException,
        // which SystemMonitorJob catches and logs.
        return operation switch
        {
            SystemMonitorOperation.GetDiskSpace => new DiskSpaceMonitor(context),
            _ => throw new ArgumentException($"Incorrect system monitor operation {operation}", nameof(operation))
        };
    }
}
