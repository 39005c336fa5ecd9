/*
 * Maps a system monitor operation to its executor, giving the Quartz job a single entry point.
 * Only DiskSpaceCheck is handled, producing a DiskSpaceExecutor bound to the given job context.
 */
using System;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.SystemMonitor.Abstract;
using Quartz;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Utility.SystemMonitor
{
    internal class SystemMonitorExecutorFactory
    {
        public static SystemMonitorExecutor Create(SystemMonitorOperation operation, IJobExecutionContext context)
        {
            switch (operation)
            {
                case SystemMonitorOperation.DiskSpaceCheck:
                    return new DiskSpaceExecutor(context);
                default:
                    // Any other operation value fails immediately. The exception message names the
                    // rejected operation.
                    throw new ArgumentException($"Incorrect system monitor operation {operation}", nameof(operation));
            }
        }
    }

}
