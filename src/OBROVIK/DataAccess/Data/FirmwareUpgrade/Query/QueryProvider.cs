/*
 * Declares the set of SQL statements used for firmware packages. Each database has a subclass, and
 * the data access class holds only this base type, so its code stays the same whichever database
 * is configured.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {        
        public abstract string GetStartServerAgentInfo { get; }

        public abstract string InsertOrUpdateExtractFirmwarePackageFlag { get; }

        public abstract string UpdateServerAgentInfo { get; }

        public abstract string SelectPackageId { get; }

        public abstract string InsertPackageId { get; }

        public abstract string RemovePackageInfo { get; }
    }
}
