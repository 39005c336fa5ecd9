/*
 * Declares the twelve SystemLevelQuartzJob statements that every database dialect must supply as
 * read-only string properties. FirebirdQueryProvider and MsSqlQueryProvider override all of them,
 * so code holding a QueryProvider picks a statement by property without knowing the dialect.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Common.Query
{
    internal abstract class QueryProvider : IQueryProviderType
    {
        internal abstract string GetSystemLevelQuartzJobCount { get; }
        internal abstract string GetSystemLevelQuartzJobByHostCount { get; }
        internal abstract string GetSystemLevelQuartzJob { get; }
        internal abstract string GetSystemLevelQuartzJobs { get; }
        internal abstract string GetSystemLevelQuartzJobByHost { get; }
        internal abstract string AddSystemLevelQuartzJob { get; }
        internal abstract string AddSystemLevelQuartzJobWithHost { get; }
        internal abstract string DeleteSystemLevelQuartzJob { get; }
        internal abstract string DeleteSystemLevelQuartzJobByHost { get; }
        internal abstract string DeleteSystemLevelQuartzJobById { get; }
        internal abstract string UpdateSystemLevelQuartzJob { get; }
        internal abstract string UpdateSystemLevelQuartzJobByHost { get; }
    }
}
