/*
 * Builds the named parameters for the disk-space upsert through an iterator, so CreateParameter
 * runs only when the sequence is enumerated. The names must match the placeholders in both
 * dialects' UpdateDiskSpace.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.DomainModel.SystemMonitor;

namespace OBROVIK.DataAccess.Data.SystemMonitor.Helpers
{
    public class SystemMonitorDbParamsHelper
    {
        public static IEnumerable<IDbDataParameter> GetUpdateDiskSpaceParams(IDbController controller, SystemMonitoringInfo info)
        {
            yield return controller.CreateParameter("host", info.Host);
            yield return controller.CreateParameter("freeSpace", info.FreeDiskSpace);
            yield return controller.CreateParameter("criticalSpace", info.CriticalDiscSpace);
        }
    }
}
