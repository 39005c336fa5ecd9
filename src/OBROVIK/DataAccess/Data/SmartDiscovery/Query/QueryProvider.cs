/*
 * Declares the six statements each database-specific provider must supply, so data-access code can
 * hold this abstract type and issue the same calls against SQL Server or Firebird.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.SmartDiscovery.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string GetDeviceIps { get; }

        public abstract string AddSmartDiscovery { get; }

        public abstract string DisconnectedDeviceCount { get; }

        public abstract string UnresolvedTaskIds { get; }

        public abstract string UpdateSmartDiscovery { get; }

        public abstract string GetSmartDiscoveryResults { get; }
    }
}
