/*
 * Reads and writes one disk-space record per host. The constructor picks the query provider for
 * the configured database once, from Settings. Each call then opens its own controller from
 * Settings and ConnectionString and disposes of it when the call ends.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.SystemMonitor.Converters;
using OBROVIK.DataAccess.Data.SystemMonitor.Helpers;
using OBROVIK.DataAccess.Data.SystemMonitor.Queries;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Common;
using System.Linq;
using OBROVIK.Utility.DomainModel.SystemMonitor;

namespace OBROVIK.DataAccess.Data.SystemMonitor
{
    public class SystemMonitorDataAccess : BaseDataAccess, ISystemMonitorDataAccess
    {
        private readonly QueryProvider _queryProvider;

        public SystemMonitorDataAccess()
        {
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public SystemMonitoringInfo GetDiskSpace(string host)
        {
            using(var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // FirstOrDefault keeps the first mapped row, or returns the type's default when
                // the host has no row yet.
                return controller.SelectMultiple(_queryProvider.GetDiskSpace, new[]
                {
                    controller.CreateParameter("host", host)
                }, SystemMonitorConverter.GetInfo).FirstOrDefault();
            }
        }

        public void UpdateDiskSpace(SystemMonitoringInfo info)
        {
            using(var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ToArray runs the lazy parameter iterator while the controller is still open, so
                // all three parameters exist before the statement executes.
                var param = SystemMonitorDbParamsHelper.GetUpdateDiskSpaceParams(controller, info).ToArray();
                controller.ExecuteNonQuery(_queryProvider.UpdateDiskSpace, param);
            }
        }
    }
}
