/*
 * Base class that each engine-specific subclass fills with its own SQL text for reading and
 * upserting configuration values and for forcing password changes.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.System.SystemConfigurationQuery
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectValue { get; }

        public abstract string UpdateOrInsertValue { get; }

        public abstract string ForceUserPasswordChange { get; }
    }
}
