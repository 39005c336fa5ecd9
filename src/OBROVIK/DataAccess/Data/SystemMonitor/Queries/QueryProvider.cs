/*
 * Abstract pair of monitoring statements, which each database dialect supplies as SQL text.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.SystemMonitor.Queries
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string GetDiskSpace { get; }
        public abstract string UpdateDiskSpace { get; }

        protected QueryProvider()
        {
        }
    }
}
