/*
 * Returns an MsSQLProvider for every DatabaseType value, so clustering always uses the SQL Server
 * queries.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.Data.Clustering.Query
{
    public static class FactoryProvider
    {
        public static QueryProvider CreateProvider(DatabaseType type)
        {
            return new MsSQLProvider();
        }
    }
}
